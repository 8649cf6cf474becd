/*
 * Holds the current level as a static value shared across scenes, starting at 1.
 */
using UnityEngine;

namespace Hacking
{
public class HackLevelConf : MonoBehaviour

{
    public static int actualLevel = 1;

    public static void SetActualLevel(int _actualLevel)
    {
        actualLevel = _actualLevel;
    }
}
}
