/*
 * Flags, so both together equal 3. No member is named for 0.
 */
using System;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    [Flags]
    public enum UserRegistrationResult
    {
        Registered = 1,
        LoggedIn = 2
    }
}
