/*
 * Row kinds for the high-score list, numbered explicitly from 0 to 23 with no gaps or aliases, so
 * reordering members keeps their values; a new member needs its own unused number.
 */
namespace IXTADOR.IxneLio.Shared.Model
{
    public enum HighScoreRowType
    {
        Header = 0,
        LiveChallange = 1,
        RallaraAge = 2,
        Champion = 3,
        Player = 4,
        Statistics = 5,
        OnlineLiveChallange = 6,
        ListOnlineChallange = 7,
        OtherChampions = 8,
        AllPlayersTitle = 9,
        Bottom = 10,
        Footer = 11,
        FriendPlayer = 12,
        GameCenterTitle = 13,
        GlobalPlayer = 14,
        GooglePlayTitle = 15,
        HighestRatedLastMonth = 16,
        LastMonthTab = 17,
        LeaderBoardButton = 18,
        LocalPlayer = 19,
        MonthlyTab = 20,
        Normal = 21,
        OverallTab = 22,
        YourFriendsTitle = 23,
    }
}
