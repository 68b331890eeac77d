// Stands in for the Unity engine: NavMeshAgent, which moves straight to its destination at its speed.
namespace UnityEngine;

public class NavMeshAgent : Behaviour
{
    Vector3 destination;
    bool moving;
    public float speed = 3.5f;

    public void SetDestination(Vector3 target)
    {
        destination = target;
        moving = true;
    }

    public void Stop() => moving = false;

    internal void move()
    {
        if (!moving || !enabled)
            return;
        Vector3 heading = destination - transform.position;
        heading.y = 0;
        if (heading.sqrMagnitude > 0 && Time.deltaTime > 0)
            transform.rotation = Quaternion.LookRotation(heading);
        transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
    }
}
