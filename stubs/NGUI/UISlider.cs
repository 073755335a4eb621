// Stand-in for NGUI: UISlider, a bar whose value runs from 0 to 1. Dragging is not simulated.
using UnityEngine;

public class UISlider : MonoBehaviour
{
    float mValue = 1f;

    public float value
    {
        get { return mValue; }
        set { mValue = Mathf.Clamp01(value); }
    }
}
