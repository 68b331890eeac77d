using UnityEngine;

/// <summary>
/// Enemy bullet or rocket: flies to its target and damages the player it touches.
/// </summary>
public class enemy_bullet_mover : MonoBehaviour {

    [HideInInspector]
    public Vector3 target;
    public float damage = 2;

    void Start()
    {
        // Three seconds is the longest a bullet can live.
        Destroy(this.gameObject,3);
    }

    void Update()
    {
        if(transform.position == target)
        {
            Destroy(this.gameObject);
        }
        transform.position = Vector3.MoveTowards(transform.position,target,100 * Time.deltaTime);
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            other.SendMessage("make_damage",damage);
            Destroy(this.gameObject);
        }
    }
}
