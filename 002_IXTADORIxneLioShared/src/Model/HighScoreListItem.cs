/*
 * One row of a high-score list as a bindable view model. It holds identity, score value, display
 * texts, image URLs and country code, and its selection state notifies bound views when it
 * changes.
 */
namespace IXTADOR.IxneLio.Shared.Model
{
	using System;
	using System.Linq.Expressions;
	using IXTADOR.IxneLio.Shared.Extensions;
	using IXTADOR.IxneLio.Shared.ViewModels;
	using Cirrious.MvvmCross.ViewModels;

	public class HighScoreListItem : MvxViewModel
	{
		private bool _isSelected;

		public HighScoreListItem() { }
		/// <summary>
		/// Sets the display fields but not RowType or IsPerAge, which keep their defaults unless
		/// assigned afterwards.
		/// </summary>
		public HighScoreListItem(string userId, int value, string title, string subTitle, string points, string imageUrl, string rawImageUrl, int place, string countryCode)
		{
			this.Id = userId;
			this.Value = value;
			this.Title = title;
			this.SubTitle = subTitle;
			this.ScoreImg = imageUrl;
			this.ScoreRawImg = rawImageUrl;
			this.CountryCode = countryCode;
			this.Points = points;
		}

		public string Id { get; set; }
		public HighScoreRowType RowType { get; set; }
		public bool IsPerAge { get; set; }
		public int Value { get; set; }
		public string Points { get; set; }
		public string Title { get; set; }
		public string SubTitleWithPoints
		{
			get
			{
				// A blank or whitespace subtitle yields only Points; otherwise, for example,
				// SubTitle "Oslo" and Points "120" give "Oslo - 120".
				return SubTitle.IsNullOrEmpty() ? Points : string.Format("{0} - {1}", SubTitle, Points);
			}
		}
		public string SubTitle { get; set; }
		public string ScoreImg { get; set; }
		public string ScoreRawImg { get; set; }
		public string CountryCode { get; set; }

		public bool IsSelected
		{
			get { return _isSelected; }
			set
			{
				_isSelected = value;
				RaisePropertyChanged<bool>(() => IsSelected);
			}
		}

		/// <summary>
		/// Recomputed from Value on every read by RallaraAge.FromYears; subclasses can override it.
		/// </summary>
		public virtual RallaraAge Age { get { return RallaraAge.FromYears(Value); } }

		public override String ToString()
		{
			return this.Title;
		}
	}
}
