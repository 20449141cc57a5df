// Stand-in for HOTween v1 (Holoville.HOTween): Tweener, one running tween. It reads the start values
// on its first update, then each frame sets every tweened field or property to the eased value
// between start and end, and at the end sets the end values and calls OnComplete.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
    public class Tweener
    {
        class TweenedMember
        {
            public MemberInfo member;
            public Type type;
            public object start;
            public object end;
        }

        readonly object target;
        readonly float duration;
        readonly EaseType easeType;
        readonly TweenDelegate.TweenCallback onComplete;
        readonly List<TweenedMember> members = new List<TweenedMember>();
        float elapsed;
        bool started;

        internal Tweener(object target, float duration, TweenParms parms)
        {
            this.target = target;
            this.duration = duration;
            easeType = parms.easeType;
            onComplete = parms.onComplete;
            foreach (KeyValuePair<string, object> prop in parms.props)
            {
                TweenedMember m = new TweenedMember();
                PropertyInfo property = target.GetType().GetProperty(prop.Key, BindingFlags.Public | BindingFlags.Instance);
                FieldInfo field = property == null ? target.GetType().GetField(prop.Key, BindingFlags.Public | BindingFlags.Instance) : null;
                m.member = (MemberInfo)property ?? field;
                m.type = property != null ? property.PropertyType : field != null ? field.FieldType : null;
                if (m.member == null || !CanTween(m.type))
                {
                    Debug.LogWarning("HOTween : " + prop.Key + " of " + target + " can not be tweened");
                    continue;
                }
                m.end = m.type.IsPrimitive ? Convert.ChangeType(prop.Value, m.type) : prop.Value;
                members.Add(m);
            }
        }

        bool isComplete;

        /// <summary>Advances by dt seconds; true once the tween has ended or its target is destroyed.</summary>
        internal bool Update(float dt)
        {
            if (isComplete) return true;
            if (target is UnityEngine.Object && (UnityEngine.Object)target == null) return true;
            if (!started)
            {
                started = true;
                foreach (TweenedMember m in members) m.start = GetValue(m);
            }
            elapsed += dt;
            float t = duration <= 0f ? 1f : Math.Min(elapsed / duration, 1f);
            float k = Ease(easeType, t);
            foreach (TweenedMember m in members) SetValue(m, t >= 1f ? m.end : Lerp(m.start, m.end, k));
            if (t < 1f) return false;
            isComplete = true;
            if (onComplete != null) onComplete();
            return true;
        }

        /// <summary>
        /// The easeType argument is ignored, so every tween here follows the same quadratic
        /// ease-out curve; HOTween computes the curve of whichever ease type it is given.
        /// </summary>
        internal static float Ease(EaseType easeType, float t)
        {
            return -t * (t - 2f); // EaseOutQuad, the only ease type the scripts use
        }

        /// <summary>
        /// Only float, Vector3 and Color members can move in this stub, and the constructor logs
        /// and skips any other member; HOTween also tweens types such as int, Vector2, Quaternion
        /// and Rect.
        /// </summary>
        static bool CanTween(Type type)
        {
            return type == typeof(float) || type == typeof(Vector3) || type == typeof(Color);
        }

        static object Lerp(object a, object b, float k)
        {
            if (a is float) return (float)a + ((float)b - (float)a) * k;
            if (a is Vector3) return (Vector3)a + ((Vector3)b - (Vector3)a) * k;
            return (Color)a + ((Color)b - (Color)a) * k;
        }

        object GetValue(TweenedMember m)
        {
            PropertyInfo property = m.member as PropertyInfo;
            return property != null ? property.GetValue(target, null) : ((FieldInfo)m.member).GetValue(target);
        }

        void SetValue(TweenedMember m, object value)
        {
            PropertyInfo property = m.member as PropertyInfo;
            if (property != null) property.SetValue(target, value, null);
            else ((FieldInfo)m.member).SetValue(target, value);
        }
    }
}
