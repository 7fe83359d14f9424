namespace IXTADOR.IxneLio.Shared.Business2
{
    /// <summary>
    /// Members number 0 to 2 in declaration order; reordering changes them.
    /// </summary>
    public enum AuthAccessLevel
    {
        Basic,
        User,
        Master,
        // Restores a stored user token, as after a login
        AL_PUBLIC = User
    }
}
