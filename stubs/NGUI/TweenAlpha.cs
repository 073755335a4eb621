// Stand-in for NGUI: TweenAlpha, which fades the widget or panel on its object from `from` to `to`
// over `duration` seconds in the frame loop once played.
using System;
using UnityEngine;

public class TweenAlpha : MonoBehaviour
{
    public float from = 1f;
    public float to = 0f;
    public float duration = 1f;

    float mFactor;
    bool mPlaying;
    Action mOnFinished;

    void SetAlpha(float alpha)
    {
        UIRect rect = GetComponent<UIRect>();
        if (rect != null)
        {
            rect.alpha = alpha;
        }
    }

    public void ResetToBeginning()
    {
        mFactor = 0f;
        SetAlpha(from);
    }

    public void Play()
    {
        mPlaying = true;
        enabled = true;
    }

    public void PlayForward()
    {
        Play();
    }

    // Replaces the callbacks run each time the tween reaches its end.
    public void SetOnFinished(Action onFinished)
    {
        mOnFinished = onFinished;
    }

    void Update()
    {
        if (!mPlaying)
        {
            return;
        }
        mFactor = duration > 0f ? Mathf.Clamp01(mFactor + Time.deltaTime / duration) : 1f;
        SetAlpha(Mathf.Lerp(from, to, mFactor));
        if (mFactor >= 1f)
        {
            mPlaying = false;
            enabled = false;
            if (mOnFinished != null)
            {
                mOnFinished();
            }
        }
    }
}
