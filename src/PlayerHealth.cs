using UnityEngine;
using UnityEngine.UI; // Slider için bu kütüphane lazım

/// <summary>
/// maxHealth is used as the current health value, and the slider mirrors it after every change.
/// </summary>
public class PlayerHealth : MonoBehaviour
{
    public int maxHealth = 100; // Oyuncunun cani
    
    [Header("UI Bağlantısı")]
    public Slider healthSlider; // UI Slider'ı buraya sürüklenecek

    public void TakeDamage(int damage)
    {
        // A negative damage value heals. LevelEndChoice relies on this to refill health.
        maxHealth -= damage; 
        
        if (healthSlider != null)
        {
            healthSlider.value = maxHealth;
        }

        Debug.Log("Mevcut Can: " + maxHealth); // Test için

        if (maxHealth <= 0)
        {
            // Death stops the game by setting timeScale to 0.
            Time.timeScale = 0f; // Oyunu dondur
            Debug.Log("Öldün!");
        }
    }
}
