namespace IXTADOR.IxneLio.Shared.Business.ReturnResults
{
    /// <summary>
    /// The signed-in user's e-mail address as hashed by the server.
    /// </summary>
    public class HashEmail : ServiceResult
    {
        public string Encrypted { get; set; }
    }
}
