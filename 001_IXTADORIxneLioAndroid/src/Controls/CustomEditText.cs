/*
 * An EditText that runs a bound KeyCommand when the keyboard's action key is pressed.
 */
using Android.Content;
using System.Windows.Input;
using Android.Widget;
using Android.Views.InputMethods;
using Android.Util;

namespace IXTADOR.IxneLio.Android.Controls
{
	public class CustomEditText : EditText
	{
		public CustomEditText(Context c, IAttributeSet a) : base(c, a)
		{
			this.EditorAction += EventHandlerContrato;
		}

        public ICommand KeyCommand { get; set; }

		public void EventHandlerContrato(object MyObject, TextView.EditorActionEventArgs e)
		{
			e.Handled = false;
			// Covers the Search, Next, Go and Send actions, plus ImeNull and None. Without a
			// command, Handled stays false so the platform's default handling continues.
			if ((e.ActionId == ImeAction.Search || e.ActionId == ImeAction.Next
				|| e.ActionId == ImeAction.ImeNull || e.ActionId == ImeAction.None
				|| e.ActionId == ImeAction.Send || e.ActionId == ImeAction.Go) && KeyCommand != null)
			{
                // Runs without a CanExecute check and with no argument.
                this.KeyCommand.Execute(null);
				e.Handled = true;
			}
		}
    }
}
