namespace IXTADOR.IxneLio.Android.Views
{
    /// <summary>
    /// Enum.
    /// </summary>
    public enum GameViewTypes
    {
        /// <summary>
        /// The small.
        /// </summary>
        Small,

        /// <summary>
        /// The medium.
        /// </summary>
        Medium,

        /// <summary>
        /// The big.
        /// </summary>
        Big
    }
}
