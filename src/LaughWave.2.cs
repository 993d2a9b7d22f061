using UnityEngine;
using TMPro;

public class LaughWave : MonoBehaviour
{
    public float speed = 1.5f;
    public float lifetime = 1.3f;
}
