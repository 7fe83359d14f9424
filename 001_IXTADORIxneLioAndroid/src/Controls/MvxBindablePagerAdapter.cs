using Android.Content;
using Android.Views;
using IXTADOR.IxneLio.Android.Controls.Adapters;

namespace IXTADOR.IxneLio.Android.Controls
{
	/// <summary>
	/// Pager adapter that binds each page to one item of ItemsSource through the single item
	/// template given by ItemTemplateId.
	/// </summary>
	public class MvxBindablePagerAdapter : BaseTextPagerAdapter
	{
		public MvxBindablePagerAdapter(Context context)
			: base(context)
		{
		}

		public int ItemTemplateId { get; set; }

		/// <summary>
		/// No pages until an ItemsSource is bound.
		/// </summary>
		public override int Count => ItemsSource == null ? 0 : base.Count;

		protected override int GetTemplateId(object viewModel)
		{
			return ItemTemplateId;
		}

		public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
		{
			View view = GetView(position, null, container, ItemTemplateId);
			container.AddView(view);
			return view;
		}
	}
}
