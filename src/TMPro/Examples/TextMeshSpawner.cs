/*
 * Holds a spawn type, an NPC count of ten and a Font reference.
 */
using UnityEngine;

namespace TMPro.Examples
{
    public class TextMeshSpawner : MonoBehaviour
    {
        public int SpawnType = 0;
        public int NumberOfNPC = 10;
        public Font TheFont;
    }
}
