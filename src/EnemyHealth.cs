using UnityEngine;
using System.Collections;

/// <summary>
/// Enemy hit points, hit feedback, and a random mask drop on death.
/// </summary>
public class EnemyHealth : MonoBehaviour
{
    [Header("Can Ayarları")]
    public int maxHealth = 100;
    
    [Header("Ganimet (Loot) Ayarları")]
    public GameObject maskPrefab; 
    [Range(0, 100)] 
    public float dropChance = 50f; 

    [Header("Vuruş Efektleri")]
    public float shakeDuration = 0.1f;
    public float shakeAmount = 0.1f;
    public Color hitColor = Color.red; 

    public void TakeDamage(int damage)
    {
        // maxHealth holds the current health and drops with every hit.
        maxHealth -= damage;

        // Görsel Efekt
        StartCoroutine(HitEffect());

        // Only the hit that takes health to 0 kills, so two hits in one frame die once.
        if (maxHealth <= 0 && maxHealth + damage > 0)
        {
            // Destroying the object also stops the hit effect coroutine started just above.
            Die();
        }
    }

    void Die()
    {
        // Maske Düşürme Kontrolü
        if (maskPrefab != null)
        {
            // Random.Range with floats includes both ends. A dropChance of 100 always drops and 50
            // drops about half the time.
            float randomValue = Random.Range(0f, 100f);
            
            if (randomValue <= dropChance)
            {
                // Maskeyi yarat
                GameObject droppedMask = Instantiate(maskPrefab, transform.position, Quaternion.identity);

                // --- DİKEY İVMELENME (ZIPLAMA) KISMI ---
                Rigidbody2D rb = droppedMask.GetComponent<Rigidbody2D>();
                if (rb != null)
                {
                    // MASKE EĞER UÇUYORSA 'Gravity Scale = 0' YAZIYORDUR.
                    // Bu kodun fırlatma yapabilmesi için maskenin havadaki yerçekimini açalım:
                    rb.gravityScale = 1f;       // 0 ise 1 yap (Aşağı çekmesi için)
                    // Clearing the constraints lets the impulse move the mask even if the prefab
                    // froze its position or rotation.
                    rb.constraints = RigidbodyConstraints2D.None; // Hareketi serbest bırak (Yukarı çıkabilsin)

                    // Altın Kural 2: Yukarı Doğru Yay (Sıçrama)
                    rb.linearVelocity = Vector2.zero; // Önce hızı sıfırla
                    // Impulse changes the velocity at once, scaled by the body's mass. Velocity is
                    // zeroed just before so every drop hops the same height.
                    rb.AddForce(Vector2.up * 8f, ForceMode2D.Impulse); 
                }

                Debug.Log("DİKKAT: Maske düştü!");
            }
        }

        // Düşman ölme
        Destroy(gameObject);
    }

    // Renk Değişimi ve Sarsılma (Titreme) Efekti
    IEnumerator HitEffect()
    {
        SpriteRenderer sprite = GetComponent<SpriteRenderer>();
        if (sprite != null) sprite.color = hitColor;

        // The shake is an offset from this start position, and the object is put back there when
        // the loop ends.
        Vector3 originalPos = transform.localPosition;
        float elapsed = 0.0f;

        while (elapsed < shakeDuration)
        {
            float x = Random.Range(-1f, 1f) * shakeAmount;
            float y = Random.Range(-1f, 1f) * shakeAmount;

            transform.localPosition = new Vector3(originalPos.x + x, originalPos.y + y, originalPos.z);
            elapsed += Time.deltaTime;
            yield return null;
        }

        transform.localPosition = originalPos;
        // Sets the sprite to white, not back to the color it had before the hit.
        if (sprite != null) sprite.color = Color.white; // Rengi geri al
    }
}
