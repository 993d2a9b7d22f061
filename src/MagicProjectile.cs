/*
 * Moves a projectile along its local right axis each frame and removes it when its trigger meets
 * an enemy, which takes damage, or the ground, optionally leaving an impact effect behind.
 */
using UnityEngine;

public class MagicProjectile : MonoBehaviour
{
    public float speed = 20f;
    public int damage = 25;
    public GameObject impactEffect;

    // Fırlatma Fonksiyonu
    public void Launch(float direction)
    {
        // Yönü ayarla
        speed = speed * direction;
    }

    void Update()
    {
        // A negative speed from Launch, for example 20 times -1, moves it left at 20 units per
        // second.
        transform.Translate(Vector2.right * speed * Time.deltaTime);
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Enemy"))
        {
            EnemyHealth enemy = collision.GetComponent<EnemyHealth>();
            if (enemy != null)
            {
                enemy.TakeDamage(damage);
            }
            DestroyProjectile();
        }
        else if (collision.CompareTag("Ground"))
        {
            DestroyProjectile();
        }
    }

    void DestroyProjectile()
    {
        if (impactEffect != null)
        {
            Instantiate(impactEffect, transform.position, Quaternion.identity);
        }
        Destroy(gameObject);
    }
}
