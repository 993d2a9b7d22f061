using UnityEngine;
using System.Collections;

/// <summary>
/// Spring that launches the player upward on landing and plays a short squash animation.
/// </summary>
public class Trampoline : MonoBehaviour
{
    [Header("Zıplama Güçleri")]
    public float baseForce = 300f;      // Boşluk: Minimum zıplama
    public float maxForce = 1200f;      // Bırakma anı: Maksimum zıplama
    public float forceMultiplier = 600f;// Tık atarken eklenen güç

    [Header("Zamanlama")]
    public float resetTime = 0.2f;      // Önceki zıplamadan ne kadar sonra tekrar okuyabilir?

    [Header("Görseller")]
    public Sprite durgunSprite;
    public Sprite hafifGerginSprite;
    public Sprite tamGerginSprite;
    
    private SpriteRenderer sr;

    void Start()
    {
        sr = GetComponent<SpriteRenderer>();

        // Bu trambolinin gercekten "Spring_Top" objesi olup olmadigini kontrol et
        // Eger Spring_Top ise kendi uzerindeki (Parent) scripti pasif yap, sadece cocuktaki calissin.
        if (this.gameObject.name == "Spring_Top")
        {
            // Cocuksa patronu (Parent) olan Spring_Base'in scripti pasif olsun (obje kapanirsa cocuk da kapanir)
            if (transform.parent != null)
            {
                transform.parent.GetComponent<Trampoline>().enabled = false;
            }
        }
    }

    /// <summary>
    /// Only a Player landing with a downward relative speed of at least 0.5 launches, which filters
    /// tiny contacts. The velocity is zeroed first, so the fall speed does not change the launch.
    /// </summary>
    void OnCollisionEnter2D(Collision2D collision)
    {
        // Sadece Player'a etki etsin
        if (collision.gameObject.CompareTag("Player"))
        {
            // Player'in hareketini bul
            PlayerMovement playerControl = collision.gameObject.GetComponent<PlayerMovement>();
            // Both components are used without a null check, so the Player-tagged object needs
            // PlayerMovement and a Rigidbody2D.
            Rigidbody2D playerRb = collision.gameObject.GetComponent<Rigidbody2D>();

            // --- KURAL: Tam olarak yukaridan ama HIZLI dusuyorsa ziplat ---
            // -0.5f: Olusabilecek mikro sekmeleri engellemek icin tolerans
            if (collision.relativeVelocity.y <= -0.5f)
            {
                // 1. Gucu Hesapla
                float timeSinceLastJump = Time.time - playerControl.lastJumpTime; // Onceki ziplamadan ne kadar zaman gecti?
                // The force starts at baseForce, which is 300 with the defaults.
                float force = baseForce;
                // Eger cooldown suresi icindeyse (pesi pesine basiyorsa)
                if(timeSinceLastJump < resetTime) 
                {
                    // With the bonus the force is 300 + 600 = 900, still under the 1200 cap that
                    // the clamp enforces.
                    force += forceMultiplier;
                }
                

                // Guc sinirlarini kontrol et
                force = Mathf.Clamp(force, baseForce, maxForce);

                // 2. Mevcut Hizi Sifirla
                playerRb.linearVelocity = Vector2.zero;

                // 3. Zipla!
                playerRb.AddForce(Vector2.up * force);

                // Animasyonu baslat
                if (sr != null) StartCoroutine(AnimasyonOynat());

                // Kamera titremesini tetikle (KameraTitret yoksa sessizce gecer)
                KameraTitret cameraShake = FindObjectOfType<KameraTitret>();

                // Only the first KameraTitret found is shaken. If there is none, there is no
                // shake.
                if(cameraShake != null)
                {
                    cameraShake.Titret();
                }
            }
        }
    }

    // Trambolin esneme animasyonu
    IEnumerator AnimasyonOynat()
    {
        // 1. Hemen Tam Gerginlesme (0)
        sr.sprite = tamGerginSprite;

        // The sprite goes fully taut, then half taut, then back to rest over 0.2 s in total.
        yield return new WaitForSeconds(0.05f); // Cok kisa bekle (Anlik)

        // 2. Hafif Gerginlesme (1)
        sr.sprite = hafifGerginSprite;

        yield return new WaitForSeconds(0.15f);

        // 3. Durgunlesme (2) - Tekrar ziplayabilir
        sr.sprite = durgunSprite;
        // Artik atlayabilir
    }
}
