using UnityEngine;

/// <summary>
/// The player's gun: while the screen is held it fires player bullets at the point under the finger.
/// </summary>
public class WeaponController : MonoBehaviour {

    [HideInInspector]
    public bool play_anim;
    public GameObject bullet_prefab;
    public Transform muzzle;
    public float fire_rate = 0.1f;

    float next_fire_time;
    InGameGUI gui_script;

    void Start()
    {
        gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
    }

    void Update()
    {
        if(gui_script.Mode != 0 || !gui_script.can_fire || play_anim || !Input.GetMouseButton(0))
            return;
        if(Time.time > next_fire_time + fire_rate)
        {
            next_fire_time = Time.time;
            GameObject temp = Instantiate(bullet_prefab,muzzle.position,Quaternion.identity) as GameObject;
            RaycastHit hit;
            // Where the ray hits nothing the target stays zero and the bullet removes itself.
            if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition),out hit))
            {
                temp.GetComponent<player_bullet_mover>().target = hit.point;
            }
        }
    }
}
