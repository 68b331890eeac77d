/*
 * Plays a weapon's raise motion each time it is enabled and keeps WeaponController.play_anim true
 * until the motion ends. With an Animation it crossfades start_anim and waits for that clip to
 * stop. Without one it snaps to start_angle, moves the local Euler angles toward
 * target_euler_angle at 100 degrees per second, and then snaps to the target.
 */
using UnityEngine;

public class play_animation : MonoBehaviour {

    public Vector3 target_euler_angle;
    public Vector3 start_angle = Vector3.zero;
    public Animation anim;
    bool play_anim;
    WeaponController weapon_controller;
    void OnEnable()
    {
        play_anim = true;
        // This needs an object tagged weapon_controller with a WeaponController, and play_anim
        // there is set again on every enable.
        weapon_controller = GameObject.FindGameObjectWithTag("weapon_controller").GetComponent<WeaponController>();
        weapon_controller.play_anim = true;
        if(anim != null)
        {
            anim.CrossFade("start_anim",0.01f);
        }else{
            transform.localEulerAngles = start_angle;
        }
    }


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if(play_anim)
        {
            if(anim == null)
            {
                float d = Vector3.Distance(transform.localEulerAngles,target_euler_angle);
                // Within 5 units of the target the angles are snapped and the motion ends, so the
                // loop does not depend on MoveTowards landing exactly.
                if(transform.localEulerAngles != target_euler_angle && d > 5)
                {
                    transform.localEulerAngles = Vector3.MoveTowards(transform.localEulerAngles,target_euler_angle,100 * Time.deltaTime);
                }else{
                    transform.localEulerAngles = target_euler_angle;
                    play_anim = false;
                    weapon_controller.play_anim = false;
                }
            }else{
                if(!anim.IsPlaying("start_anim"))
                {
                    play_anim = false;
                    weapon_controller.play_anim = false;
                }
            }
        }
	}
}
