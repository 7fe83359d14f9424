namespace IXTADOR.IxneLio.Shared.Business
{
    /// <summary>
    /// Default is 0, so an unassigned platform reads as Default.
    /// </summary>
    public enum Platforms
    {
        Android = 1,
        iOS = 2,
        Ios = iOS,
        Web = 3,
        // Default must be last
        Default = 0
    }
}
