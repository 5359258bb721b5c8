// Stand-in for DitzeGames.MobileJoystick, the on-screen joystick and touch-drag field: their
// values come from touch input, which the host sets.
using UnityEngine;

namespace DitzeGames.MobileJoystick
{
    public class Joystick : MonoBehaviour
    {
        public Vector2 AxisNormalized;
    }

    public class TouchField : MonoBehaviour
    {
        public Vector2 TouchDist;
    }
}
