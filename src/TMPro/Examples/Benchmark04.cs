/*
 * Holds a spawn type, minimum and maximum point sizes of 12 and 48, and a step count of 12.
 */
using UnityEngine;

namespace TMPro.Examples
{
    public class Benchmark04 : MonoBehaviour
    {
        public int SpawnType = 0;
        public int MinPointSize = 12;
        public int MaxPointSize = 48;
        public int Steps = 12;
    }
}
