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

        // Names the shared app uses for the types above
        Crown = Gold,
        Token = Energy,
        Packeage = EnergyBundle,
        Video = TrainingVideo,
        Training = TrainingVideo,
        Bundle = TrainingVideoBundle,
        Levels = ExtraLevels,
        Boards = Chessboard,
        PiecesOfChess = ChessPieces,
        // The shop's brain power tab, which its banner opens to charge brain power
        BrainPoint = EnergyBundle,

        // Types only the shared app names
        Realmoney = 21,
        Subscription = 23,
        SubscriptionBookModel2 = 24,
        PremiumUpgrade = 25,
        UpgradeLevel = 26,
        RandomSelection = 27,
        ManaPack = 28,
        ImmediateLevelUp = 29,
        FreeManaPack = 30,
        ChessHintsPack = 31,
        PrivatePlayCode = 32,
        ChallengeUnlimited = 33,
        Spellbook = 34,
        UnLimitedSingePlayGames = 35,
        ProAccountUnlimitedGames = 36,
        RefundableEconomySetOfManaBooks = 37,


        // Default must be last
        Default = 0
    }
}
