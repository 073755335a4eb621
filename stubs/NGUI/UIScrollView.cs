// Stand-in for NGUI: UIScrollView, a dragged list. Dragging is not simulated; ResetPosition scrolls back to the start.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    Vector3 mStartPosition;

    void Awake()
    {
        mStartPosition = transform.localPosition;
    }

    public void ResetPosition()
    {
        transform.localPosition = mStartPosition;
    }
}
