/*
 * A two-way MvvmCross target binding between a BindableViewPager's selected page and a view-model
 * item. Page changes in the pager reach the view model through SpinnerItemSelected, and values
 * from the view model become a page position through SetValueImpl. Both directions record
 * _currentValue, which stops each side from echoing a change back. _subscribed tracks whether
 * Dispose must remove the PageSelected handler.
 */
using System;

namespace IXTADOR.IxneLio.Android.Controls
{
	using Cirrious.CrossCore;
	using Cirrious.CrossCore.Platform;
	using Cirrious.MvvmCross.Binding.Droid.Target;

	using global::Android.Support.V4.View;
	using Cirrious.MvvmCross.Binding.Binders;
	using Cirrious.MvvmCross.Binding;

	public class ViewPagerSelectedItemBinding
		: MvxAndroidTargetBinding
	{
		private object _currentValue;
		private bool _subscribed;

		public ViewPagerSelectedItemBinding(BindableViewPager pager)
			: base(pager)
		{}

		protected BindableViewPager ViewPager
		{
			get { return (BindableViewPager)this.Target; }
		}

		public override MvxBindingMode DefaultMode
		{
			get { return MvxBindingMode.TwoWay; }
		}

		public override Type TargetType
		{
			get { return typeof(object); }
		}

		private void SpinnerItemSelected(object sender, ViewPager.PageSelectedEventArgs e)
		{
			var pager = this.ViewPager;

			if (pager == null)
				return;

			// Maps the selected position back to the adapter's raw item; an item equal to the last
			// known value raises nothing.
			var currentValue = pager.Adapter.GetRawItem(e.Position);

			if (object.Equals(currentValue, _currentValue))
				return;
			_currentValue = currentValue;
			FireValueChanged(currentValue);
		}

		protected override void SetValueImpl(object target, object value)
		{
			var viewPager = (BindableViewPager)target;
			// A null value is rejected with a trace warning and the page stays unchanged.
			if (value == null)
			{
				MvxBindingTrace.Warning(
					"Null values not permitted in view pager SelectedItem binding currently");
				return;
			}

			if (value.Equals(_currentValue))
				return;

			var position = viewPager.Adapter.GetPosition(value);

			// A value missing from the adapter gives a negative position, so it is only traced.
			if (position < 0)
			{
				MvxBindingTrace.Trace(MvxTraceLevel.Warning,
				                      "Value not found for viewPager {0}",
				                      value.ToString());
				return;
			}

			// Stored before SetCurrentItem so that when the move raises PageSelected, the handler
			// finds an equal value and does not pass it back.
			_currentValue = value;
			viewPager.SetCurrentItem(position, true);
		}

		public override void SubscribeToEvents()
		{
			var pager = this.ViewPager;

			// If the pager is gone, _subscribed stays false and Dispose removes nothing.
			if (pager == null)
				return;

			pager.PageSelected += SpinnerItemSelected;
			_subscribed = true;
		}

		protected override void Dispose(bool isDisposing)
		{
			if (isDisposing)
			{
				var pager = this.ViewPager;

				if (pager != null && _subscribed)
				{
					pager.PageSelected -= SpinnerItemSelected;
					_subscribed = false;
				}
			}

			base.Dispose(isDisposing);
		}
	}
}
