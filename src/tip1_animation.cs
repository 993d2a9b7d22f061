/*
 * Holds speed, patrol distance and attack rate settings, plus a spriteCizimiSolaBakiyor flag that
 * defaults to false.
 */
using UnityEngine;

public class tip1_animation : MonoBehaviour
{
    [Header("Ayarlar")]
    public float speed = 2f;
    public float patrolDistance = 3f;
    public float attackRate = 1f;
    public bool spriteCizimiSolaBakiyor = false;
}
