/*
 * Fires a hitscan shot from the barrel if bullets remain and 1/fireRate seconds have passed. An
 * enemy hit within range loses damagePerSec/fireRate health, so damage per second stays the same
 * whatever the fire rate. The magazine size is read once, in Awake.
 */
using UnityEngine;

public class Weapon : MonoBehaviour
{
    public Transform barrel;
    public float range = 100f;
    public int maxbullets;
    public int Bulletsleft;
    float timeOfLastShot = -1f;

    void Awake ()
    {
        maxbullets = StaticValuesOfGame.magSize;
        Bulletsleft = maxbullets;
    }

    // called each physics step while shooting: at most fireRate shots a second
    public void Fire()
    {
        if (Bulletsleft <= 0 || Time.time < timeOfLastShot + 1f / StaticValuesOfGame.fireRate)
        {
            return;
        }
        timeOfLastShot = Time.time;
        Bulletsleft--;
        RaycastHit hit;
        if (Physics.Raycast(barrel.position, barrel.forward, out hit, range))
        {
            EnemyController enemy = hit.transform.GetComponent<EnemyController>();
            if (enemy != null)
            {
                enemy.health -= StaticValuesOfGame.damagePerSec / StaticValuesOfGame.fireRate;
            }
        }
    }
}
