// Stand-in for Android.Animation (property animators) and Android.Views.Animations (view animations).
// Nothing is timed: Start() runs an animation to its end at once (delays and durations are kept but not waited for),
// sets the animated property to its final value and raises the start/update/end events. A view animation that
// repeats forever starts but never ends.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Android.Content;
using AndroidStandIn;

namespace Android.Animation
{
    public interface ITimeInterpolator { float GetInterpolation(float input); }
    public interface ITypeEvaluator { Java.Lang.Object Evaluate(float fraction, Java.Lang.Object startValue, Java.Lang.Object endValue); }

    public abstract class Animator : Java.Lang.Object
    {
        public event EventHandler AnimationStart;
        public event EventHandler AnimationEnd;
        public virtual long StartDelay { get; set; }
        public virtual void Start()
        {
            AnimationStart?.Invoke(this, EventArgs.Empty);
            RunToEnd();
            AnimationEnd?.Invoke(this, EventArgs.Empty);
        }
        /// <summary>Nothing runs after Start returns, so there is nothing to cancel.</summary>
        public virtual void Cancel() { }
        protected abstract void RunToEnd();
    }

    public class ValueAnimator : Animator
    {
        public class AnimatorUpdateEventArgs : EventArgs
        {
            public AnimatorUpdateEventArgs(ValueAnimator animation) { Animation = animation; }
            public ValueAnimator Animation { get; }
        }
        public interface IAnimatorUpdateListener { void OnAnimationUpdate(ValueAnimator animation); }

        protected Java.Lang.Object[] values;
        protected ITypeEvaluator evaluator;
        public event EventHandler<AnimatorUpdateEventArgs> Update;
        public long Duration { get; private set; } = 300;
        /// <summary>
        /// Stored but never applied, because only the end value is computed.
        /// </summary>
        public ITimeInterpolator Interpolator { get; private set; }
        public virtual Java.Lang.Object AnimatedValue { get; private set; }

        public static ValueAnimator OfFloat(params float[] values) => new ValueAnimator { values = values.Select(v => (Java.Lang.Object)v).ToArray() };
        public virtual void SetFloatValues(params float[] values) { this.values = values.Select(v => (Java.Lang.Object)v).ToArray(); }
        public virtual ValueAnimator SetDuration(long duration) { Duration = duration; return this; }
        public virtual void SetInterpolator(ITimeInterpolator value) { Interpolator = value; }

        protected override void RunToEnd()
        {
            var end = values[values.Length - 1];
            // Update fires once, with the final value, unlike Android, which fires it on every
            // frame with intermediate values.
            AnimatedValue = evaluator != null ? evaluator.Evaluate(1f, values[0], end) : end;
            SetTarget(AnimatedValue);
            Update?.Invoke(this, new AnimatorUpdateEventArgs(this));
        }
        internal virtual void SetTarget(Java.Lang.Object value) { }
    }

    public sealed class ObjectAnimator : ValueAnimator
    {
        Java.Lang.Object target;
        string propertyName;

        public static ObjectAnimator OfFloat(Java.Lang.Object target, string propertyName, params float[] values) =>
            new ObjectAnimator { target = target, propertyName = propertyName, values = values.Select(v => (Java.Lang.Object)v).ToArray() };
        public static ObjectAnimator OfObject(Java.Lang.Object target, string propertyName, ITypeEvaluator evaluator, params Java.Lang.Object[] values) =>
            new ObjectAnimator { target = target, propertyName = propertyName, evaluator = evaluator, values = values };

        /// <summary>"alpha" -> target.Alpha, "translationY" -> target.TranslationY, "bounds" -> target.Bounds ...</summary>
        internal override void SetTarget(Java.Lang.Object value)
        {
            var p = target.GetType().GetProperty(char.ToUpperInvariant(propertyName[0]) + propertyName.Substring(1));
            object v = Java.Lang.Boxed.Unbox(value);
            p.SetValue(target, p.PropertyType.IsInstanceOfType(v) ? v : Convert.ChangeType(v, p.PropertyType));
        }
    }

    public sealed class AnimatorSet : Animator
    {
        public class Builder : Java.Lang.Object
        {
            readonly AnimatorSet set;
            internal Builder(AnimatorSet set) { this.set = set; }
            public Builder With(Animator anim) { set.children.Add(anim); return this; }
        }
        readonly List<Animator> children = new List<Animator>();
        public Builder Play(Animator anim) { children.Add(anim); return new Builder(this); }
        protected override void RunToEnd() { foreach (var a in children) a.Start(); }
    }
}

namespace Android.Views.Animations
{
    public interface IInterpolator : Android.Animation.ITimeInterpolator { }
    public class AccelerateInterpolator : Java.Lang.Object, IInterpolator { public float GetInterpolation(float input) => input * input; }
    public class DecelerateInterpolator : Java.Lang.Object, IInterpolator { public float GetInterpolation(float input) => 1 - (1 - input) * (1 - input); }
    public class LinearInterpolator : Java.Lang.Object, IInterpolator { public float GetInterpolation(float input) => input; }

    public enum Dimension { Absolute = 0, RelativeToSelf = 1, RelativeToParent = 2 }
    public enum RepeatMode { Restart = 1, Reverse = 2 }

    public abstract class Animation : Java.Lang.Object
    {
        public class AnimationEndEventArgs : EventArgs { }
        public const int Infinite = -1;

        public event EventHandler<AnimationEndEventArgs> AnimationEnd;
        public virtual long Duration { get; set; }
        public virtual bool FillAfter { get; set; }
        public virtual bool FillBefore { get; set; } = true;
        public virtual bool FillEnabled { get; set; }
        public virtual IInterpolator Interpolator { get; set; }
        public virtual int RepeatCount { get; set; }
        public virtual RepeatMode RepeatMode { get; set; } = RepeatMode.Restart;
        public virtual long StartOffset { get; set; }

        /// <summary>Runs to its end at once (View.StartAnimation calls this too); one repeating forever never ends.</summary>
        public virtual void Start()
        {
            if (RepeatCount == Infinite) return;
            AnimationEnd?.Invoke(this, new AnimationEndEventArgs());
        }
        public virtual void Cancel() { }
    }

    public class AlphaAnimation : Animation
    {
        public AlphaAnimation(float fromAlpha, float toAlpha) { FromAlpha = fromAlpha; ToAlpha = toAlpha; }
        public float FromAlpha { get; }
        public float ToAlpha { get; }
    }

    public class TranslateAnimation : Animation
    {
        /// <summary>
        /// The Dimension types are ignored and the values are kept as given, whereas Android reads
        /// relative values as fractions of the view's or parent's size.
        /// </summary>
        public TranslateAnimation(Dimension fromXType, float fromXValue, Dimension toXType, float toXValue, Dimension fromYType, float fromYValue, Dimension toYType, float toYValue)
        {
            FromX = fromXValue; ToX = toXValue; FromY = fromYValue; ToY = toYValue;
        }
        public float FromX { get; }
        public float ToX { get; }
        public float FromY { get; }
        public float ToY { get; }
    }

    public class ScaleAnimation : Animation
    {
        /// <summary>
        /// The scale values are dropped and nothing is kept, unlike Android's ScaleAnimation.
        /// </summary>
        public ScaleAnimation(float fromX, float toX, float fromY, float toY) { }
    }

    public class AnimationSet : Animation
    {
        /// <summary>
        /// shareInterpolator is ignored.
        /// </summary>
        public AnimationSet(bool shareInterpolator) { }
        public IList<Animation> Animations { get; } = new List<Animation>();
        public void AddAnimation(Animation a) { Animations.Add(a); }
        public override void Start()
        {
            foreach (var a in Animations) a.Start();
            base.Start();
        }
    }

    public class AnimationUtils : Java.Lang.Object
    {
        const string ns = "http://schemas.android.com/apk/res/android";

        /// <summary>Reads Resources/anim/name.xml: alpha, translate, scale, or a set of them.</summary>
        public static Animation LoadAnimation(Context context, int id)
        {
            var name = Phone.GetName("anim", id);
            var file = name == null ? null : Path.Combine(Phone.AppDir, "Resources", "anim", name + ".xml");
            if (file == null || !File.Exists(file)) throw new Android.Content.Res.Resources.NotFoundException("animation resource " + id);
            var doc = new XmlDocument();
            doc.Load(file);
            return Create(doc.DocumentElement);
        }

        static Animation Create(XmlElement e)
        {
            Animation a;
            switch (e.LocalName)
            {
                case "alpha": a = new AlphaAnimation(F(e, "fromAlpha"), F(e, "toAlpha")); break;
                case "translate":
                    // Every delta is taken as absolute: F trims the unit, so "50%p" becomes 50
                    // pixels, while Android reads it as half the parent's size.
                    a = new TranslateAnimation(Dimension.Absolute, F(e, "fromXDelta"), Dimension.Absolute, F(e, "toXDelta"),
                        Dimension.Absolute, F(e, "fromYDelta"), Dimension.Absolute, F(e, "toYDelta"));
                    break;
                case "scale": a = new ScaleAnimation(F(e, "fromXScale"), F(e, "toXScale"), F(e, "fromYScale"), F(e, "toYScale")); break;
                // Any element other than alpha, translate and scale, such as rotate, becomes a set
                // of its children, whereas Android builds a rotation or throws for unknown names.
                default:
                    var set = new AnimationSet(true);
                    foreach (var child in e.ChildNodes.OfType<XmlElement>()) set.AddAnimation(Create(child));
                    a = set;
                    break;
            }
            a.Duration = (long)F(e, "duration");
            a.StartOffset = (long)F(e, "startOffset");
            // The interpolator, repeatMode and fillBefore attributes are not read, although
            // Android applies them.
            a.RepeatCount = e.GetAttribute("repeatCount", ns) == "infinite" ? Animation.Infinite : (int)F(e, "repeatCount");
            a.FillAfter = e.GetAttribute("fillAfter", ns) == "true";
            return a;
        }

        static float F(XmlElement e, string attr)
        {
            var v = e.GetAttribute(attr, ns).TrimEnd('p', '%');
            // An attribute that is missing or unparseable gives 0, so an absent duration becomes
            // 0.
            return float.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var f) ? f : 0f;
        }
    }
}
