using IXTADOR.IxneLio.Shared.ViewModels.Social.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels.Social
{
	/// <summary>
	/// Marks a row of the friends list that is a suggestion.
	/// </summary>
	public interface IFriendsSuggestionsListItemViewModel : IFriendsListItemViewModel
	{
	}
}
