// Stand-in for HOTween (Holoville's tween engine): HOTween.To runs each tween in the frame loop, moving the
// target's color from its value at the start to the end value over the duration.
using System.Collections.Generic;
using UnityEngine;

namespace Holoville.HOTween
{
    public enum EaseType
    {
        Linear,
        EaseInBounce,
    }

    public class TweenParms
    {
        internal readonly List<Plugins.PlugSetColor> props = new List<Plugins.PlugSetColor>();
        /// <summary>
        /// Without an Ease call, tweens here use Linear easing, unlike HOTween, whose default
        /// (HOTween.defEaseType) is EaseOutExpo.
        /// </summary>
        internal EaseType ease = EaseType.Linear;

        // The plugin names the material color it tweens; propertyName is not needed for it.
        public TweenParms Prop(string propertyName, Plugins.PlugSetColor plugin)
        {
            props.Add(plugin);
            return this;
        }

        public TweenParms Ease(EaseType easeType)
        {
            ease = easeType;
            return this;
        }
    }

    public class Tweener
    {
        readonly float duration;
        readonly EaseType ease;
        readonly List<Plugins.PlugSetColor> plugins = new List<Plugins.PlugSetColor>();
        float elapsed;

        internal Tweener(object target, float duration, TweenParms parms)
        {
            this.duration = duration;
            ease = parms.ease;
            foreach (Plugins.PlugSetColor prop in parms.props)
            {
                plugins.Add(prop.Bind(target));
            }
        }

        // Moves on by deltaTime; true once the end value is reached.
        internal bool Advance(float deltaTime)
        {
            elapsed += deltaTime;
            float t = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
            float eased = Easing(t);
            foreach (Plugins.PlugSetColor plugin in plugins)
            {
                plugin.Apply(eased);
            }
            return t >= 1f;
        }

        float Easing(float t)
        {
            switch (ease)
            {
                case EaseType.EaseInBounce:
                    return 1f - BounceOut(1f - t);
                default:
                    return t;
            }
        }

        static float BounceOut(float t)
        {
            if (t < 1f / 2.75f)
            {
                return 7.5625f * t * t;
            }
            if (t < 2f / 2.75f)
            {
                t -= 1.5f / 2.75f;
                return 7.5625f * t * t + 0.75f;
            }
            if (t < 2.5f / 2.75f)
            {
                t -= 2.25f / 2.75f;
                return 7.5625f * t * t + 0.9375f;
            }
            t -= 2.625f / 2.75f;
            return 7.5625f * t * t + 0.984375f;
        }
    }

    public static class HOTween
    {
        static readonly List<Tweener> running = new List<Tweener>();

        static HOTween()
        {
            StandIn.FrameStart += Update;
            StandIn.Resetting += running.Clear;
        }

        public static Tweener To(object target, float duration, TweenParms parms)
        {
            var tweener = new Tweener(target, duration, parms);
            running.Add(tweener);
            return tweener;
        }

        static void Update()
        {
            foreach (Tweener tweener in running.ToArray())
            {
                if (tweener.Advance(Time.deltaTime))
                {
                    running.Remove(tweener);
                }
            }
        }
    }
}
