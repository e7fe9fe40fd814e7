/*
 * Spawns enemies at random tagged spawn points: one wave in Start, then another each time a
 * countdown, started from the inspector value of timer, runs out. The MainMenuScript flags pick
 * the wave: easy gives enemy1, medium gives enemy1 plus enemy2, hard gives enemy1 plus two enemy2.
 * Each flag is checked on its own, so if several are true their waves add up.
 */
using UnityEngine;

public class SpawnEnemies : MonoBehaviour {
    public float timer;
    int rand;
    public GameObject[] spawnPoints;
    /// <summary>
    /// Holds the starting countdown length so timer can be restarted after each wave.
    /// </summary>
    float period;
    public GameObject enemy1;
    public GameObject enemy2;

    // Use this for initialization
    void Start () {
        // Random.Range with int bounds leaves out the upper bound, giving indices 0 to 13, so at
        // least 14 objects need this tag or indexing throws.
        spawnPoints = GameObject.FindGameObjectsWithTag ("SpawnPoints");
        period = timer;

        if (MainMenuScript.easy) {
            rand = Random.Range (0, 14);
            Instantiate (enemy1, spawnPoints[rand].transform.position, Quaternion.identity);
        }
        if (MainMenuScript.medium) {
            rand = Random.Range (0, 14);
            Instantiate (enemy1, spawnPoints[rand].transform.position, Quaternion.identity);
            rand = Random.Range (0, 14);
            Instantiate (enemy2, spawnPoints[rand].transform.position, Quaternion.identity);
        }
        if (MainMenuScript.hard) {
            rand = Random.Range (0, 14);
            Instantiate (enemy1, spawnPoints[rand].transform.position, Quaternion.identity);
            rand = Random.Range (0, 14);
            Instantiate (enemy2, spawnPoints[rand].transform.position, Quaternion.identity);
            rand = Random.Range (0, 14);
            Instantiate (enemy2, spawnPoints[rand].transform.position, Quaternion.identity);
        }
    }

    void Update () {
        if (timer >= 0) {
            // With timer 3 at 60 frames per second, timer hits zero after about 180 frames and is
            // reset to 3, so waves come about every three seconds.
            timer -= Time.deltaTime;
        }
        // If period is zero or less, this fires every frame.
        if (timer <= 0) {
            // Any overshoot below zero is dropped, so each interval runs slightly past period.
            timer = period;

            if (MainMenuScript.easy) {
                rand = Random.Range (0, 14);
                Instantiate (enemy1, spawnPoints[rand].transform.position, Quaternion.identity);
            }
            if (MainMenuScript.medium) {
                rand = Random.Range (0, 14);
                Instantiate (enemy1, spawnPoints[rand].transform.position, Quaternion.identity);
                rand = Random.Range (0, 14);
                Instantiate (enemy2, spawnPoints[rand].transform.position, Quaternion.identity);
            }
            if (MainMenuScript.hard) {
                rand = Random.Range (0, 14);
                Instantiate (enemy1, spawnPoints[rand].transform.position, Quaternion.identity);
                rand = Random.Range (0, 14);
                Instantiate (enemy2, spawnPoints[rand].transform.position, Quaternion.identity);
                rand = Random.Range (0, 14);
                Instantiate (enemy2, spawnPoints[rand].transform.position, Quaternion.identity);
            }
        }
    }
}
