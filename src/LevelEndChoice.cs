/*
 * Runs an end-of-level choice panel. ShowPanel pauses time, opens the panel and refills the
 * player's health. Either selection closes the panel and restores time: one grants mask ID 1 and
 * the other loads Scene3.
 */
using UnityEngine;
using TMPro; 

public class LevelEndChoice : MonoBehaviour
{
    [Header("UI Elemanlari")]
    public GameObject choicePanel;
    public GameObject pressEText;

    [Header("Script Baglantilari")]
    public PlayerMagic playerMagicScript;
    public InteractionPoint interactionPointScript;

    public void SetInRange(bool isInRange)
    {
        if(pressEText != null) pressEText.SetActive(isInRange);
    }

    public void SelectMagicMask()
    {
        Debug.Log("Sihirli Maske Secildi");
        playerMagicScript.AddMaskToInventory(1);
        choicePanel.SetActive(false);
        // Undoes the zero time scale set in ShowPanel.
        Time.timeScale = 1f;
        if(interactionPointScript != null) interactionPointScript.DisablePoint();
    }

    public void SelectAttackBoost()
    {
        Debug.Log("Saldirinin Gucu Secildi");
        choicePanel.SetActive(false);
        Time.timeScale = 1f;
        
        // Scene3'e gidiyoruz
        UnityEngine.SceneManagement.SceneManager.LoadScene("Scene3"); 
    }

    public void ShowPanel()
    {
        choicePanel.SetActive(true);
        Time.timeScale = 0f; 

        // --- CANI TAM YAPMA ---

        // Player (Iyi Reis) Canini Fullemeye Calis
        if (playerMagicScript != null)
        {
            // Player'daki PlayerHealth scriptine erisiyoruz
            PlayerHealth playerScript = playerMagicScript.GetComponent<PlayerHealth>();
            if (playerScript != null)
            {
                // TakeDamage subtracts its argument, so passing health minus 100 sets health to
                // exactly 100: at 40 health the damage is -60, and 40 - (-60) = 100.
                playerScript.TakeDamage(playerScript.maxHealth - 100); // Negatif hasar = Can arttirir (tam can 100)
            }
        }
    }
}
