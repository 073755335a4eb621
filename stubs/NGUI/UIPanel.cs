// Stand-in for NGUI: UIPanel, the container that fades its widgets. Nothing is drawn.
using UnityEngine;

public class UIPanel : UIRect
{
    float mAlpha = 1f;

    public override float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Mathf.Clamp01(value); }
    }

    // The size of the game window in UI pixels; without a UIRoot scaling it is the screen size.
    public Vector2 GetWindowSize()
    {
        return new Vector2(Screen.width, Screen.height);
    }
}
