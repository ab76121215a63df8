// Stand-in for EasyTouch's on-screen joystick: the host sets the stick's axis, -1 to 1 on each.
using UnityEngine;

public class EasyJoystick : MonoBehaviour
{
    public Vector2 JoystickAxis;
}
