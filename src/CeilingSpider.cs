using UnityEngine;
using System.Collections;

/// <summary>
/// Patrols a ceiling, drops toward the player when the player is directly below it, then dies and
/// leaves a mask.
/// </summary>
public class CeilingSpider : MonoBehaviour
{
    [Header("Hareket Ayarları")]
    public float patrolSpeed = 3f;
    public Transform ledgeCheck; // Kendiliğinden tavan kontrolü için
    public LayerMask groundLayer;
    
    [Header("Sarkma Ayarları")]
    public float hangSpeed = 5f;
    public float hangTime = 0.5f; // Düşmeden önce bekleme
    
    [Header("Saldırı & Ganimet")]
    public float detectRange = 5f;
    public GameObject mask2Prefab; // Mor Maske (Normal Maske)

    private bool isDropping = false;

    void Update()
    {
        // 1. PATROL (Gezinti)
        // Tavan kontrolü: Önümüz boşsa DÖN!
        RaycastHit2D ledgeInfo = Physics2D.Raycast(ledgeCheck.position, Vector2.up, 0.1f, groundLayer);
        
        // With no ceiling at the ledge check, the spider turns 180 degrees, so moving along local
        // right sends it the other way. While it drops it stays upright, so local down stays down.
        if(ledgeInfo.collider == null && !isDropping) transform.eulerAngles = new Vector3(0, 0, 180f); // Ters dön
        else transform.eulerAngles = new Vector3(0, 0, 0f); // Düz dön

        // İleri git
        transform.Translate(Vector2.right * patrolSpeed * Time.deltaTime);

        // 2. RADAR & SALDIRI
        if(Vector2.Distance(transform.position, Camera.main.transform.position) > 50) return;

        // The ray has no layer mask, so the first collider on it decides, and anything in between
        // hides the player.
        RaycastHit2D hit = Physics2D.Raycast(transform.position, Vector2.down, detectRange); // Altındaki Player'a bak
        if(hit.collider != null && hit.collider.CompareTag("Player") && !isDropping)
        {
            // Set before the coroutine starts so later frames cannot start a second drop.
            isDropping = true;
            StartCoroutine(HangAndDrop());
        }
    }

    IEnumerator HangAndDrop()
    {
        // Durdur ve bekle
        patrolSpeed = 0f;
        yield return new WaitForSeconds(hangTime); // Oyuncu gelsin bakalım

        // Aşağı Sarkıt (Player'a doğru)
        float currentY = transform.position.y;
        // The drop is a fixed 3.5 units below the hanging height.
        float landY = currentY - 3.5f; // Zemin seviyesi (ayarla)

        while(transform.position.y > landY)
        {
            transform.Translate(Vector2.down * hangSpeed * Time.deltaTime);
            yield return null;
        }

        // Reaching that depth always kills the spider, and it leaves a mask if one is set.
        Die();
    }

    public void Die()
    {
        // Maske Bırak
        if(mask2Prefab != null)
        {
            Instantiate(mask2Prefab, transform.position, Quaternion.identity);
        }
        
        Destroy(this.gameObject);
    }
}
