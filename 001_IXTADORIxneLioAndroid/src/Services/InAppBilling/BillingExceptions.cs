namespace IXTADOR.IxneLio.Shared.Services.InAppBilling
{
    /// <summary>
    /// The user pressed back or canceled a dialog.
    /// </summary>
    public class UserCancelledException : BillingExceptionBase
    {
        public UserCancelledException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// The network connection is down.
    /// </summary>
    public class StoreUavailableException : BillingExceptionBase
    {
        public StoreUavailableException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// This version of the app does not support in-app billing.
    /// </summary>
    public class BillingUnavailable : BillingExceptionBase
    {
        public BillingUnavailable(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// The requested product is not available for purchase.
    /// </summary>
    public class ItemUnavailableException : BillingExceptionBase
    {
        public ItemUnavailableException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// The app is not properly signed or set up, or the request is wrong.
    /// </summary>
    public class DeveloperErrorException : BillingExceptionBase
    {
        public DeveloperErrorException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// An error on the store's side prevented success.
    /// </summary>
    public class FatalErrorException : BillingExceptionBase
    {
        public FatalErrorException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// The product is already owned.
    /// </summary>
    public class ProductAlreadyOwnedException : BillingExceptionBase
    {
        public ProductAlreadyOwnedException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// The product cannot be consumed since it is not owned.
    /// </summary>
    public class UnableToConsumeProductException : BillingExceptionBase
    {
        public UnableToConsumeProductException(string message) : base(message)
        {
        }
    }
}
