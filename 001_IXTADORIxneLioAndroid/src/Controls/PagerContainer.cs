/*
 * A FrameLayout that hosts a ViewPager as its first child and lets the pager's neighbouring pages
 * show beyond the pager's bounds. Init turns off child clipping and uses a hardware layer.
 * OnFinishInflate takes child 0 as the pager and registers the container as its page-change
 * listener. Touches anywhere on the container are shifted relative to its center and forwarded, so
 * swipes outside the pager still move it. While a scroll is in progress, each scroll callback
 * invalidates the container, so pages drawn outside the pager are repainted.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;
using View = Android.Views.View;

namespace IXTADOR.IxneLio.Android.Controls
{
    public class PagerContainer : FrameLayout, ViewPager.IOnPageChangeListener
    {
        /// <summary>
        /// Null until OnFinishInflate runs, and touch handling relies on it being set.
        /// </summary>
        private ViewPager mPager;
        private bool mNeedsRedraw;
        private System.Drawing.Point mCenter;
        private System.Drawing.Point mInitialTouch;

        protected PagerContainer(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
            Init();
        }

        public PagerContainer(Context context)
            : base(context)
        {
            Init();
        }

        public PagerContainer(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Init();
        }

        public PagerContainer(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
            Init();
        }

        private void Init()
        {
            // Without this, pages positioned outside the pager's own bounds would be clipped away.
            SetClipChildren(false);
            SetLayerType(LayerType.Hardware, null);
        }

        protected override void OnFinishInflate()
        {
            try
            {
                // A missing child or a child of another type throws here, and both cases are
                // turned into IllegalStateException.
                mPager = (ViewPager)GetChildAt(0);
                mPager.SetOnPageChangeListener(this);
            }
            catch (System.Exception)
            {
                throw new IllegalStateException("The root child of PagerContainer must be a ViewPager");
            }
        }

        public ViewPager getViewPager()
        {
            return mPager;
        }

        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            // Integer halves of the new size: 1081 by 601 gives a center of (540, 300).
            mCenter.X = w / 2;
            mCenter.Y = h / 2;
        }

        public override bool OnTouchEvent(MotionEvent ev)
        {
            // Down records where the touch started. Every event, Down included, is shifted by
            // center minus that start, so the pager sees the gesture as if it began at its center.
            // A start of (100, 50) with center (540, 300) shifts the events by (440, 250).
            if (ev.Action == MotionEventActions.Down)
            {
                mInitialTouch.X = (int)ev.GetX();
                mInitialTouch.Y = (int)ev.GetY();
            }
            ev.OffsetLocation(mCenter.X - mInitialTouch.X, mCenter.Y - mInitialTouch.Y);

            return mPager.DispatchTouchEvent(ev);
        }

        public void OnPageScrollStateChanged(int state)
        {
            // True while dragging or settling, and false again once the pager is idle.
            mNeedsRedraw = (state != ViewPager.ScrollStateIdle);
        }

        public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
        {
            if (mNeedsRedraw) Invalidate();
        }

        public void OnPageSelected(int position)
        {
        }
    }
}
