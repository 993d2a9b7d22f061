/*
 * Stores a damage amount of 25 and a bounce force of 15 as settings.
 */
using UnityEngine;

public class FireDamage : MonoBehaviour
{
    public int damageAmount = 25;
    public float bounceForce = 15f;
}
