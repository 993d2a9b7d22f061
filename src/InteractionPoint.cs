using UnityEngine;

public class InteractionPoint : MonoBehaviour
{
    public GameObject pressEText; // Yaklasinca acilan uyari mesajı
    public LevelEndChoice choiceCode; // LevelEndChoice scriptine referans

    // Secim yapilinca etkilesim noktasini kapatir
    public void DisablePoint()
    {
        // Deactivating the whole object hides the point and stops all of its components.
        this.gameObject.SetActive(false); 
    }
}
