using UnityEngine;

/// <summary>
/// Projectile that flies straight, damages the player once, and dies on hit, on walls or ground, or
/// after lifeTime.
/// </summary>
public partial class LaughWave : MonoBehaviour
{
    public float speed = 15f;
    public int damage = 15; // Can azaltır
    public float lifeTime = 3f; // 3 saniye yaşa, yoksa patlat

    void Start()
    {
        // Removes itself after lifeTime seconds even if it hits nothing.
        Destroy(gameObject, lifeTime); // Ömür tamamlanınca otomatik yok et
    }

    /// <summary>
    /// Moves along local right, so the spawn rotation picks the direction.
    /// </summary>
    void Update()
    {
        // Sadece ileri doğru kayarak ilerle
        transform.Translate(Vector2.right * speed * Time.deltaTime);
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            PlayerHealth pHealth = collision.GetComponent<PlayerHealth>();
            
            if (pHealth != null)
            {
                pHealth.TakeDamage(damage);
            }
            
            // Destroyed on the first Player contact, so one wave deals damage only once.
            Destroy(gameObject); // Çarpan kendini patlatır (Yok et)
        }
        else if (collision.CompareTag("Ground") || collision.CompareTag("Wall"))
        {
            Destroy(gameObject); // Duvar tuttuysa da patlat
        }
    }
}
