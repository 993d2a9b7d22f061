using UnityEngine;
using System.Collections;

/// <summary>
/// Every attackCooldown seconds, picks either a fire strike with the scene fire objects or a laugh
/// wave.
/// </summary>
public class BossAI : MonoBehaviour
{
    public Transform player; // Oyuncuyu arayacak

    [Header("Saldırı Ayarları")]
    public float attackCooldown = 3f; // 3 saniyede bir atak yapsın
    public float momentumTime = 1f; // Yavaşlama hissi değil ama ritim olsun diye
    public GameObject laughWavePrefab; // Dalga prefabı

    [Header("Ateş Yeteneği")]
    public GameObject leftFireObject; // Hierarchy'deki Sol_Ates
    public GameObject rightFireObject; // Sol_Ates (1)
    public float fireDuration = 2f; // 2 saniye yansın

    void Start()
    {
        // Looks up the Player-tagged object only when none is assigned in the inspector.
        if (player == null) player = GameObject.FindGameObjectWithTag("Player").transform;
        
        // Rutinleri başlat
        StartCoroutine(AttackRoutine());
    }

    // --- SALDIRI DÖNGÜSÜ ---
    IEnumerator AttackRoutine()
    {
        while(true)
        {
            // The first attack waits a full cooldown after Start.
            yield return new WaitForSeconds(attackCooldown);

            // Rastgele saldırı seç (%20 şans ateş, %80 kahkaha)
            bool isFireAttack = Random.value < 0.2f; // 0.2f = %20 ihtimal

            // Random.value below 0.2 picks fire about 20 percent of the time. Otherwise a laugh
            // wave spawns.
            if(isFireAttack)
            {
                // YANIK YARAT
                StartCoroutine(FireStrikeRoutine());
            }
            else
            {
                // KAHKAHA ATAK
                if(laughWavePrefab != null)
                {
                    // The wave spawns with no rotation, so LaughWave moves it along world right.
                    Instantiate(laughWavePrefab, transform.position, Quaternion.identity);
                }
            }
        }
    }

    // --- ATEŞ YAK & SÖNDÜR RUTİNİ ---
    IEnumerator FireStrikeRoutine()
    {
        // İkisini de AKTİF ET
        if(leftFireObject) leftFireObject.SetActive(true);
        // The fire objects stay on for fireDuration. Strikes run as separate coroutines, so the
        // attack loop does not wait for them.
        if(rightFireObject) rightFireObject.SetActive(true);

        // Ateş süresi kadar YAN
        yield return new WaitForSeconds(fireDuration);

        // İkisini de KAPAT (Söndür)
        if(leftFireObject) leftFireObject.SetActive(false);
        if(rightFireObject) rightFireObject.SetActive(false);
    }
}
