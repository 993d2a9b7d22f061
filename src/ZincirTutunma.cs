/*
 * Holds tutunmaGecikmesi at 0.1, plus sallanmaGucu, firlatYatay and firlatDikey force values of
 * 35, 10 and 15.
 */
using UnityEngine;

public class ZincirTutunma : MonoBehaviour
{
    [Header("Zamanlama")]
    public float tutunmaGecikmesi = 0.1f;

    [Header("Güç Ayarları")]
    public float sallanmaGucu = 35f;
    public float firlatYatay = 10f;
    public float firlatDikey = 15f;
}
