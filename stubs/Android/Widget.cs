// Stand-in for Android.Widget, part 1: text views, buttons, check boxes, images, layouts, scroll views, pickers and
// Toast. Views hold their state (text, hint, checked, value, drawable...) and raise their events when it changes;
// nothing is drawn. Lists, spinners and adapters are in Widget.Lists.cs.
using System;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using AndroidStandIn;

namespace Android.Widget
{
    public partial class TextView : View
    {
        public enum BufferType { Normal = 0, Spannable = 1, Editable = 2 }

        Java.Lang.ICharSequence text = new Java.Lang.String("");
        IMovementMethod movementMethod;

        protected TextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public TextView(Context context) : base(context) { }
        public TextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            if (attrs is XmlAttributes a)
            {
                if (a.Get("android:text") is string t) text = new Java.Lang.String(Phone.ResolveString(context, t));
                Hint = Phone.ResolveString(context, a.Get("android:hint"));
            }
        }
        public TextView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }

        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;

        public string Text { get => text.ToString(); set => SetText(value, BufferType.Normal); }
        public Java.Lang.ICharSequence TextFormatted { get => text; set => SetText(value, BufferType.Normal); }
        public string Hint { get; set; }
        public virtual Typeface Typeface { get; set; }
        public int CurrentTextColor { get; private set; }
        public bool LinksClickable { get; set; } = true;
        public ITransformationMethod TransformationMethod { get; set; }
        public virtual int TotalPaddingLeft => PaddingLeft;
        public virtual int TotalPaddingTop => PaddingTop;
        public Layout Layout => new GridLayout(Text);

        /// <summary>Link handling needs spannable text, so setting a movement method makes the text spannable, as on Android.</summary>
        public IMovementMethod MovementMethod
        {
            get => movementMethod;
            set { movementMethod = value; if (value != null && !(text is ISpannable)) text = new SpannableString(text); }
        }

        public void SetText(string text, BufferType type) { SetText(new Java.Lang.String(text ?? ""), type); }
        /// <summary>Sets the text and raises AfterTextChanged.</summary>
        public void SetText(Java.Lang.ICharSequence text, BufferType type)
        {
            this.text = text ?? new Java.Lang.String("");
            if (movementMethod != null && !(this.text is ISpannable)) this.text = new SpannableString(this.text);
            AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs());
        }

        /// <summary>
        /// The style argument is ignored and the typeface is stored as given, while Android derives
        /// a bold or italic face from it.
        /// </summary>
        public virtual void SetTypeface(Typeface tf, TypefaceStyle style) { Typeface = tf; }
        public virtual void SetTextColor(Color color) { CurrentTextColor = color; }

        /// <summary>Touches go to the movement method (link clicks), as on Android.</summary>
        public override bool OnTouchEvent(MotionEvent e)
        {
            if (movementMethod != null && text is ISpannable s && movementMethod.OnTouchEvent(this, s, e)) return true;
            return base.OnTouchEvent(e);
        }

        /// <summary>Stand-in, for the Device: a finger pressing and lifting on character <paramref name="offset"/>
        /// of the text (e.g. the start of a link).</summary>
        public bool TouchText(int offset)
        {
            var before = Text.Substring(0, System.Math.Min(offset, Text.Length));
            int line = before.Count(c => c == '\n');
            float x = before.Length - before.LastIndexOf('\n') - 1 + TotalPaddingLeft - ScrollX, y = line + TotalPaddingTop - ScrollY;
            bool down = DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, x, y, 0));
            bool up = DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Up, x, y, 0));
            return down || up;
        }
    }

    public partial class EditText : TextView
    {
        public EditText(Context context) : base(context) { }
        public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public partial class Button : TextView
    {
        public Button(Context context) : base(context) { }
        public Button(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public abstract partial class CompoundButton : Button
    {
        bool isChecked;
        protected CompoundButton(Context context) : base(context) { }
        protected CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            isChecked = (attrs as XmlAttributes)?.Get("android:checked") == "true";
        }

        public virtual bool Checked
        {
            get => isChecked;
            // No change event is raised here, while Android's setChecked notifies the check-change
            // listener (CheckedChange in Xamarin.Android) when the state changes.
            set { isChecked = value; }
        }
        public virtual void Toggle() { Checked = !Checked; }
        /// <summary>A tap toggles the button, then runs its click handlers, as on Android.</summary>
        public override bool PerformClick()
        {
            Toggle();
            return base.PerformClick();
        }
    }

    public partial class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context) { }
        public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public partial class Switch : CompoundButton
    {
        public Switch(Context context) : base(context) { }
        public Switch(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public partial class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public Drawable Drawable { get; private set; }
        /// <summary>Stand-in: the drawable resource id last set with SetImageResource (0 after SetImageDrawable).</summary>
        public int ResourceId { get; private set; }
        public virtual void SetImageDrawable(Drawable drawable) { Drawable = drawable; ResourceId = 0; }
        public virtual void SetImageResource(int resId) { Drawable = DrawableLoader.Load(resId); ResourceId = resId; }
    }

    public partial class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { }
        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public partial class FrameLayout : ViewGroup
    {
        protected FrameLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public FrameLayout(Context context) : base(context) { }
        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        /// <summary>
        /// defStyleAttr is dropped, so no default style is applied as Android would apply it.
        /// </summary>
        public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
    }

    public partial class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }
        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public partial class LinearLayout : ViewGroup
    {
        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, float weight) : base(width, height) { Weight = weight; }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source)
            {
                if (source is MarginLayoutParams m) SetMargins(m.LeftMargin, m.TopMargin, m.RightMargin, m.BottomMargin);
            }
            public LayoutParams(LayoutParams source) : this((ViewGroup.LayoutParams)source) { Gravity = source.Gravity; Weight = source.Weight; }
            public GravityFlags Gravity { get; set; }
            public float Weight { get; set; }
        }

        public LinearLayout(Context context) : base(context) { }
        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        /// <summary>A child gets LinearLayout.LayoutParams (keeping its size and margins), as Android gives it.</summary>
        public override void AddView(View child, int index)
        {
            if (!(child.LayoutParameters is LayoutParams))
                child.LayoutParameters = child.LayoutParameters == null ? new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent) : new LayoutParams(child.LayoutParameters);
            base.AddView(child, index);
        }
    }

    public partial class TableLayout : LinearLayout
    {
        public new class LayoutParams : LinearLayout.LayoutParams
        {
            public LayoutParams(int w, int h, float initWeight) : base(w, h, initWeight) { }
        }
        public TableLayout(Context context) : base(context) { }
        public TableLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public partial class TableRow : LinearLayout
    {
        public TableRow(Context context) : base(context) { }
        public TableRow(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public partial class ScrollView : FrameLayout
    {
        protected ScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public ScrollView(Context context) : base(context) { }
        public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ScrollView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs) { }
        public virtual bool FillViewport { get; set; }
        public virtual bool SmoothScrollingEnabled { get; set; } = true;
        /// <summary>
        /// The view jumps straight to the position, while Android animates the scroll.
        /// </summary>
        public void SmoothScrollTo(int x, int y) { ScrollTo(x, y); }
    }

    public partial class HorizontalScrollView : FrameLayout
    {
        protected HorizontalScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public HorizontalScrollView(Context context) : base(context) { }
        public HorizontalScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public HorizontalScrollView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs) { }
    }

    /// <summary>Holds a value between MinValue and MaxValue, optionally shown as DisplayedValues[value - MinValue].
    /// The Device picks a value by setting Value.</summary>
    public partial class NumberPicker : LinearLayout
    {
        int min, max, value;
        string[] displayedValues;
        public NumberPicker(Context context) : base(context) { }
        public NumberPicker(Context context, IAttributeSet attrs) : base(context, attrs) { }
        /// <summary>
        /// Any minimum is accepted here, while Android throws for a negative one.
        /// </summary>
        public virtual int MinValue { get => min; set { min = value; if (this.value < min) this.value = min; } }
        public virtual int MaxValue { get => max; set { max = value; if (this.value > max) this.value = max; } }
        /// <summary>
        /// The value is always clamped to MinValue..MaxValue, so with min 1 and max 5 a value of 7
        /// gives 5 even when WrapSelectorWheel is set, while Android wraps an out-of-range value
        /// round the wheel in that case.
        /// </summary>
        public virtual int Value { get => value; set => this.value = System.Math.Max(min, System.Math.Min(value, max)); }
        public virtual bool WrapSelectorWheel { get; set; }
        public virtual void SetDisplayedValues(string[] displayedValues) { this.displayedValues = displayedValues; }
        public virtual string[] GetDisplayedValues() => displayedValues;
    }

    public partial class DatePicker : FrameLayout
    {
        public DatePicker(Context context) : base(context) { var t = DateTime.Today; UpdateDate(t.Year, t.Month - 1, t.Day); }
        public DatePicker(Context context, IAttributeSet attrs) : this(context) { }
        public int Year { get; private set; }
        /// <summary>0-based, as on Android.</summary>
        public int Month { get; private set; }
        public int DayOfMonth { get; private set; }
        /// <summary>
        /// No date-change listener runs here, unlike Android, whose updateDate notifies it when the
        /// date changes.
        /// </summary>
        public void UpdateDate(int year, int month, int dayOfMonth) { Year = year; Month = month; DayOfMonth = dayOfMonth; }
    }

    public enum ToastLength { Short = 0, Long = 1 }

    /// <summary>Show() hands the text to the phone (AndroidStandIn.Phone.Toasts).</summary>
    public class Toast : Java.Lang.Object
    {
        public string Text { get; private set; }
        public virtual ToastLength Duration { get; set; }
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast { Text = text, Duration = duration };
        public static Toast MakeText(Context context, int resId, ToastLength duration) => MakeText(context, context.Resources.GetString(resId), duration);
        /// <summary>
        /// Gravity and offsets are ignored, while on Android they place the toast on screen.
        /// </summary>
        public virtual void SetGravity(GravityFlags gravity, int xOffset, int yOffset) { }
        public virtual void Show() { Phone.Toast(Text); }
    }
}
