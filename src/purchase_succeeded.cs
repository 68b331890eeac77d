/*
 * Keeps purchase state in PlayerPrefs and answers store callbacks. Awake makes sure ads_bought
 * exists and sets the static should_show_ads from it, and ads_purchased_CB stores 1 and recomputes
 * it. Each coin callback adds its pack size to total_coins and notifies the current scene: the
 * main camera in scene 0, the ingamegui object in scene 1, and nothing in other scenes.
 */
using UnityEngine;
public class purchase_succeeded : MonoBehaviour {

    int scene_no;
    public static bool should_show_ads;
    void OnLevelWasLoaded(int level)
    {
        // scene_no starts at 0 and changes only when this callback runs.
        scene_no = level;
    }
    void Awake()
    {
        set_ads_playerprefs();
        check_should_show_ads();

    }
    void Start()
    {
    }
    public void ads_purchased_CB()
    {
        PlayerPrefs.SetInt("ads_bought",1);
        check_should_show_ads();
    }
    public void coins1PurchaseSuccessCb()
    {
        set_coins_value(1000);
    }
    public void coins2PurchaseSuccessCb()
    {
        set_coins_value(2500);
    }
    public void coins3PurchaseSuccessCb()
    {
        set_coins_value(5000);
    }
    public void coins4PurchaseSuccessCb()
    {
        set_coins_value(10000);
    }
    public void set_coins_value(int value)
    {
        // A missing total_coins reads as 0, so a first pack of 1000 stores 1000.
        int i = PlayerPrefs.GetInt("total_coins");
        i = i + value;
        PlayerPrefs.SetInt("total_coins",i);
        switch(scene_no)
        {
            case 0:
                    if(Camera.main != null)
                    {
                        Camera.main.SendMessage("coins_increased");
                    }else{
                        print("Camera not found");
                    }
                
                break;
            case 1:
                 if(GameObject.FindGameObjectWithTag("ingamegui") != null)
                {
                    GameObject g = GameObject.FindGameObjectWithTag("ingamegui");
                    g.SendMessage("coins_increased");
                }
                break;
        }

    }

    public void set_ads_playerprefs()
    {
        if(!PlayerPrefs.HasKey("ads_bought"))
        {
            PlayerPrefs.SetInt("ads_bought",0);
        }
    }
    public void check_should_show_ads()
    {
        // Any value other than 1, including the 0 that Awake may write, keeps ads on.
        if(PlayerPrefs.GetInt("ads_bought") == 1)
        {
            should_show_ads = false;
        }
        else{
            should_show_ads = true;
        }
    }
    
}
