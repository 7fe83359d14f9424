/*
 * Sign-in providers, numbered 0 to 2 in declaration order.
 */
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;

namespace IXTADOR.IxneLio.Shared.Services
{
    public enum LoginProvider
    {
        Facebook,
        Twitter,
        Google
    }
}
