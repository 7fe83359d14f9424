namespace IXTADOR.IxneLio.Shared.Business
{
    public enum ProductTypes
    {
        // Currency types
        Gold = 1,
        /// <summary>
        /// Grouped by kind in comments; the numbers, not the order, are what matter.
        /// </summary>
        GoldBundle = 2,
        Energy = 3,
        EnergyBundle = 4,

        // Store types
        TrainingVideo = 5,
        ExtraLevels = 6,
        BoardDesign = 7,
        Hint = 8,
        /// <summary>
        /// Numbering skips 9 and 14, so values are fixed by number and must not be renumbered.
        /// </summary>
        Undo = 10,
        Magnometer = 11,
        StarterPackBundle = 12,

        // Internal products
        ChessPieces = 13,
        Chessboard = 15,
        ChessboardBundle = 16,
        TrainingVideoBundle = 17,
        RandomReward = 18,

        // Ordinary physical product
        DefaultPhysical = 19,
        
        //AdFree
        AdFree = 20,


        // Default must be last
        Default = 0
    }
}
