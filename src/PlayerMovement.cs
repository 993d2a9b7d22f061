/*
 * Gathers platformer movement settings: horizontal speed and smoothing, a jump force with two
 * extra jumps and fall multipliers, wall-slide and wall-jump values, ground-probe settings and an
 * isHanging flag.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    [Header("Yatay Hareket")]
    public float moveSpeed = 8f;
    /// <summary>
    /// The Range attribute limits the inspector slider to 0 through 0.3, but code can still assign
    /// values outside that range.
    /// </summary>
    [Range(0, 0.3f)] public float movementSmoothing = 0.05f;

    [Header("Zıplama Ayarları")]
    public float jumpForce = 20f;
    public int extraJumpsValue = 2;
    public float fallMultiplier = 2.5f;
    public float lowJumpMultiplier = 2f;
    public float lastJumpTime; // Son ziplamanin zamani (Trampoline okur)

    [Header("Duvar Tırmanma (Wall Jump)")]
    public Transform wallCheck;
    public float wallCheckRadius = 0.2f;
    public float wallSlideSpeed = 2f;
    public Vector2 wallJumpForce = new Vector2(15f, 18f);
    public float wallJumpDuration = 0.2f;

    [Header("Zemin Kontrolü")]
    public Transform groundCheck;
    public float checkRadius = 0.2f;
    public LayerMask groundLayer;

    /// <summary>
    /// Hidden from the inspector, yet still public, so other components can read and set it.
    /// </summary>
    [HideInInspector] public bool isHanging;
}
