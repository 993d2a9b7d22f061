/*
 * Holds a shake amount of 0.1 and a shake speed of 20.
 */
using UnityEngine;

public class ShakingPlatform : MonoBehaviour
{
    public float shakeAmount = 0.1f;
    public float shakeSpeed = 20f;
}
