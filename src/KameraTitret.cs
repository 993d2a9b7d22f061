using UnityEngine;
using System.Collections;

/// <summary>
/// Kamerayi kisa bir sure rastgele sarsar, sonra eski yerine koyar. Trampoline cagirir.
/// </summary>
public class KameraTitret : MonoBehaviour
{
    [Header("Titreme Ayarları")]
    public float titremeSuresi = 0.2f; // Ne kadar sürsün?
    public float titremeGucu = 0.1f; // Ne kadar sarsılsın?

    public void Titret()
    {
        StartCoroutine(TitremeRutini());
    }

    IEnumerator TitremeRutini()
    {
        Vector3 eskiPozisyon = transform.localPosition;
        float gecenSure = 0f;

        // Her karede küçük rastgele bir kayma
        while (gecenSure < titremeSuresi)
        {
            float x = Random.Range(-1f, 1f) * titremeGucu;
            float y = Random.Range(-1f, 1f) * titremeGucu;

            transform.localPosition = new Vector3(eskiPozisyon.x + x, eskiPozisyon.y + y, eskiPozisyon.z);
            gecenSure += Time.deltaTime;
            yield return null;
        }

        // Kamerayi eski yerine koy
        transform.localPosition = eskiPozisyon;
    }
}
