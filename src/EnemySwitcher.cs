/*
 * Keeps two inspector-assigned enemy prefab references, typeA_Prefab and typeB_Prefab.
 */
using UnityEngine;

public class EnemySwitcher : MonoBehaviour
{
    [Header("Düşman Prefabları")]
    public GameObject typeA_Prefab;
    public GameObject typeB_Prefab;
}
