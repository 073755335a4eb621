// Stand-in for NGUI: UIToggle, a check box or radio button. Clicks are not simulated; code sets value.
using UnityEngine;

public class UIToggle : MonoBehaviour
{
    // Toggles that share a non-zero group act as radio buttons: turning one on turns the others off.
    public int group;
    public bool optionCanBeNone;

    bool mValue;

    public bool value
    {
        get { return mValue; }
        set
        {
            mValue = value;
            if (value && group != 0)
            {
                foreach (UIToggle other in FindObjectsOfType<UIToggle>())
                {
                    if (other != this && other.group == group)
                    {
                        other.mValue = false;
                    }
                }
            }
        }
    }
}
