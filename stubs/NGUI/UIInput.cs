// Stand-in for NGUI: UIInput, a text field. Typing is not simulated; code sets value.
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public string value = "";
}
