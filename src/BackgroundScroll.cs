/*
 * Exposes one public float, speed, defaulting to 0.5, as a component setting.
 */
using UnityEngine;

public class BackgroundScroll : MonoBehaviour
{
    public float speed = 0.5f;
}
