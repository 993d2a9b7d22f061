/*
 * Gathers references for shifting between two worlds: a camera, two layer masks, two
 * post-processing volumes, a boss link, an isWorld2Active flag that starts false, and a 0.5 shift
 * cooldown.
 */
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;

public class WorldShifter : MonoBehaviour
{
    [Header("Kamera ve Katmanlar")]
    public Camera mainCamera;
    public LayerMask world1Layer;
    public LayerMask world2Layer;

    [Header("Atmosfer Ayarları")]
    public PostProcessVolume world1Volume;
    public PostProcessVolume world2Volume;

    [Header("Boss Bağlantısı")]
    public BossAI boss;
    public bool isWorld2Active = false;

    [Header("Gecikme Ayarı")]
    public float shiftCooldown = 0.5f;
}
