/*
 * References a hint text object and a door object, both assigned in the inspector.
 */
using UnityEngine;

public class SimpleInteraction : MonoBehaviour
{
    [Header("UI Ayarları")]
    public GameObject hintText;

    [Header("Kapı Ayarları")]
    public GameObject doorObject;
}
