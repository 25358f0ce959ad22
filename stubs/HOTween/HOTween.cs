// Stand-in for HOTween (Holoville.HOTween), the tween library: tweens one property of a target each frame,
// Vector3 properties directly and Quaternion ones through Euler angles, eased, a relative end value added to
// the start value. OnComplete runs when a tween reaches its end going forward.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
    /// <summary>
    /// This stub has only two ease types; the real HOTween EaseType has many more.
    /// </summary>
    public enum EaseType
    {
        Linear,
        EaseInOutQuad
    }

    public static class HOTween
    {
        static readonly List<Tweener> tweens = new List<Tweener>();
        static Updater updater;

        public static void Init()
        {
            if (updater != null)
                return;
            var go = new GameObject("HOTween");
            UnityEngine.Object.DontDestroyOnLoad(go);
            updater = go.AddComponent<Updater>();
        }

        public static Tweener To(object target, float duration, TweenParms parms)
        {
            Init();
            var tweener = new Tweener(target, duration, parms);
            tweens.Add(tweener);
            return tweener;
        }

        class Updater : MonoBehaviour
        {
            void Update()
            {
                foreach (var tweener in tweens.ToArray())
                {
                    var target = tweener.target as UnityEngine.Object;
                    if (tweener.killed || (target is UnityEngine.Object && target == null))
                        tweens.Remove(tweener);
                    else
                        tweener.Update(Time.deltaTime);
                }
            }
        }
    }

    public class TweenParms
    {
        internal bool autoKill = true;
        internal string property;
        internal Vector3 endValue;
        internal bool relative;
        /// <summary>
        /// The default ease here is EaseInOutQuad, whereas real HOTween defaults to EaseOutQuad.
        /// </summary>
        internal EaseType ease = EaseType.EaseInOutQuad;
        internal Action onComplete;

        public TweenParms AutoKill(bool active)
        {
            autoKill = active;
            return this;
        }

        /// <summary>
        /// A Quaternion property takes its end value as Euler angles.
        /// </summary>
        public TweenParms Prop(string propertyName, object endVal, bool isRelative)
        {
            property = propertyName;
            // The end value is always cast to Vector3, so a Quaternion end value throws here; real
            // HOTween accepts one for a Quaternion property.
            endValue = (Vector3)endVal;
            relative = isRelative;
            return this;
        }

        public TweenParms Ease(EaseType easeType)
        {
            ease = easeType;
            return this;
        }

        public TweenParms OnComplete(Action function)
        {
            onComplete = function;
            return this;
        }
    }

    public class Tweener
    {
        internal readonly object target;
        internal bool killed;
        readonly float duration;
        readonly TweenParms parms;
        readonly PropertyInfo property;
        readonly object start;
        float elapsed;
        bool backwards;

        internal Tweener(object target, float duration, TweenParms parms)
        {
            this.target = target;
            this.duration = duration;
            this.parms = parms;
            property = target.GetType().GetProperty(parms.property);
            start = property.GetValue(target);
        }

        public bool isPaused { get; private set; }

        public void Pause()
        {
            isPaused = true;
        }

        public void Play()
        {
            isPaused = false;
        }

        public void PlayForward()
        {
            backwards = false;
            Play();
        }

        public void PlayBackwards()
        {
            backwards = true;
            Play();
        }

        public void Reverse(bool forcePlay = false)
        {
            backwards = !backwards;
            if (forcePlay)
                Play();
        }

        public void Kill()
        {
            killed = true;
        }

        internal void Update(float deltaTime)
        {
            var before = elapsed;
            if (isPaused || duration <= 0f)
                return;
            elapsed = Mathf.Clamp(elapsed + (backwards ? -deltaTime : deltaTime), 0f, duration);
            if (elapsed == before)
                return;
            var k = Eased(elapsed / duration);
            var end = parms.endValue;
            if (start is Vector3)
                property.SetValue(target, parms.relative ? (Vector3)start + end * k : Vector3.Lerp((Vector3)start, end, k));
            else
                property.SetValue(target, parms.relative ? (Quaternion)start * Quaternion.Euler(end * k) : Quaternion.Slerp((Quaternion)start, Quaternion.Euler(end), k));
            if (elapsed >= duration)
            {
                killed = parms.autoKill;
                if (parms.onComplete != null)
                    parms.onComplete();
            }
        }

        float Eased(float t)
        {
            if (parms.ease == EaseType.Linear)
                return t;
            return t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
        }
    }
}
