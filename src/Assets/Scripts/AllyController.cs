/*
 * Walks the ally at a steady speed toward the object named Destination, turning only about the
 * vertical axis, and sets StaticValuesOfGame.hasAllyReached once within 0.1 units. Its health is
 * lowered by enemies but never checked here.
 */
using UnityEngine;

public class AllyController : MonoBehaviour
{
    public float maxHealth = 150f;
    public float health = 150f;
    public float speed = 1f;
    Transform destination;

    // Use this for initialization
    void Start ()
    {
        destination = GameObject.Find("Destination").transform;
    }

    // Update is called once per frame
    void Update ()
    {
        transform.LookAt(new Vector3(destination.position.x, transform.position.y, destination.position.z));
        transform.position = Vector3.MoveTowards(transform.position, destination.position, speed * Time.deltaTime);
        if (Vector3.Distance(transform.position, destination.position) < 0.1f)
        {
            StaticValuesOfGame.hasAllyReached = true;
        }
    }
}
