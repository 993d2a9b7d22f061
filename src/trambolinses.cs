/*
 * Holds an AudioSource and a clip, ziplamaSesi, both assigned in the inspector.
 */
using UnityEngine;

public class trambolinses : MonoBehaviour
{
    [Header("Ses Ayarları")]
    public AudioSource audioSource;
    public AudioClip ziplamaSesi;
}
