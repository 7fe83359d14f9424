// Stand-in for Android.Animation and Android.Views.Animations: animations have no clock here; started ones run to their
// end at once (the final value is delivered, then the end event), except endlessly repeating ones, which deliver one frame.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;

namespace Android.Animation
{
    public interface ITimeInterpolator : Android.Runtime.IJavaObject { }
    public abstract class Animator : Java.Lang.Object
    {
        public virtual long StartDelay { get; set; }
        public virtual long Duration { get; set; } = 300;
        public virtual void SetInterpolator(ITimeInterpolator value) => Interpolator = value;
        public ITimeInterpolator Interpolator { get; set; }
        public bool IsRunning { get; protected set; }
        public bool IsStarted { get; protected set; }
        public event EventHandler AnimationStart;
        public event EventHandler AnimationEnd;
        public event EventHandler AnimationCancel;
        public void RemoveAllListeners() { AnimationStart = null; AnimationEnd = null; AnimationCancel = null; }
        public virtual void SetTarget(Java.Lang.Object target) { }
        bool running;
        /// <summary>
        /// Unlike Android, which runs an animator on a clock after StartDelay and over Duration,
        /// this stub ignores both and finishes before Start returns.
        /// </summary>
        public virtual void Start()
        {
            if (running) return; running = true; IsStarted = IsRunning = true;
            try { AnimationStart?.Invoke(this, EventArgs.Empty); if (RunFrames()) Finish(); }
            finally { running = false; }
        }
        /// <summary>Delivers the frames; returns false when the animation repeats forever (it stays running).</summary>
        protected virtual bool RunFrames() => true;
        void Finish() { IsStarted = IsRunning = false; AnimationEnd?.Invoke(this, EventArgs.Empty); }
        public virtual void Cancel() { if (!IsStarted) return; AnimationCancel?.Invoke(this, EventArgs.Empty); Finish(); }
        public virtual void End() { if (IsStarted) Finish(); }
    }
    public class PropertyValuesHolder : Java.Lang.Object
    {
        PropertyValuesHolder(string name, object[] values) { PropertyName = name; Values = values; }
        public string PropertyName { get; } internal object[] Values { get; }
        public static PropertyValuesHolder OfFloat(string propertyName, params float[] values) => new PropertyValuesHolder(propertyName, Array.ConvertAll(values, v => (object)v));
        public static PropertyValuesHolder OfInt(string propertyName, params int[] values) => new PropertyValuesHolder(propertyName, Array.ConvertAll(values, v => (object)v));
    }
    public class ValueAnimator : Animator
    {
        public const int Infinite = -1;
        public ValueAnimator() { }
        PropertyValuesHolder[] holders = new PropertyValuesHolder[0];
        public static ValueAnimator OfFloat(params float[] values) { var a = new ValueAnimator(); a.SetFloatValues(values); return a; }
        public static ValueAnimator OfInt(params int[] values) { var a = new ValueAnimator(); a.SetIntValues(values); return a; }
        public void SetFloatValues(params float[] values) => holders = new[] { PropertyValuesHolder.OfFloat("", values) };
        public void SetIntValues(params int[] values) => holders = new[] { PropertyValuesHolder.OfInt("", values) };
        public virtual void SetValues(params PropertyValuesHolder[] values) => holders = values;
        public PropertyValuesHolder[] GetValues() => holders;
        public ValueAnimator SetDuration(long duration) { Duration = duration; return this; }
        public int RepeatCount { get; set; }
        public float AnimatedFraction { get; private set; }
        public Java.Lang.Object AnimatedValue => GetAnimatedValue(holders.Length > 0 ? holders[0].PropertyName : "");
        public Java.Lang.Object GetAnimatedValue(string propertyName)
        {
            foreach (var h in holders) if (h.PropertyName == propertyName || propertyName == null)
                {
                    if (h.Values.Length == 0) return null;
                    float f = AnimatedFraction * (h.Values.Length - 1); int i = Math.Min((int)f, h.Values.Length - 2); if (i < 0) return Box(h.Values[0]);
                    float t = f - i;
                    return h.Values[0] is int ? (Java.Lang.Object)(int)Math.Round((int)h.Values[i] + t * ((int)h.Values[i + 1] - (int)h.Values[i])) : (Java.Lang.Object)((float)h.Values[i] + t * ((float)h.Values[i + 1] - (float)h.Values[i]));
                }
            return null;
        }
        static Java.Lang.Object Box(object v) => v is int i ? (Java.Lang.Object)i : (Java.Lang.Object)(float)v;
        public event EventHandler<AnimatorUpdateEventArgs> Update;
        protected void Frame(float fraction) { AnimatedFraction = fraction; OnFrame(); Update?.Invoke(this, new AnimatorUpdateEventArgs(this)); }
        protected virtual void OnFrame() { }
        /// <summary>
        /// Only the fractions 0 and 1 are delivered, and Interpolator is never applied; Android
        /// delivers a frame on each display refresh, with the fraction shaped by the interpolator.
        /// </summary>
        protected override bool RunFrames() { Frame(0f); Frame(1f); return RepeatCount != Infinite; }
        public override void End() { if (IsStarted) Frame(1f); base.End(); }
        public class AnimatorUpdateEventArgs : EventArgs { public AnimatorUpdateEventArgs(ValueAnimator animation) { Animation = animation; } public ValueAnimator Animation { get; } }
    }
    public sealed class ObjectAnimator : ValueAnimator
    {
        public Java.Lang.Object Target { get; private set; }
        public string PropertyName { get; private set; }
        public override void SetTarget(Java.Lang.Object target) => Target = target;
        public static ObjectAnimator OfFloat(Java.Lang.Object target, string propertyName, params float[] values) { var a = new ObjectAnimator { Target = target, PropertyName = propertyName }; a.SetValues(PropertyValuesHolder.OfFloat(propertyName, values)); return a; }
        public static ObjectAnimator OfPropertyValuesHolder(Java.Lang.Object target, params PropertyValuesHolder[] values) { var a = new ObjectAnimator { Target = target }; a.SetValues(values); return a; }
        public new ObjectAnimator SetDuration(long duration) { Duration = duration; return this; }
        /// <summary>Sets each named property (a .NET property or a Set... method) on the target.</summary>
        protected override void OnFrame()
        {
            if (Target == null) return;
            foreach (var h in GetValues())
            {
                var v = GetAnimatedValue(h.PropertyName); if (v == null || string.IsNullOrEmpty(h.PropertyName)) continue;
                var name = char.ToUpperInvariant(h.PropertyName[0]) + h.PropertyName.Substring(1);
                object value = v is Java.Lang.Integer i ? i.Value : v is Java.Lang.Float f ? f.Value : (object)v;
                var t = Target.GetType(); var p = t.GetProperty(name);
                try
                {
                    if (p != null && p.CanWrite) p.SetValue(Target, Convert.ChangeType(value, p.PropertyType));
                    else { var m = t.GetMethod("Set" + name, new[] { value.GetType() }) ?? t.GetMethod("Set" + name, new[] { typeof(float) }); m?.Invoke(Target, new[] { Convert.ChangeType(value, m.GetParameters()[0].ParameterType) }); }
                }
                catch (Exception) { }
            }
        }
    }
    public class AnimatorSet : Animator
    {
        readonly List<Animator> children = new List<Animator>();
        public IList<Animator> ChildAnimations => children;
        public Builder Play(Animator anim) { children.Add(anim); return new Builder(this); }
        /// <summary>
        /// Children start one after another at once; the stub ignores any timing or order set up
        /// through Builder.
        /// </summary>
        protected override bool RunFrames() { foreach (var c in children.ToArray()) c.Start(); return true; }
        public override void Cancel() { foreach (var c in children) c.Cancel(); base.Cancel(); }
        public class Builder : Java.Lang.Object
        {
            readonly AnimatorSet set; internal Builder(AnimatorSet set) { this.set = set; }
            /// <summary>
            /// The delay is ignored here, whereas Android's After(long) delays the played animation
            /// by that many milliseconds.
            /// </summary>
            public Builder After(long delay) => this;
        }
    }
    public static class AnimatorInflater
    {
        public static Func<Context, int, Animator> Factory { get; set; }
        /// <summary>Without a factory: an empty set, as the app's animator resources are &lt;set&gt; files.</summary>
        public static Animator LoadAnimator(Context context, int id) => Factory?.Invoke(context, id) ?? new AnimatorSet();
    }
}

namespace Android.Views.Animations
{
    public enum Dimension { RelativeToSelf = 1}
    public enum RepeatMode { Restart = 1}
    public interface IInterpolator : Android.Animation.ITimeInterpolator { }
    public class BaseInterpolator : Java.Lang.Object, IInterpolator { public virtual float GetInterpolation(float input) => input; }
    public class LinearInterpolator : BaseInterpolator { public LinearInterpolator() { } }
    public class AccelerateInterpolator : BaseInterpolator { public AccelerateInterpolator() { } public override float GetInterpolation(float t) => t * t; }
    public class DecelerateInterpolator : BaseInterpolator { public DecelerateInterpolator() { } public override float GetInterpolation(float t) => 1 - (1 - t) * (1 - t); }
    public class AccelerateDecelerateInterpolator : BaseInterpolator { public override float GetInterpolation(float t) => (float)(Math.Cos((t + 1) * Math.PI) / 2 + 0.5); }
    /// <summary>
    /// Inherits the linear curve, whereas Android's OvershootInterpolator passes the end value and
    /// then settles back.
    /// </summary>
    public class OvershootInterpolator : BaseInterpolator { public OvershootInterpolator() { } }

    public class Transformation : Java.Lang.Object { }
    public class Animation : Java.Lang.Object
    {
        public const int Infinite = -1;
        public Animation() { }
        public long Duration { get; set; }
        public long StartOffset { get; set; }
        public int RepeatCount { get; set; }
        public RepeatMode RepeatMode { get; set; } = RepeatMode.Restart;
        public IInterpolator Interpolator { get; set; }
        public int ResourceId { get; set; }
        public bool HasStarted { get; private set; }
        public bool HasEnded { get; private set; }
        public event EventHandler<AnimationStartEventArgs> AnimationStart;
        public event EventHandler<AnimationEndEventArgs> AnimationEnd;
        protected virtual void ApplyTransformation(float interpolatedTime, Transformation t) { }
        public virtual void Cancel() { if (HasStarted && !HasEnded) End(); }
        bool running;
        /// <summary>Runs the animation to its end at once (one frame when it repeats forever).</summary>
        internal virtual void Run()
        {
            if (running) return; running = true;
            try
            {
                HasStarted = true; HasEnded = false;
                AnimationStart?.Invoke(this, new AnimationStartEventArgs(this));
                // StartOffset, Duration and Interpolator are ignored, and the one call always
                // passes 1; Android calls ApplyTransformation repeatedly while the animated view
                // draws.
                ApplyTransformation(1f, new Transformation());
                if (RepeatCount != Infinite) End();
            }
            finally { running = false; }
        }
        void End() { HasEnded = true; AnimationEnd?.Invoke(this, new AnimationEndEventArgs(this)); }
        public class AnimationStartEventArgs : EventArgs { public AnimationStartEventArgs(Animation a) { Animation = a; } public Animation Animation { get; } }
        public class AnimationEndEventArgs : EventArgs { public AnimationEndEventArgs(Animation a) { Animation = a; } public Animation Animation { get; } }
    }
    public class AlphaAnimation : Animation { public AlphaAnimation(float fromAlpha, float toAlpha) { FromAlpha = fromAlpha; ToAlpha = toAlpha; } public float FromAlpha { get; } public float ToAlpha { get; } }
    public class ScaleAnimation : Animation
    {
        /// <summary>
        /// The arguments are dropped, whereas Android keeps them and uses them to scale the view.
        /// </summary>
        public ScaleAnimation(float fromX, float toX, float fromY, float toY, Dimension pivotXType, float pivotXValue, Dimension pivotYType, float pivotYValue) { }
    }
    public class TranslateAnimation : Animation
    {
        /// <summary>
        /// The arguments are dropped, whereas Android keeps them and uses them to move the view.
        /// </summary>
        public TranslateAnimation(Dimension fromXType, float fromXValue, Dimension toXType, float toXValue, Dimension fromYType, float fromYValue, Dimension toYType, float toYValue) { }
    }
    public class AnimationSet : Animation
    {
        /// <summary>
        /// The shareInterpolator flag is ignored.
        /// </summary>
        public AnimationSet(bool shareInterpolator) { }
        public IList<Animation> Animations { get; } = new List<Animation>();
        public void AddAnimation(Animation a) => Animations.Add(a);
        internal override void Run() { foreach (var a in Animations) a.Run(); base.Run(); }
    }
    public static class AnimationUtils
    {
        /// <summary>Builds the animation of an anim resource; the host may install a factory. Without one, a plain Animation with that id.</summary>
        public static Func<Context, int, Animation> Factory { get; set; }
        public static Animation LoadAnimation(Context context, int id) => Factory?.Invoke(context, id) ?? new Animation { ResourceId = id };
    }
}

namespace Android.Views.InputMethods
{
    public enum ImeAction { None = 1, Go = 2, Search = 3, Send = 4, Next = 5, ImeNull = 0 }
    [Flags] public enum HideSoftInputFlags { None = 0}
    [Flags] public enum ShowFlags { Forced = 2 }
    public class InputMethodManager : Java.Lang.Object
    {
        /// <summary>Whether the soft keyboard is showing.</summary>
        public bool IsSoftInputShown { get; private set; }
        /// <summary>
        /// The token and flags are ignored and true is always returned, whereas Android can return
        /// false, for instance when the token does not match the current input window.
        /// </summary>
        public bool HideSoftInputFromWindow(Android.OS.IBinder windowToken, HideSoftInputFlags flags) { IsSoftInputShown = false; return true; }
        public bool HideSoftInputFromWindow(Android.OS.IBinder windowToken, int flags) { IsSoftInputShown = false; return true; }
        /// <summary>
        /// Always returns true and marks the keyboard shown, whereas Android can refuse the request
        /// and return false.
        /// </summary>
        public bool ShowSoftInput(View view, ShowFlags flags) { IsSoftInputShown = true; return true; }
    }
}
