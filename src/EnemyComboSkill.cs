using UnityEngine;

/// <summary>
/// Settings for a laugh wave meant to come from an enemy on every Nth attack.
/// </summary>
public class EnemyComboSkill : MonoBehaviour
{
    [Header("Gülücük Ayarları")]
    public GameObject laughWavePrefab;
    public Transform shootPoint; // Dalganın çıkacağı yer (Ağzının önü vb.)
    public int waveAtEveryXAttack; // 3 -> Yani 3. atakta gülücük yapsın

    public void OnEnemyAttack()
    {
        // Bu scriptin dinlendiği animation event veya düşman vuruş kodundan fırlayacak
    }
}
