// Stand-in for the Vuforia AR SDK's runtime utilities: the device's sleep mode.
using UnityEngine;

namespace Vuforia
{
    public static class QCARRuntimeUtilities
    {
        // Tracking keeps the screen awake; this lets it sleep again.
        public static bool sleepAllowed { get; internal set; } = true;

        public static void ResetSleepMode()
        {
            sleepAllowed = true;
            Debug.Log("[sleep] the screen may sleep again");
        }
    }
}
