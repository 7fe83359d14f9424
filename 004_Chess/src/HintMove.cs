namespace Chess
{
    /// <summary>
    /// One candidate move of a hint search, with its score from the side to move, the depth it
    /// was searched to and the position key of the search.
    /// </summary>
    public class HintMove
    {
        public int Move { get; private set; }
        public int Score { get; private set; }
        public int Depth { get; private set; }
        public int Key { get; private set; }

        public HintMove(int move, int score, int depth, int key)
        {
            Move = move;
            Score = score;
            Depth = depth;
            Key = key;
        }
    }
}
