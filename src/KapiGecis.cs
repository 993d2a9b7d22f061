/*
 * Holds a transform, hedefNokta, and two Cinemachine virtual cameras, aktifKamera and hedefKamera.
 */
using UnityEngine;
using TMPro;
using Cinemachine;

public class KapiGecis : MonoBehaviour
{
    public Transform hedefNokta;
    public CinemachineVirtualCamera aktifKamera;
    public CinemachineVirtualCamera hedefKamera;
}
