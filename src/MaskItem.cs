/*
 * Carries an integer maskID whose inspector tooltip lists three values, 1 through 3.
 */
using UnityEngine;

public class MaskItem : MonoBehaviour
{
    [Header("Maske Ayarı")]
    [Tooltip("Ateş: 1, Stacklenen: 2, Örümcek: 3")]
    public int maskID;
}
