/*
 * Static level holder: actualLevel is shared by every instance and readable without one.
 */
using UnityEngine;
using Hacking;

namespace Hacking
{
    public class HackLevelConf : MonoBehaviour
    {
        public static int actualLevel;
        public static void SetActualLevel(int _actualLevel)
        {
                
        }
    }
}
