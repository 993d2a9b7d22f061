/*
 * Holds an audio source, an array of clips, and minimum and maximum interval values that default
 * to 2 and 5.
 */
using UnityEngine;

public class EnemyAmbientSounds : MonoBehaviour
{
    public AudioSource audioSource;
    public AudioClip[] sounds;
    public float minInterval = 2f;
    public float maxInterval = 5f;
}
