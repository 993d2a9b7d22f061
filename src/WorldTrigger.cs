/*
 * Holds an array of BallSpawner references assigned in the inspector.
 */
using UnityEngine;

public class WorldTrigger : MonoBehaviour
{
    public BallSpawner[] spawners;
}
