using UnityEngine;

public class game_starter : MonoBehaviour
{
    const float WAIT_TIME = 0.01f;
    bool is_game_started;
    int level_no;
    public bool play_it_is;

    public GUISkin skin;
    InGameGUI gui_script;
    public GameObject[] prefabs_enemy_objs;
    public GameObject[] env_array;
    public Transform[] env_array_pos;
    string[] mission_statements;
    bool flag_is_active;

   
    #region UI_Elements
    //UI Elements

    public Texture2D statement_bg;
    public Rect statement_bgR;
    public Rect state_labelR;
    private float native_width = 1280;
    private float native_height = 800;
    private string wholeText = "Eliminate AAA units\nThreat Analysis:\nAnti Aircraft Guns";
    private string typewriterText = string.Empty;

    private float waitTimer;
    public Rect typeWrighterR;
    private int currentIndex = 0;
    int counter;

    //For mission UI

    public Rect start_briefing_labelR;
    public GUIStyle touch_to_start;

    public Rect touch_to_startR;
    public Rect mission_labelR;

    public GameObject gui_btns;
    #endregion
    void Awake()
    {
        if(play_it_is == true)
        {
            GameManager gm_script = Camera.main.GetComponent<GameManager>();
            return;
        }
        level_no = GameManager.level_no;
        if(level_no == 0)
        {
            level_no = 1;
            GameManager.level_no = 1;
        }
        if(level_no >= env_array.Length)
        {
            Debug.Log("level number is greater than what we have made");
            level_no = 1;
            GameManager.level_no = 1;
        }

        if(env_array[level_no] != null)
        {
            GameObject g = (GameObject)Instantiate(env_array[level_no],env_array_pos[level_no].position,env_array_pos[level_no].rotation);
            array_start_pos s_pos_script = g.GetComponent<array_start_pos>();
            int index = 0;
            foreach(int level_id in s_pos_script.level_elements)
            {
                if(level_id >= 0 && level_id < prefabs_enemy_objs.Length)
                {
                    GameObject g1 = (GameObject) Instantiate(prefabs_enemy_objs[level_id],s_pos_script.array_enemy_pos[index].position,Quaternion.identity);
                    if(level_id == 0)
                    {
                        g1.SendMessage("my_spawn_id",index);

                    }
                    index++;
                }else
                {
                    Debug.Log("see your input regarding generation of the enemies");
                }
            }
        }


    }
	#if UNITY_EDITOR
	void OnDrawGizmos()
	{
		if(env_array.Length == 0)
			return;
		if(env_array[level_no] != null)
        {
            int i = 0;
            while(i < env_array_pos[level_no].childCount)
            {
                Gizmos.DrawWireSphere(env_array_pos[level_no].GetChild(i).position,1);
                i++;
            }
        }
	}
	#endif
    void OnEnable()
    {
        gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
        gui_script.Mode = -1;
        if(!is_game_started)
        {
            is_game_started = true;
            Time.timeScale = 0;
        }
    }
    void Start()
    {
        gui_script.Mode = -1;

        mission_statements = new string[31]{
            "level zero is selected",
            " 1",
            " 2", 
            " 3", 
            " 4", 
            " 5", 
            " 6", 
            " 7", 
            " 8", 
            " 9", 
            " 10",
             " 11",
          " 12", 
          " 13", 
           " 14", 
           " 15", 
           " 16", 
           " 17", 
          " 18", 
          " 19",
         " 20",
          " 21", 
          " 22", 
          " 23", 
          " 24", 
           " 25", 
           " 26", 
           " 27", 
           " 28", 
           " 29",
            " 30"
        };
       flag_is_active = false;
    }

    void Update()
    {
        if(!flag_is_active)
        {
            flag_is_active = true;
            if(gui_btns != null)
            {
                gui_btns.SetActive(false);
            }
        }
    }

	#region GUI
	void OnGUI()
    {
        float ratio_width = Screen.width/native_width;
        float ratio_height = Screen.height/native_height;
        GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0), Quaternion.identity, new Vector3(ratio_width,ratio_height, 1));  

        GUI.DrawTexture(new Rect(0,0,native_width,native_height),statement_bg);
        if(Input.touchCount > 0 || Input.GetMouseButtonUp(0) || GUI.Button(touch_to_startR,string.Empty,touch_to_start))
        {
            if(Input.touchCount > 0)
            {
                foreach (Touch touch in Input.touches)
                {
                     if (touch.phase == TouchPhase.Ended)
                     {
                        start_the_game();
                        Camera.main.SendMessage("play_open_fire_sound",SendMessageOptions.DontRequireReceiver);
                     }
                }
            
            }
            else{
                start_the_game();
            }
        }
        if(level_no < mission_statements.Length)
        {
            GUI.Label(start_briefing_labelR,"#" + mission_statements[level_no],skin.customStyles[1]);

        }else{
            GUI.Label(start_briefing_labelR, "level statement is not in the listing",skin.customStyles[1]);
        }
    }
	#endregion
    void start_the_game()
    {
        Time.timeScale = 1;
        gui_script.Mode = 0;
        if(gui_btns != null)
        {
            gui_btns.SetActive(true);
        }
        StartCoroutine(gui_script.permit_to_fire());
        this.enabled = false;
    }
}
