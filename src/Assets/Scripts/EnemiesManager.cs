/*
 * Spawns enemy copies as children of its own object, taking the spawn points in turn. In scenes
 * whose name ends in Survival it also adds up play time and starts the next wave whenever no
 * spawned child is left. Other scripts can ask for one enemy or one boss by setting the two flags,
 * which are cleared after that spawn.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EnemiesManager : MonoBehaviour
{
    public GameObject enemy;
    public GameObject bossEnemy;
    public Transform[] spawnPoints;
    public bool spawnEnemy;
    public bool spawnBossEnemy;
    bool isSurvival;
    int nextSpawnPoint;

    // Use this for initialization
    void Start ()
    {
        isSurvival = SceneManager.GetActiveScene().name.EndsWith("Survival");
    }

    // Update is called once per frame
    void Update ()
    {
        if (isSurvival)
        {
            StaticValuesOfGame.inGameTime += Time.deltaTime;
            if (transform.childCount == 0)
            {
                StaticValuesOfGame.waveNo++;
                // Wave n brings n + 1 enemies, since i runs from 0 to waveNo inclusive: wave 1
                // spawns 2.
                for (int i = 0; i <= StaticValuesOfGame.waveNo; i++)
                {
                    Spawn(enemy);
                }
            }
        }
        if (spawnEnemy)
        {
            Spawn(enemy);
            spawnEnemy = false;
        }
        if (spawnBossEnemy)
        {
            Spawn(bossEnemy);
            spawnBossEnemy = false;
        }
    }

    void Spawn(GameObject prefab)
    {
        Transform spawnPoint = spawnPoints[nextSpawnPoint++ % spawnPoints.Length];
        Instantiate(prefab, spawnPoint.position, spawnPoint.rotation, transform);
    }
}
