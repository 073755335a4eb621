// Stand-in for NGUI: UIButton. Clicks are not simulated; isEnabled says whether it may be clicked.
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public bool isEnabled = true;
}
