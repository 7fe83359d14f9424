namespace Chess
{
    /// <summary>
    /// Why a game ended. The board controller and the game screen use different names for the
    /// same reasons, so each pair shares one value.
    /// </summary>
    public enum GameTerminationReason
    {
        Checkmate,
        Stalemate,
        MaterialDraw,
        Material = MaterialDraw,
        Repetition,
        Move50,
        Rule50 = Move50,
        Agreement,
        Resignation,
        Resign = Resignation
    }
}
