namespace IXTADOR.IxneLio.Shared.Business.GameCenter.Model
{
    /// <summary>
    /// A game level (age in years) with its mana rewards and the prices of hints, undos and the
    /// magnometer.
    /// </summary>
    public class Level : BaseModel
    {
        public int LevelId { get; set; }

        public int WinMana { get; set; }

        public int DrawMana { get; set; }

        public int LoseMana { get; set; }

        public int hintPrice { get; set; }

        public int undoPrice { get; set; }

        public int magnometerPrice { get; set; }
    }
}
