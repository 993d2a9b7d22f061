/*
 * Collects melee attack settings: animator, attack point and vurusSesi references, a 0.8 range
 * checked against enemyLayers, 20 damage, a player dash force, and enemy knockback with an upward
 * factor.
 */
using UnityEngine;

public class PlayerAttack : MonoBehaviour
{
    [Header("Gereken Referanslar")]
    public Animator animator;
    public Transform attackPoint;
    public AudioSource vurusSesi;

    [Header("Saldırı Ayarları")]
    public float attackRange = 0.8f;
    public LayerMask enemyLayers;
    public int attackDamage = 20;

    [Header("Vuruş Hissiyatı (Oyuncu)")]
    public float dashForce = 5f;

    [Header("Geri İtme Ayarları (Düşman)")]
    public float enemyKnockbackForce = 10f;
    public float upwardFactor = 0.5f;
}
