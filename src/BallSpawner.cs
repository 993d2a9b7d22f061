/*
 * Spawns copies of a prefab at this object's position on a timer, run by one coroutine whose
 * stored handle lets start and stop be called repeatedly without doubling the loop.
 */
using UnityEngine;
using TMPro;
using System.Collections;

public class BallSpawner : MonoBehaviour
{
    public GameObject ballPrefab;
    public float spawnInterval;

    private Coroutine spawnRoutine;

    // Top uretmeye basla
    public void StartSpawning()
    {
        if (spawnRoutine == null)
        {
            spawnRoutine = StartCoroutine(SpawnLoop());
        }
    }

    // Top uretmeyi durdur
    public void StopSpawning()
    {
        if (spawnRoutine != null)
        {
            StopCoroutine(spawnRoutine);
            // Clearing the handle lets a later StartSpawning begin a fresh loop.
            spawnRoutine = null;
        }
    }

    IEnumerator SpawnLoop()
    {
        while (true)
        {
            if (ballPrefab != null)
            {
                Instantiate(ballPrefab, transform.position, Quaternion.identity);
            }

            yield return new WaitForSeconds(spawnInterval);
        }
    }
}
