using UnityEngine;
using System.Collections;

/// <summary>
/// Clicking shoots a web at ground within range. The spider then becomes a ceiling spider and
/// climbs to the hit point.
/// </summary>
public class SpiderWeb : MonoBehaviour
{
    [Header("Ağ Ayarları")]
    public float webRange = 10f;
    public float climbSpeed = 20f;
    public LayerMask groundLayer;

    [Header("Görsel Ayarlar (Zincir)")]
    public LineRenderer lineRenderer; // Çizgi çizecek kalem
    public Transform shootPoint; // Ağ nereden çıkacak? (Karnı)

    void Update()
    {
        // --- GÖRSEL: ÇİZGİYİ HER KARE GÜNCELLE ---
        if (lineRenderer != null)
        {
            // Çizgi 2 noktadan oluşur: Başlangıç (Karın) ve Bitiş
            lineRenderer.SetPosition(0, shootPoint.position);
            // Redrawn every frame so the web line follows both ends while this script is enabled.
            lineRenderer.SetPosition(1, transform.position);
        }

        // KONTROL FAREDE
        if (Input.GetMouseButtonDown(0))
        {
            // ScreenToWorldPoint returns a Vector3, and assigning it to a Vector2 drops z, so the
            // ray stays in the 2D plane.
            Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Only colliders on groundLayer within webRange can catch the web.
            RaycastHit2D hit = Physics2D.Raycast(transform.position, mousePos - (Vector2)transform.position, webRange, groundLayer);

            if (hit.collider != null)
            {
                // Tavana Yapışma İşlemi
                this.enabled = false; // Update'i durdurur
                
                // Disabling this script stops Update, but the climb coroutine below still runs
                // because coroutines keep going on a disabled behaviour.
                CeilingSpider tavanScripti = gameObject.AddComponent<CeilingSpider>();
                tavanScripti.groundLayer = this.groundLayer;
                // mask2Prefab degerini de aktar
                tavanScripti.mask2Prefab = GetComponent<CeilingSpider>().mask2Prefab;
                tavanScripti.ledgeCheck = GetComponent<CeilingSpider>().ledgeCheck;

                StartCoroutine(ClimbToPoint(hit.point));
            }
        }
    }

    IEnumerator ClimbToPoint(Vector2 targetPoint)
    {
        // Tavanın altında dur
        while(Mathf.Abs(transform.position.y - targetPoint.y) > 0.1f)
        {
            // MoveTowards never overshoots, and the loop ends once the vertical gap is 0.1 or
            // less.
            transform.position = Vector2.MoveTowards(transform.position, targetPoint, climbSpeed * Time.deltaTime);
            if (lineRenderer != null)
            {
                lineRenderer.SetPosition(0, shootPoint.position); // Ağ çekilirken çizgi düşmesin
                lineRenderer.SetPosition(1, targetPoint); // Ağın tutunduğu nokta
            }
            yield return null;
        }
    }

    // Tavandan düşünce çizgiyi yok et
    public void DetachFromCeiling()
    {
        // Destroy(this) removes only this component. The GameObject and its CeilingSpider stay.
        if(lineRenderer != null) lineRenderer.enabled = false;
        // Sadece bu scripti yok ediyoruz, obje kalsın
        Destroy(this); 
    }
}
