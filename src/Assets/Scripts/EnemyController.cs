/*
 * Runs one enemy per frame. When its health is gone it adds one kill and its coins to the totals,
 * marks a dead boss and destroys itself, only once. Otherwise it targets the nearer of the player
 * and the ally, walks toward it until within range, then stands and deals its damage at most once
 * a second. It also publishes its distance and angle from the player and the last target it hit.
 */
using UnityEngine;

[RequireComponent(typeof(Animator))]
public class EnemyController : MonoBehaviour
{
    public static Transform rightTarget;
    public float health = 100f;
    public float damage = 4f;
    public float range = 10f;
    public float speed = 2f;
    public int coins = 10;
    public bool isBoss;
    public bool isShooting;
    public float distanceFromPlayer;
    public float angleToPlayer;
    Transform player;
    Animator animator;
    float timeOfLastShot;
    bool isDead;

    // Use this for initialization
    void Start ()
    {
        player = GameObject.Find("Player").transform;
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update ()
    {
        if (isDead)
        {
            return;
        }
        if (health <= 0)
        {
            isDead = true;
            StaticValuesOfGame.totalKills++;
            StaticValuesOfGame.coinsCollected += coins;
            if (isBoss)
            {
                StaticValuesOfGame.isBossDead = true;
            }
            Destroy(gameObject);
            return;
        }
        Vector3 fromPlayer = transform.position - player.position;
        Vector3 playerForward = player.forward;
        distanceFromPlayer = fromPlayer.magnitude;
        // This is the signed angle in degrees, on the ground plane, between the player's facing
        // and the direction to this enemy. Facing +z with the enemy at +x gives atan2(1, 0) = +90.
        angleToPlayer = Mathf.Atan2(playerForward.z * fromPlayer.x - playerForward.x * fromPlayer.z, playerForward.x * fromPlayer.x + playerForward.z * fromPlayer.z) * Mathf.Rad2Deg;

        // the nearer of the player and the ally
        Transform target = player;
        GameObject ally = GameObject.Find("Ally(Clone)");
        if (ally != null && Vector3.Distance(transform.position, ally.transform.position) < distanceFromPlayer)
        {
            target = ally.transform;
        }
        isShooting = Vector3.Distance(transform.position, target.position) <= range;
        animator.SetBool("isShooting", isShooting);
        if (!isShooting)
        {
            transform.LookAt(new Vector3(target.position.x, transform.position.y, target.position.z));
            transform.position = Vector3.MoveTowards(transform.position, target.position, speed * Time.deltaTime);
        }
        else if (Time.time >= timeOfLastShot + 1f)
        {
            rightTarget = target;
            timeOfLastShot = Time.time;
            if (target == player)
            {
                player.GetComponent<StickManController>().TakeDamage(damage);
            }
            else
            {
                target.GetComponent<AllyController>().health -= damage;
            }
        }
    }
}
