using UnityEngine;
using System.Collections; // Coroutine için gerekli

/// <summary>
/// Wobbles its visual to fake walking and fires flames from the left point, then the right, in a
/// loop.
/// </summary>
public class HeavyFlamer : MonoBehaviour
{
    [Header("Görsel Sarsıntı (Hantallık)")]
    public Transform visualSprite; // İçindeki Görsel (Prefab altındaki 'Gorsel' objesi)
    public float shakeAmount = 0.05f; // Ne kadar sarsılacak?
    public float stepSpeed = 10f; // Adımların hızı

    [Header("Ateş Püskürtme Ayarları")]
    public GameObject flamePrefab;
    public Transform leftFirePoint;
    public Transform rightFirePoint;
    public float fireInterval = 3f; // İkisi de ateş edince tekrar edecek
    public float fireDuration = 1f; // Ateş ne kadar devam etsin?

    void Start()
    {
        // Yanmaya başla
        StartCoroutine(FlameRoutine());
    }

    void Update()
    {
        ProceduralShake();
    }

    // --- 1. SAHTE YÜRÜME (SHAKE) MOTORU ---
    void ProceduralShake()
    {
        if (visualSprite == null) return;

        // Time.time ile sinüs dalgası üretip görseli sallıyor
        float tiltX = Mathf.Sin(Time.time * stepSpeed) * shakeAmount;
        // X and Y use different frequencies, so the wobble does not trace the same simple line
        // each step.
        float tiltY = Mathf.Cos(Time.time * (stepSpeed * 0.7f)) * shakeAmount;

        // Görseli hafifçe titret (Yapışkan görünsün diye pozisyonu Lerp ediyoruz)
        visualSprite.localPosition = Vector3.Lerp(
            visualSprite.localPosition, 
            new Vector3(tiltX, tiltY, 0), 
            0.1f
        );
    }

    // --- 2. ATEŞ PÜSKÜRTME RUTİNİ ---
    IEnumerator FlameRoutine()
    {
        // Sonsuz döngüde Sol ve Sağ şaftı sırayla çalıştır
        while (true)
        {
            // Sol Alev
            var flameL = Instantiate(flamePrefab, leftFirePoint.position, leftFirePoint.rotation);
            // Each flame lives fireDuration seconds whatever the loop timing is.
            Destroy(flameL, fireDuration); // Ateş süresi sonunda yok et
            
            // One cycle is left flame, 0.5 s, right flame, then fireInterval. With the defaults a
            // new left flame comes every 3.5 s.
            yield return new WaitForSeconds(0.5f); // Sağı beklet

            // Sağ Alev
            var flameR = Instantiate(flamePrefab, rightFirePoint.position, rightFirePoint.rotation);
            Destroy(flameR, fireDuration);

            // Bekleme Periyodu (Sönme)
            yield return new WaitForSeconds(fireInterval);
        }
    }
}
