using UnityEngine;
using System.Collections;

/// <summary>
/// Turns a fire object on and off in a fixed loop.
/// </summary>
public class FireTrap : MonoBehaviour
{
    public GameObject fireObject; // Magma_01_Chain
    public float offDuration = 2f; // 2 saniye kapali kal
    public float onDuration = 3f; // 3 saniye acik kal (Daha uzun sure)

    void Start()
    {
        // The cycle starts lit: on for onDuration, then off for offDuration. The defaults repeat
        // every 5 s.
        StartCoroutine(FireLoop());
    }

    IEnumerator FireLoop()
    {
        while(true)
        {
            // Yak
            if(fireObject != null) fireObject.SetActive(true);
            
            // Acik kal
            yield return new WaitForSeconds(onDuration);
            
            // Sondur
            if(fireObject != null) fireObject.SetActive(false);
            
            // Bekle
            yield return new WaitForSeconds(offDuration);
        }
    }
}
