// Stand-in for EasyTouch Controls (ETC): ETCInput, the named axes of the on-screen controls. No touches
// happen; an axis reads its touch value times the sensitivity set for it.
using System.Collections.Generic;
using UnityEngine;

public static class ETCInput
{
    static readonly Dictionary<string, float> sensitivity = new Dictionary<string, float>();
    static readonly Dictionary<string, float> touch = new Dictionary<string, float>();

    static ETCInput()
    {
        StandIn.Resetting += () =>
        {
            sensitivity.Clear();
            touch.Clear();
        };
    }

    public static void SetAxisSensitivity(string axisName, float speed)
    {
        sensitivity[axisName] = speed;
    }

    public static float GetAxis(string axisName)
    {
        float value, speed;
        if (!touch.TryGetValue(axisName, out value))
        {
            return 0f;
        }
        return sensitivity.TryGetValue(axisName, out speed) ? value * speed : value;
    }

    // Stand-in only: a finger moving the control of that axis by value (0 when released).
    public static void StandInTouch(string axisName, float value)
    {
        touch[axisName] = value;
    }
}
