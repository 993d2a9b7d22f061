/*
 * Spins a material's environment rotation: each frame it builds a rotation from RotationSpeeds
 * times elapsed time and writes it to _EnvMatrix, so at 32 degrees per second, 10 seconds gives
 * 320 degrees.
 */
using UnityEngine;
using System.Collections;

public class EnvMapAnimator : MonoBehaviour
{
    public Vector3 RotationSpeeds = new Vector3(0f, 0f, 32f); // Euler angles per second

    IEnumerator Start()
    {
        Material material;
        if (Application.isPlaying)
            material = GetComponent<Renderer>().material;
        else
            material = GetComponent<Renderer>().sharedMaterial;

        Matrix4x4 matrix = new Matrix4x4();
        while (true)
        {
            matrix.SetTRS(Vector3.zero, Quaternion.Euler(RotationSpeeds * Time.time), Vector3.one);
            material.SetMatrix("_EnvMatrix", matrix);

            yield return null;
        }
    }
}
