/*
 * Stores a damage amount of 10 and a damage interval of 1 as settings.
 */
using UnityEngine;

public class FlameDamage : MonoBehaviour
{
    public int damageAmount = 10;
    public float damageInterval = 1f;
}
