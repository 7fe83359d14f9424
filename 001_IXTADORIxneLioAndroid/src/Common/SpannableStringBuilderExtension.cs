/*
 * Builds styled text in which numbered placeholders become tappable links. It also handles touches
 * so that a link shows a pressed color and runs its action. BuildTextWithLinks appends plain
 * pieces with a white color span and link texts with a MyTouchableSpan. LinkMovementTouchMethod,
 * once set on a TextView, finds the span under a touch, marks it pressed, and lets the base class
 * fire its click on release.
 */
using System.Collections.Generic;
using System;
using System.Text.RegularExpressions;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using Java.Lang;

using Color = Android.Graphics.Color;
using Object = Java.Lang.Object;

namespace IXTADOR.IxneLio.Android.Common
{
	/// <summary>
	/// Class.
	/// </summary>
	public static class SpannableStringBuilderExtension
	{
		/// <summary>
		/// Builds the text with links.
		/// </summary>
		/// <returns>The text with links.</returns>
		/// <param name="builder">Builder.</param>
		/// <param name="text">Text.</param>
		/// <param name="linkTexts">Link texts.</param>
		/// <param name="linkActions">Link actions.</param>
		public static SpannableStringBuilder BuildTextWithLinks(
            this SpannableStringBuilder builder,
            string text,
            List<string> linkTexts,
            List<Action> linkActions)
		{
            // With no links, the whole text, placeholders included, is appended as one white body.
            if(linkTexts.Count == 0)
                return builder.SetBody(text, 0, text.Length);

            // Placeholders are taken in order of appearance. The i-th match uses linkTexts[i] and
            // linkActions[i] whatever number is inside the braces, so both lists need at least as
            // many items as there are matches.
            MatchCollection matches =
									new Regex(@"\{\d+\}", RegexOptions.Multiline).Matches(text);

			// substringStartIndex walks the source text while linkStartIndex tracks the output
			// length. Span offsets count from zero, so the builder is expected to start empty.
			int substringStartIndex = 0;
            int linkStartIndex = 0;

            for (int i = 0; i < matches.Count; i++)
			{
				Match match = matches[i];

				int formatStartIndex = match.Index;
				string linkText = linkTexts[i];

				// Example: "Read {0} and {1}." with "terms" and "privacy" gives body "Read " at
				// 0-5 and a link at 5-10. Then " and " goes at 10-15, a link at 15-22, and the
				// final "." at 22-23.
				string str = text.Substring(substringStartIndex, formatStartIndex - substringStartIndex);
                int linkEndIndex = linkStartIndex + str.Length;
                int strEndIndex = linkEndIndex + linkText.Length;
				builder.SetBody(str, linkStartIndex, linkEndIndex);
                builder.SetLink(linkText, linkEndIndex, strEndIndex, linkActions[i]);

                // Skip past the placeholder itself, for example three characters for {0}.
                substringStartIndex = formatStartIndex + match.Length;

				linkStartIndex = strEndIndex;
			}

			int lastStringPart = text.Length - substringStartIndex;
			if (lastStringPart > 0)
			{
				builder.SetBody(text.Substring(substringStartIndex, lastStringPart), linkStartIndex, linkStartIndex + lastStringPart);
			}
			return builder;
		}

		/// <summary>
		/// Sets the body.
		/// </summary>
		/// <returns>The body.</returns>
		/// <param name="builder">Builder.</param>
		/// <param name="text">Text.</param>
		private static SpannableStringBuilder SetBody(
            this SpannableStringBuilder builder,
            string text,
            int start,
            int end)
		{
			builder.Append(text);
            // ExclusiveExclusive keeps text later inserted at either edge out of the span.
            builder.SetSpan(new ForegroundColorSpan(Color.White), start, end, SpanTypes.ExclusiveExclusive);

			return builder;
        }

        /// <summary>
        /// Sets the link.
        /// </summary>
        /// <param name="builder">Builder.</param>
        /// <param name="text">Text.</param>
        /// <param name="onClick">On click.</param>
        private static SpannableStringBuilder SetLink(
            this SpannableStringBuilder builder,
            string text,
            int start,
            int end,
            Action onClick)
        {
            builder.Append(text);
            builder.SetSpan(new MyTouchableSpan(onClick), start, end, SpanTypes.ExclusiveExclusive);

            return builder;
        }
    }

    /// <summary>
    /// Class.
    /// </summary>
    public class LinkMovementTouchMethod : global::Android.Text.Method.LinkMovementMethod
    {
		private MyTouchableSpan mPressedSpan;

		/// <summary>
		/// Raises the touch event event.
		/// </summary>
		public override bool OnTouchEvent(TextView widget, ISpannable buffer, MotionEvent e)
		{
			if (e.Action == MotionEventActions.Down)
			{
				// The span found on press is remembered so that Move and release events can be
				// compared against it.
				mPressedSpan = GetPressedSpan(widget, buffer, e);
				if (mPressedSpan != null)
				{
					mPressedSpan.SetPressed(true);
					Selection.SetSelection(buffer, buffer.GetSpanStart(mPressedSpan), buffer.GetSpanEnd(mPressedSpan));
				}
			}
			else if (e.Action == MotionEventActions.Move)
			{
				var touchedSpan = GetPressedSpan(widget, buffer, e);
				// Sliding off the pressed link cancels it: its color resets, the selection clears,
				// and the release will not click.
				if (mPressedSpan != null && touchedSpan != mPressedSpan)
				{
					mPressedSpan.SetPressed(false);
					mPressedSpan = null;
					Selection.RemoveSelection(buffer);
				}
			}
			else
			{
				if (mPressedSpan != null)
				{
					mPressedSpan.SetPressed(false);
					// Only a release that still has a pressed span reaches the base method, which
					// on Up clicks the link under the touch.
					base.OnTouchEvent(widget, buffer, e);
				}
				mPressedSpan = null;
				Selection.RemoveSelection(buffer);
			}
			// Returning true consumes every touch event, whether or not it hit a link.
			return true;
		}

		/// <summary>
		/// Gets the pressed span.
		/// </summary>
		private MyTouchableSpan GetPressedSpan(TextView textView, ISpannable spannable, MotionEvent e)
		{
			var x = (int)e.GetX();
			int y = (int)e.GetY();

			// View coordinates become layout coordinates by removing padding and adding scroll.
			// Then the line and the character offset under the touch are found.
			x -= textView.TotalPaddingLeft;
			y -= textView.TotalPaddingTop;

			x += textView.ScrollX;
			y += textView.ScrollY;

			var layout = textView.Layout;

			var line = layout.GetLineForVertical(y);
			var offset = layout.GetOffsetForHorizontal(line, x);

			var spans = spannable.GetSpans(offset, offset, Java.Lang.Class.FromType(typeof(MyTouchableSpan)));
			MyTouchableSpan touchedSpan = null;
			// Only the first span at the offset is considered.
			if(spans.Length > 0 && PositionWithinTag(offset, spannable, spans[0])){
				if (spans[0] is MyTouchableSpan span)
                {
                    touchedSpan = span;
                }
            }
			return touchedSpan;
		}

        /// <summary>
        /// Positions the within tag.
        /// </summary>
        private bool PositionWithinTag(int position, ISpannable spannable, Object tag)
        {
            // The comparison is strict: for a span at 5-10, only offsets 6 to 9 count, and an
            // offset equal to either edge does not.
            return position > spannable.GetSpanStart(tag) && position < spannable.GetSpanEnd(tag);
        }
    }

    /// <summary>
    /// Class.
    /// </summary>
    public class MyTouchableSpan : global::Android.Text.Style.ClickableSpan
	{
		private bool mIsTouched;
		readonly Color mNormalTextColor;
		readonly Color mTouchedTextColor;
		readonly Action onClick;

		/// <summary>
		/// Initializes a new instance of the <see cref="MyTouchableSpan"/> class.
		/// </summary>
		public MyTouchableSpan(Action onClick)
		{
			this.onClick = onClick;
			this.mNormalTextColor = Color.ParseColor("#00d9a3");
			this.mTouchedTextColor = Color.LightGray;

		}

		/// <summary>
		/// Updates the state of the draw.
		/// </summary>
		public override void UpdateDrawState(TextPaint ds)
		{
			base.UpdateDrawState(ds);

			// SetPressed only changes this flag; the new color appears when the text is next
			// drawn.
			ds.Color = mIsTouched ? this.mTouchedTextColor : this.mNormalTextColor;
			ds.UnderlineText = false;
		}

		/// <summary>
		/// Raises the click event.
		/// </summary>
		public override void OnClick(View widget)
		{
			onClick?.Invoke();
		}

		/// <summary>
		/// Sets the pressed.
		/// </summary>
		public void SetPressed(bool touched)
		{
			mIsTouched = touched;
		}
	}
}
