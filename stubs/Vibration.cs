// Stand-in for the phone's vibrator (the Vibration plug-in): it logs instead of vibrating.
using UnityEngine;

public static class Vibration
{
    public static void Vibrate(long milliseconds)
    {
        Debug.Log("vibrate " + milliseconds + " ms");
    }
}
