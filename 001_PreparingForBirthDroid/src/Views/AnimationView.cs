/*
 * Plays an AnimationDrawable frame by frame on a SurfaceView from a background Java thread, so
 * frame timing never blocks the UI thread. Start captures the hosting activity, sets the running
 * flag and launches a thread that executes this view's own Run; Stop clears the flag and waits for
 * that thread to end. Run locks the surface canvas, draws one frame, then waits for that frame's
 * duration. At the end of the frames it either loops back to the first frame or, for a one-shot
 * drawable, stops. The three events are always marshalled back to the UI thread through the
 * captured activity, so handlers may touch views directly.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Java.Lang;
using Thread = Java.Lang.Thread;

namespace PreparingForBirth.Droid.Views
{
    /// <summary>
    /// Android knows this view by the Java class name given in Register, so layout XML must use
    /// that name; renaming it breaks inflation of existing layouts.
    /// </summary>
    [Register("uk.co.telverel.preparingforbirth.preparingForBirth.droid.views.AnimationView")]
    [DesignTimeVisible(true)]
    public class AnimationView : SurfaceView, IRunnable
    {
        #region Sub Types
        /// <summary>
        /// The animation has drawn its first frame
        /// </summary>
        public event EventHandler<AnimationViewEventArgs> AnimationStarted;

        protected virtual void OnAnimationStarted(AnimationViewEventArgs e)
        {
            var handler = AnimationStarted;
            handler?.Invoke(this, e);
        }

        /// <summary>
        /// Raised on the UI thread each time a looping animation has drawn its last frame, just
        /// before frame 0 is drawn again.
        /// </summary>
        public event EventHandler<AnimationViewEventArgs> AnimationLoopComplete;

        protected virtual void OnAnimationLoopComplete(AnimationViewEventArgs e)
        {
            var handler = AnimationLoopComplete;
            handler?.Invoke(this, e);
        }
        
        /// <summary>
        /// Raised once on the UI thread when a one-shot animation has shown its last frame; the
        /// drawing thread ends straight after.
        /// </summary>
        public event EventHandler<AnimationViewEventArgs> AnimationComplete;

        protected virtual void OnAnimationComplete(AnimationViewEventArgs e)
        {
            var handler = AnimationComplete;
            handler?.Invoke(this, e);
        }

        #endregion

        #region Data Members
        /// <summary>
        /// Source of the frames and their durations. Start does nothing while it is null, and Run
        /// reads it again on every pass.
        /// </summary>
        public AnimationDrawable AnimationDrawable { get; set; }
        Thread _animationThread;
        /// <summary>
        /// Shared by the UI thread and the drawing thread: Start and Stop set it, Run checks it
        /// before every frame and clears it itself when a one-shot animation finishes.
        /// </summary>
        bool _running;
        Activity _activity;

        #endregion

        #region Custom Constructors

        public AnimationView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public AnimationView(Context context) : base(context) { }

        public AnimationView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public AnimationView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        public AnimationView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        #endregion
        /// <summary>
        /// Begin animation
        /// </summary>
        public void Start()
        {
            if (AnimationDrawable == null) return;
            
            System.Console.WriteLine($"{nameof(AnimationView)}.{nameof(Start)}()");
            // The drawing thread cannot raise events on the UI thread by itself, so the hosting
            // activity is captured here for RunOnUiThread; the view must sit inside an activity
            // context.
            _activity = PreparingForBirth.Droid.Utils.Common.GetActivity(this);
            _running = true;
            // The view is its own IRunnable, so the new thread runs Run.
            _animationThread = new Thread(this);
            _animationThread.Start();
        }
        /// <summary>
        /// Stop animation
        /// </summary>
        public void Stop()
        {
            System.Console.WriteLine($"{nameof(AnimationView)}.{nameof(Stop)}()");
            // Clearing the flag first is what lets Run leave its loop. The thread only sees the
            // change after the current frame's wait, so Stop can block for up to one frame
            // duration.
            _running = false;
            if(_animationThread == null) return;
            // Wait for thread to join
            while(true)
            {
                try
                {
                    _animationThread.Join();
                }
                catch (InterruptedException e)
                {
                    e.PrintStackTrace();
                    continue;
                }
                break;
            }
        }

        /// <summary>
        /// Animation drawing thread main loop
        /// </summary>
        public void Run()
        {
            var currentFrame = 0;

            while (_running)
            {
                // While the surface is not yet created or has been destroyed, nothing is drawn and
                // the loop keeps checking.
                if (Holder.Surface.IsValid)
                {
                    if (currentFrame < AnimationDrawable.NumberOfFrames)
                    {
                        Canvas canvas = Holder.LockCanvas();
                        var drawable = AnimationDrawable.GetFrame(currentFrame);
                        // Every frame is stretched to the full canvas, whatever its own aspect
                        // ratio.
                        drawable.SetBounds(0, 0, canvas.Width, canvas.Height);
                        drawable.Draw(canvas); // Draw frame
                        Holder.UnlockCanvasAndPost(canvas);
                        // Raised whenever frame 0 is drawn, so a looping animation fires it again
                        // after every loop: with three frames the order is Started, frames 0 to 2,
                        // LoopComplete, then Started again.
                        if (currentFrame == 0) _activity.RunOnUiThread(RaiseAnimationStarted);
                        // Sleep for duration of frame
                        try
                        {
                            // Joining the current thread with a timeout cannot end early, because
                            // the thread is waiting on itself, so this works as a sleep of the
                            // frame's duration. After an interrupt the index is not advanced, and
                            // the same frame is drawn again.
                            _animationThread.Join(AnimationDrawable.GetDuration(currentFrame));
                            currentFrame++;
                        }
                        catch (InterruptedException e)
                        {
                            e.PrintStackTrace();
                        }
                        drawable.Dispose();
                    }
                    else
                    {
                        if(!AnimationDrawable.OneShot)
                        {
                            currentFrame = 0;
                            _activity.RunOnUiThread(RaiseAnimationLoopComplete);
                        }
                        else
                        {
                            _running = false;
                            _activity.RunOnUiThread(RaiseAnimationComplete);
                            return;
                        }
                    }
                }
            }
        }

        void RaiseAnimationStarted() {
            OnAnimationStarted(new AnimationViewEventArgs(AnimationDrawable));
        }

        void RaiseAnimationLoopComplete() { 
            OnAnimationLoopComplete(new AnimationViewEventArgs(AnimationDrawable));
        }

        void RaiseAnimationComplete() {
            OnAnimationComplete(new AnimationViewEventArgs(AnimationDrawable));
        }
    }

    /// <summary>
    /// Passes the drawable that was playing, so one handler can tell which animation raised the
    /// event.
    /// </summary>
    public class AnimationViewEventArgs : EventArgs
    {
        public AnimationDrawable AnimationDrawable { get; }

        public AnimationViewEventArgs(AnimationDrawable animationDrawable)
        {
            AnimationDrawable = animationDrawable;
        }
    }
}
