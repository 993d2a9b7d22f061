/*
 * Configures a spawn type, an NPC count of ten and a static-scale flag.
 */
using UnityEngine;

namespace TMPro.Examples
{
    public class Benchmark02 : MonoBehaviour
    {
        public int SpawnType = 0;
        public int NumberOfNPC = 10;
        public bool IsTextObjectScaleStatic;
    }
}
