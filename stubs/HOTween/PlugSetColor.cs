// Stand-in for HOTween's plugins: PlugSetColor tweens the named color (Property(name)) of a Material
// (GetColor/SetColor).
using UnityEngine;

namespace Holoville.HOTween.Plugins
{
    public class PlugSetColor
    {
        readonly Color endValue;
        string colorName;

        Material target;
        Color startValue;

        public PlugSetColor(Color endValue)
        {
            this.endValue = endValue;
        }

        public PlugSetColor Property(string colorName)
        {
            this.colorName = colorName;
            return this;
        }

        // A copy of this plugin working on the given material, starting from its current color.
        internal PlugSetColor Bind(object target)
        {
            var bound = new PlugSetColor(endValue);
            bound.colorName = colorName;
            bound.target = (Material)target;
            bound.startValue = bound.target.GetColor(colorName);
            return bound;
        }

        // Sets the color at the eased position t (0 start, 1 end).
        internal void Apply(float t)
        {
            target.SetColor(colorName, Color.Lerp(startValue, endValue, t));
        }
    }
}
