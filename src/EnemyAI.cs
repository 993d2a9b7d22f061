/*
 * Groups enemy tuning values under inspector headers: patrol and chase speeds, detection, attack
 * and height ranges, damage amount and attack rate, ground-probe settings and a comboScript
 * reference.
 */
using UnityEngine;

public class EnemyAI : MonoBehaviour
{
    [Header("Hareket Ayarları")]
    public float patrolSpeed = 2f;
    public float chaseSpeed = 3.5f;
    public EnemyComboSkill comboScript;

    [Header("Menzil Ayarları")]
    public float detectionRange = 5f;
    public float attackRange = 1f;
    public float heightLimit = 4.5f;

    [Header("Hasar Ayarları")]
    public int damageAmount = 35;
    public float attackRate = 1.5f;

    [Header("Zemin Kontrolü")]
    public Transform groundCheck;
    public float rayDistance = 1f;
    public LayerMask groundLayer;
}
