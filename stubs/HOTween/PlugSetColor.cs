// Stand-in for HOTween's plugins: PlugSetColor tweens a color, either a Color field or property of the
// target or, with Property(name), the named color of a Material (GetColor/SetColor).
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween.Plugins
{
    public class PlugSetColor
    {
        readonly Color endValue;
        string colorName;

        object target;
        string propertyName;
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

        // A copy of this plugin working on the given target's property, starting from its current value.
        internal PlugSetColor Bind(object target, string propertyName)
        {
            var bound = new PlugSetColor(endValue);
            bound.colorName = colorName;
            bound.target = target;
            bound.propertyName = propertyName;
            bound.startValue = bound.Get();
            return bound;
        }

        // Sets the property at the eased position t (0 start, 1 end).
        internal void Apply(float t)
        {
            Set(Color.Lerp(startValue, endValue, t));
        }

        Color Get()
        {
            var material = target as Material;
            if (material != null && colorName != null)
            {
                return material.GetColor(colorName);
            }
            PropertyInfo property = target.GetType().GetProperty(propertyName);
            if (property != null)
            {
                return (Color)property.GetValue(target);
            }
            return (Color)target.GetType().GetField(propertyName).GetValue(target);
        }

        void Set(Color value)
        {
            var material = target as Material;
            if (material != null && colorName != null)
            {
                material.SetColor(colorName, value);
                return;
            }
            PropertyInfo property = target.GetType().GetProperty(propertyName);
            if (property != null)
            {
                property.SetValue(target, value);
                return;
            }
            target.GetType().GetField(propertyName).SetValue(target, value);
        }
    }
}
