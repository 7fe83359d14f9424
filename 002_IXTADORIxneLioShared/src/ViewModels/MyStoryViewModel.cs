/*
 * Builds a fixed list of eighteen story entries in the constructor and exposes it through
 * StoriesList. Each entry pairs a title and a text looked up from resources by matching keys with
 * a category. The strings are read once, when the view model is created, and the stored items keep
 * those values. Nothing changes the list after construction, so no change notification is raised
 * for it.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels
{
    using System.Collections.Generic;
    using Base;
    using global::IXTADOR.IxneLio.Shared.Navigation;

    [GoogleAnalytics("My Story view")]
    public class MyStoryViewModel : BaseViewModel
    {
        /// <summary>
        /// Typed as IEnumerable so consumers cannot add or remove entries, even though the instance
        /// behind it is a List.
        /// </summary>
        private readonly IEnumerable<RallaraStoryItem> storiesList;

        public MyStoryViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext)
            : base(dialogService, authenticationContext)
        {
            // The order of this initializer is the order in which StoriesList yields the stories.
            // The keys count down from 17 to 00, so the highest-numbered story comes first. To add
            // a story, add both resource keys and insert an entry at the position where it should
            // appear.
            storiesList = new List<RallaraStoryItem>
            {
                new RallaraStoryItem
                {
                    // Keys use a two-digit, zero-padded suffix (for example "StoryTitle09", not
                    // "StoryTitle9"). The Title and Text of one item always share the same suffix.
                    Title = Resources.GetString("StoryTitle17"),
                    Text = Resources.GetString("StoryText17"),
                    Category = StoryCategory.Tournament
                },
                new RallaraStoryItem
                {
                    Title = Resources.GetString("StoryTitle16"),
                    Text = Resources.GetString("StoryText16"),
                    Category = StoryCategory.Tournament
                },
                new RallaraStoryItem
                {
                    Title = Resources.GetString("StoryTitle15"),
                    Text = Resources.GetString("StoryText15"),
                    Category = StoryCategory.Achievement
                },
                new RallaraStoryItem
                {
                    Title = Resources.GetString("StoryTitle14"),
                    Text = Resources.GetString("StoryText14"),
                    Category = StoryCategory.Tournament
                },
                new RallaraStoryItem
                {
                    Title = Resources.GetString("StoryTitle13"),
                    Text = Resources.GetString("StoryText13"),
                    Category = StoryCategory.Tournament
                },
                new RallaraStoryItem
                {
                    Title = Resources.GetString("StoryTitle12"),
                    Text = Resources.GetString("StoryText12"),
                    Category = StoryCategory.Achievement
                },
                new RallaraStoryItem
                {
                    Title = Resources.GetString("StoryTitle11"),
                    Text = Resources.GetString("StoryText11"),
                    Category = StoryCategory.Achievement
                },
                new RallaraStoryItem
                {
                    Title = Resources.GetString("StoryTitle10"),
                    Text = Resources.GetString("StoryText10"),
                    Category = StoryCategory.Tournament
                },
                new RallaraStoryItem
                {
                    Title = Resources.GetString("StoryTitle09"),
                    Text = Resources.GetString("StoryText09"),
                    Category = StoryCategory.Tournament
                },
                new RallaraStoryItem
                {
                    Title = Resources.GetString("StoryTitle08"),
                    Text = Resources.GetString("StoryText08"),
                    Category = StoryCategory.Achievement
                },
                new RallaraStoryItem
                {
                    Title = Resources.GetString("StoryTitle07"),
                    Text = Resources.GetString("StoryText07"),
                    Category = StoryCategory.Star
                },
                new RallaraStoryItem
                {
                    Title = Resources.GetString("StoryTitle06"),
                    Text = Resources.GetString("StoryText06"),
                    Category = StoryCategory.Star
                },
                new RallaraStoryItem
                {
                    Title = Resources.GetString("StoryTitle05"),
                    Text = Resources.GetString("StoryText05"),
                    Category = StoryCategory.Star
                },
                new RallaraStoryItem
                {
                    Title = Resources.GetString("StoryTitle04"),
                    Text = Resources.GetString("StoryText04"),
                    Category = StoryCategory.Star
                },
                new RallaraStoryItem
                {
                    Title = Resources.GetString("StoryTitle03"),
                    Text = Resources.GetString("StoryText03"),
                    Category = StoryCategory.Tournament
                },
                new RallaraStoryItem
                {
                    Title = Resources.GetString("StoryTitle02"),
                    Text = Resources.GetString("StoryText02"),
                    Category = StoryCategory.Star
                },
                new RallaraStoryItem
                {
                    Title = Resources.GetString("StoryTitle01"),
                    Text = Resources.GetString("StoryText01"),
                    Category = StoryCategory.Life
                },
                new RallaraStoryItem
                {
                    Title = Resources.GetString("StoryTitle00"),
                    Text = Resources.GetString("StoryText00"),
                    Category = StoryCategory.Life
                }
            };
        }

        /// <summary>
        /// Returns the same list instance on every read.
        /// </summary>
        public IEnumerable<RallaraStoryItem> StoriesList { get { return storiesList; } }
    }

    /// <summary>
    /// Plain data holder filled by object initializers. Its setters raise no change notification,
    /// so a view does not see changes made after the item is bound.
    /// </summary>
    public class RallaraStoryItem
    {
        public string Title { get; set; }
        public string Text { get; set; }
        public StoryCategory Category { get; set; }
    }
}
