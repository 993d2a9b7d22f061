/*
 * Contributes a lifetime field, defaulting to 1.3, to the partial LaughWave component.
 */
using UnityEngine;
using TMPro;

public partial class LaughWave : MonoBehaviour
{
    public float lifetime = 1.3f;
}
