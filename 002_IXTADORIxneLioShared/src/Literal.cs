namespace IXTADOR.IxneLio.Shared
{
	using Cirrious.CrossCore;
	using IXTADOR.IxneLio.Shared.Services.Localization;

	/// <summary>
	/// A translation key with the values to insert; the text is looked up each time it is shown, so
	/// it follows the current language.
	/// </summary>
	public class Literal
	{
		public static readonly Literal Empty = new Literal("_Identity", string.Empty);

		private readonly string key;
		private object[] args;

		public string Key => key;

		public Literal(string key, params object[] args)
		{
			this.key = key;
			this.args = args;
		}

		public void UpdateInsertionStrings(params object[] args)
		{
			this.args = args;
		}

		public override string ToString()
		{
			var text = Mvx.Resolve<IResourceHandler>().GetString(this.key);
			return this.args.Length == 0 ? text : string.Format(text, this.args);
		}
	}
}
