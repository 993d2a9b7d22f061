using UnityEngine;
using System.Collections;

/// <summary>
/// Boss whose visual, movement and attack depend on which of the two world flags is set.
/// </summary>
public class WorldBossController : MonoBehaviour
{
    [Header("Dünya Görsel Ayarları")] 
    public GameObject bossVisualWorld1; 
    public GameObject bossVisualWorld2;  
    
    [Header("Radar ve Hareket")]
    public float detectionRange = 4f;
    public float moveSpeed = 3f;
    public float stopDistance = 1f;

    [Header("Yetenek Prefabları")]
    public GameObject laughWavePrefab; // Kahkaha Dalgası Prefabı
    public GameObject flamePrefab;     // Ateş Prefabı
    
    [Header("Ateş Çıkış Noktaları")]
    public Transform leftFirePoint;  // Karakterin sol ucundaki şaft
    public Transform rightFirePoint; // Karakterin sağ ucundaki şaft

    [Header("Saldırı Ayarları")]
    public int requiredMomentum = 3; // Bu kadar momentum birikince saldır
    public float attackCooldown = 2f; // Ateş sonrası bekleme
    public float fireDuration = 1.5f; // Ateşin yaşayacağı süre

    // Değişkenler
    public bool isWorld1 = false;
    public bool isWorld2 = false;
    private int momentumCount = 0;
    private bool isAttacking = false; // Bir saldırı turu sürüyor mu?

    void Update()
    {
        DetectPlayer(); // Radar
        
        // Only one visual is shown for the active world. With neither flag set, the visuals are
        // left as they are.
        if(isWorld1)
        { 
            if(bossVisualWorld1 != null) bossVisualWorld1.SetActive(true);
            if(bossVisualWorld2 != null) bossVisualWorld2.SetActive(false);
        }
        else if(isWorld2)
        {
            if(bossVisualWorld1 != null) bossVisualWorld1.SetActive(false);
            if(bossVisualWorld2 != null) bossVisualWorld2.SetActive(true);
        }
    }

    // --- RADAR ---
    void DetectPlayer()
    {
        // Only colliders on the layer named Player count. The tag alone is not enough.
        Collider2D hitPlayer = Physics2D.OverlapCircle(transform.position, detectionRange, LayerMask.GetMask("Player"));
        
        if(hitPlayer != null)
        {
            // Radardaysa hareket et
            MoveTowardsPlayer();
            
            // Saldırı rutinini başlat (önceki tur bitmediyse bekle)
            if(!isAttacking) StartCoroutine(AttackRoutine());
        }
        else
        {
            // Radar dışındaysa dur
            StopPlayer();
        }
    }

    // --- FİZİKİ HAREKET ---
    void MoveTowardsPlayer()
    {
        // Eğer fiziksel yapıdaysa hareket et, yoksa hareket etme (Uçuyor)
        if (isWorld1)
        {
             if (GameObject.FindGameObjectWithTag("Player") != null)
             {
                 Vector3 targetPos = GameObject.FindGameObjectWithTag("Player").transform.position;
                 
                 // Görsel yönünü düzelt (Oyuncuya baksın)
                 if ((targetPos.x > transform.position.x && transform.localScale.x > 0) || 
                     (targetPos.x < transform.position.x && transform.localScale.x < 0))
                 {
                     // Positive x scale counts as facing left: the flip runs when the player is to
                     // the right and the scale is positive.
                     Flip();
                 }

                 // Mesafe hesapla
                 float distance = Vector2.Distance(transform.position, targetPos);

                 // Eğer 1 mesafeden uzaksa yaklaş
                 if (distance > stopDistance)
                 {
                     // Moves straight at the player in both axes at moveSpeed units per second.
                     Vector3 dir = (targetPos - transform.position).normalized;
                     transform.position += dir * moveSpeed * Time.deltaTime;
                 }
             }
        }
    }

    // --- SALDIRI MANTIĞI ---
    IEnumerator AttackRoutine()
    {
        isAttacking = true;

        // World1 Davranışları
        if (isWorld1)
        {
            // 1. Momentum Biriktirme
            Debug.Log($"Momentum: {momentumCount}/{requiredMomentum}");
            yield return new WaitForSeconds(2f); // Her 2 saniyede 1 saldırı hakkı kazansın

            // Each pass first waits 2 seconds. A charged pass ends in a laugh wave in World1 and
            // in a fire strike in World2.
            if(momentumCount < requiredMomentum)
            {
                momentumCount++;
                Debug.Log($"MOMENTUM YÜKLENDİ -> {momentumCount}");
            }
            else // Kahkaha Dalgası
            {
                 if(laughWavePrefab != null)
                 {
                     Instantiate(laughWavePrefab, transform.position, Quaternion.identity);
                 }
                 momentumCount = 0; // Saldırı bitince momentum sıfırlanır
            }
        }
        else if(isWorld2)
        {
             // Momentum Biriktirme
             Debug.Log($"Momentum: {momentumCount}/{requiredMomentum}");
            yield return new WaitForSeconds(2f); // Her 2 saniyede 1 saldırı hakkı kazansın

            if(momentumCount < requiredMomentum)
            {
                momentumCount++;
                Debug.Log($"MOMENTUM YÜKLENDİ -> {momentumCount}");
            }
            else // ATEŞ 
            {
                // ATEŞ SALDIRISI (bitene kadar yeni tur yok)
                yield return StartCoroutine(FireStrikeRoutine());
            }
        }

        isAttacking = false;
    }

    // --- ATEŞ YAK & SÖNDÜR RUTİNİ ---
    IEnumerator FireStrikeRoutine()
    {
        // Both flames appear at once with no rotation, whatever the fire points' rotation is.
        GameObject leftFireInstance = Instantiate(flamePrefab, leftFirePoint.position, Quaternion.identity);
        GameObject rightFireInstance = Instantiate(flamePrefab, rightFirePoint.position, Quaternion.identity);

        yield return new WaitForSeconds(fireDuration / 2); // Ateş süresinin yarısı kadar bekle
        
        // Unity's bool conversion is false for destroyed objects, so this branch runs only while
        // both flames still exist.
        if(leftFireInstance && rightFireInstance)
        {
            Destroy(leftFireInstance);
            Destroy(rightFireInstance);
        }

        yield return new WaitForSeconds(fireDuration); // Ateş süresi kadar bekle

        Destroy(leftFireInstance);
        Destroy(rightFireInstance);
        
        // Momentum resets only after both waits, fireDuration * 1.5 = 2.25 s with the defaults.
        momentumCount = 0; // Saldırı bitince momentum sıfırlanır
    }
    

    // --- YARDIMCI FONKSİYONLAR ---
    void StopPlayer()
    {
        // Olduğu yerde dur: yatay hız sıfırlanır, düşüş korunur
        Rigidbody2D rb = GetComponent<Rigidbody2D>();
        if (rb != null) rb.linearVelocity = new Vector2(0f, rb.linearVelocity.y);
    }

    void Flip()
    {
        // Negating x scale mirrors this object together with every child transform.
        Vector3 scale = transform.localScale;
        scale.x *= -1;
        transform.localScale = scale;
    }
}
