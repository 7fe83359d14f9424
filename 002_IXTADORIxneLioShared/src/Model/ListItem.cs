/*
 * Selectable list rows whose selection raises change notifications, plus a generic row that
 * carries a value of one of a few simple types and can be flagged as a header.
 */
namespace IXTADOR.IxneLio.Shared.Model
{
	using System;
	using System.Linq.Expressions;
	using Cirrious.MvvmCross.ViewModels;
	using IXTADOR.IxneLio.Shared.ViewModels;

	public class ListItem : MvxNotifyPropertyChanged
	{
		private bool _isSelected;

		public bool IsHeader { get; set; }
		public String Title { get; set; }

		public bool IsSelected
		{
			get { return _isSelected; }
			set
			{
				_isSelected = value;
				RaisePropertyChanged<bool>(() => IsSelected);
			}
		}

		public ListItem()
		{
		}
	}

	public class ListItem<T> : ListItem
	{
		public static ListItem<T> Header(string description)
		{
			// A header's value is default(T), for example 0 for Int32 or null for String.
			return new ListItem<T>(default(T), description) { IsHeader = true };
		}

		public T Value { get; set; }
		public ListItem(T value, string title = null)
		{
			// We only allow value types to be supported. 
			// This will simplify serialization of the value.
			if (typeof(T) != typeof(String) && typeof(T) != typeof(Int32) && typeof(T) != typeof(Int64) && typeof(T) != typeof(Boolean) && typeof(T) != typeof(Decimal) && typeof(T) != typeof(DateTime))
				throw new NotSupportedException("ListItems can only be created for value types that can be easily serialized and compared.");

			this.Value = value;
			// Without a title, the value's ToString is used, so 5 gives "5"; a null String value
			// with no title throws NullReferenceException here.
			this.Title = title ?? value.ToString();
		}

		public override String ToString()
		{
			return this.Title;
		}
	}
}
