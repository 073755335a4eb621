// Stand-in for EasyTouch Controls (ETC): the on-screen d-pad and button, placed at an offset from their
// screen anchor. Nothing is drawn or touched.
using UnityEngine;

public class ETCDPad : MonoBehaviour
{
    public Vector2 anchorOffet;
}

public class ETCButton : MonoBehaviour
{
    public Vector2 anchorOffet;
}
