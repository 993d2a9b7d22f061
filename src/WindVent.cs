/*
 * Holds a wind force of 15 along direction (0, 1), which points up in Unity's y-up space, and a
 * hover damping of 1.
 */
using UnityEngine;

public class WindVent : MonoBehaviour
{
    [Header("Kuvvet Ayarları")]
    public float windForce = 15f;
    public Vector2 windDirection = new Vector2(0, 1);

    [Header("Süzülme Ayarı")]
    public float hoverDamping = 1.0f;
}
