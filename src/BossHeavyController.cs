using UnityEngine;
using System.Collections;

/// <summary>
/// Boss that notices the player within a radius, walks up to stopDistance, and attacks once enough
/// momentum has built up.
/// </summary>
public class BossHeavyController : MonoBehaviour
{
    [Header("Radar ve Algılama")]
    public float detectionRange = 3.5f; // 4 birim ama güvenlik payı (3.5)
    public bool isPlayerDetected = false;

    [Header("Hareket Ayarları")]
    public float moveSpeed = 3f; // Yavaş yaklaşan
    public float stopDistance = 1f; // 1 Birim mesafede dur

    [Header("Momentum Ayarları")]
    public int momentumCount = 0; // Şu anki birikim
    public int requiredMomentum = 2; // 2 tane birikirse saldır
    public float attackCooldown = 3f; // Saldırı bekleme süresi

    [Header("Görsel Sarsıntı (Hantallık)")]
    public Transform visualSprite; // İçindeki Görsel (Prefab altındaki 'Gorsel' objesi)
    public float shakeAmount = 0.05f; // Ne kadar sarsılacak?
    public float stepSpeed = 10f; // Adımların hızı

    [Header("Yetenek Prefabları")]
    public GameObject laughWavePrefab; // Kahkaha Dalgası
    public GameObject flamePrefab; // Ateş Fıskiyesi

    public Transform leftFirePoint;
    public Transform rightFirePoint;
    public float fireDuration = 1.5f; // Ateş ne kadar devam etsin?

    void Update()
    {
        DetectPlayer();
        MoveTowardsPlayer();
        ProceduralShake();
        
        // Not: Saldırı AttackRoutine içinde yürütülüyor
    }

    // --- 1. RADAR ---
    void DetectPlayer()
    {
        // Eğer daha önce aktif edilmediyse oyuncuyu ara
        Collider2D hitPlayer = Physics2D.OverlapCircle(transform.position, detectionRange, LayerMask.GetMask("Player"));
        
        // isPlayerDetected is never cleared in this class, so the attack loop starts only once and
        // the chase continues after that.
        if(hitPlayer != null && !isPlayerDetected)
        {
            isPlayerDetected = true;
            Debug.Log("OYUNCU TESPİT EDİLDİ! MOMENTUM BİRİKTİRİLİYOR...");
            
            // Saldırı döngüsünü başlat
            StartCoroutine(AttackRoutine());
        }
    }

    // --- 2. HAREKET ---
    void MoveTowardsPlayer()
    {
        // Eğer radardaysa yaklaş
        if (isPlayerDetected)
        {
            // Oyuncunun pozisyonu
            GameObject playerObj = GameObject.FindGameObjectWithTag("Player");
            if(playerObj != null)
            {
                Vector3 targetPos = playerObj.transform.position;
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
                    // The normalized direction keeps the speed at moveSpeed whatever the distance,
                    // and the boss moves in both x and y.
                    Vector3 dir = (targetPos - transform.position).normalized;
                    transform.position += dir * moveSpeed * Time.deltaTime;
                }
            }
        }
    }
    
    // --- 3. SAHTE YÜRÜME (SHAKE) MOTORU ---
    void ProceduralShake()
    {
        if (visualSprite == null) return;

        // Time.time ile sinüs dalgası üretip görseli sallıyor
        // Sadece X ve Y ekseninde hafif salınım
        float tiltX = Mathf.Sin(Time.time * stepSpeed) * shakeAmount;
        // X and Y use different frequencies, so the wobble does not repeat as a simple line.
        float tiltY = Mathf.Cos(Time.time * (stepSpeed * 0.7f)) * shakeAmount;

        // Görseli hafifçe titret (Yapışkan görünsün diye pozisyonu Lerp ediyoruz)
         visualSprite.localPosition = Vector3.Lerp(
             visualSprite.localPosition, 
             new Vector3(tiltX, tiltY, 0), 
             0.1f
         );
    }

    // --- 4. SALDIRI MANTIĞI ---
    IEnumerator AttackRoutine()
    {
        // Runs while the player is detected. Outside stopDistance it checks every frame.
        while(isPlayerDetected)
        {
            // 3. Mesafe Kapat
            if (Vector2.Distance(transform.position, FindObjectOfType<PlayerHealth>().transform.position) <= stopDistance)
            {
                // 1. Momentum Biriktirme
                Debug.Log($"Momentum: {momentumCount}/{requiredMomentum}");
                // Each pass in range waits 2 seconds and then adds momentum or attacks. With
                // requiredMomentum 2, the first combo comes on the third pass, about 6 s.
                yield return new WaitForSeconds(2f); // Her 2 saniyede 1 saldırı hakkı kazansın

                if(momentumCount < requiredMomentum)
                {
                    momentumCount++;
                    Debug.Log($"MOMENTUM YÜKLENDİ -> {momentumCount}");
                }
                else
                {
                    // 2. SALDIRI
                    yield return StartCoroutine(ExecuteCombo());
                }
            }
            else
            {
                yield return null; // Her frame devam et
            }
        }
    }

    IEnumerator ExecuteCombo()
    {
         // Integer Random.Range excludes the upper bound, so roll is 1 to 99, and 21 to 99 gives
         // fire on 79 of 99 values.
         int roll = Random.Range(1, 100); // 1-99 arası
         if(roll > 20) // %80 ihtimalle ATEŞ (21-99)
         {
             // The fire strike is started, not awaited, so the 2-second wait below runs alongside
             // it.
             StartCoroutine(FireStrikeRoutine());
         }
         else // %20 ihtimalle Kahkaha Dalgası (1-20)
         {
             if(laughWavePrefab != null)
             {
                 Instantiate(laughWavePrefab, transform.position, Quaternion.identity);
                 // Kahkaha Dalgasının kendi scripti olan LaughWave.cs hareketi yönetiyor.
             }
         }
         
         momentumCount = 0; // Saldırı bitince momentum sıfırlanır
         yield return new WaitForSeconds(2f); // Yeniden saldırı bekleme süresi
         
    }

    // --- ATEŞ YAK & SÖNDÜR RUTİNİ ---
    IEnumerator FireStrikeRoutine()
    {
        // The left flame comes first and the right one fireDuration / 2 later, which is 0.75 s
        // with the default 1.5.
        GameObject leftFireInstance = Instantiate(flamePrefab, leftFirePoint.position, leftFirePoint.rotation);
        // İkisini de vur! (Instantiate ile yarat)

        yield return new WaitForSeconds(fireDuration / 2); // Ateş süresinin yarısı kadar bekle

        GameObject rightFireInstance = Instantiate(flamePrefab, rightFirePoint.position, rightFirePoint.rotation);


        // Both flames then last two more fireDuration waits. With the defaults the left flame
        // lives 0.75 + 1.5 + 1.5 = 3.75 s.
        yield return new WaitForSeconds(fireDuration); // ATEŞ SÜRESİ KADAR BEKLE

        yield return new WaitForSeconds(fireDuration); // Tekrar bekle

        // Sonra yok et
        Destroy(leftFireInstance);
        Destroy(rightFireInstance);
        
        momentumCount = 0; // Saldırı bitince momentum sıfırlanır
    }

    // --- YARDIMCI FONKSİYONLAR ---
    void Flip()
    {
        // Negating x scale mirrors this object together with every child transform.
        Vector3 scale = transform.localScale;
        scale.x *= -1;
        transform.localScale = scale;
    }
}
