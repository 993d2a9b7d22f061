using UnityEngine;

/// <summary>
/// Moves the player to the current checkpoint. Reached through the static instance.
/// </summary>
public class RespawnManager : MonoBehaviour
{
    public static RespawnManager instance; // Her yerden erişmek için
    public Transform currentSpawnPoint; // Nerede doğacağımızı tutan yer
    public GameObject player; // Oynayan karakter

    void Awake()
    {
        // The last instance to run Awake becomes the shared one.
        instance = this;
    }

    // Oyuncu ölünce bunu çağıracağız
    public void Respawn()
    {
        // With no checkpoint set, the player goes to the world origin.
        if (currentSpawnPoint != null)
        {
            // Burası son geçilen kontrol noktasıdır.
            player.transform.position = currentSpawnPoint.position;
        }
        else
        {
            // Eğer hiçbir yere dokunmadıysa oyunun en başına atsın
            player.transform.position = Vector3.zero;
        }
    }
}
