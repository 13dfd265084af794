// Stand-in for the asset-store packages: SWS splineMove and the CNJoystick control.
using UnityEngine;

namespace SWS
{
    // Moves along its path while enabled; the path itself is not simulated.
    public class splineMove : MonoBehaviour { }
}

public class CNJoystick : MonoBehaviour
{
    float horizontal, vertical;

    // What a finger on the joystick sets.
    public void Drag(float horizontal, float vertical)
    {
        this.horizontal = horizontal;
        this.vertical = vertical;
    }

    public float GetAxis(string axisName)
    {
        return axisName == "Horizontal" ? horizontal : axisName == "Vertical" ? vertical : 0;
    }
}
