/*
 * Holds a sample count of ten, a selected benchmark kind and a source Font.
 */
using UnityEngine;

namespace TMPro.Examples
{
    public class Benchmark03 : MonoBehaviour
    {
        /// <summary>
        /// Each entry is fixed explicitly from 0 to 4, so serialized selections keep their meaning
        /// even if the entries are reordered.
        /// </summary>
        public enum BenchmarkType
        {
            TMP_SDF_MOBILE = 0,
            TMP_SDF__MOBILE_SSD = 1,
            TMP_SDF = 2,
            TMP_BITMAP_MOBILE = 3,
            TEXTMESH_BITMAP = 4
        };

        public int NumberOfSamples = 10;
        public BenchmarkType Benchmark;
        public Font SourceFont;
    }
}
