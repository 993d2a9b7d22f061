using UnityEngine;
using UnityEngine.SceneManagement; // Sahneler arası geçiş için bu şart

public class MainMenuControl : MonoBehaviour
{
    /// <summary>
    /// Loads the scene after this one in build order, so the order of scenes in the build settings
    /// decides where Play goes.
    /// </summary>
    public void PlayGame()
    {
        // Oyuna yükle butonu basınca sonraki sahneyi açar
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    public void QuitGame()
    {
        Debug.Log("Cikiyorum kanka!"); // Scene içinde test için
        Application.Quit(); // Build alındıktan sonra oyunu gerçekten kapatır
    }
}
