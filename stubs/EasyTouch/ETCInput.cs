// Stand-in for EasyTouch Controls (ETC): ETCInput, the named axes of the on-screen controls, each with the
// sensitivity set for it. No touches happen.
using System.Collections.Generic;
using UnityEngine;

public static class ETCInput
{
    static readonly Dictionary<string, float> sensitivity = new Dictionary<string, float>();

    static ETCInput()
    {
        StandIn.Resetting += sensitivity.Clear;
    }

    public static void SetAxisSensitivity(string axisName, float speed)
    {
        sensitivity[axisName] = speed;
    }
}
