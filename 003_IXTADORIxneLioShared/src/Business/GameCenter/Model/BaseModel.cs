namespace IXTADOR.IxneLio.Shared.Business.GameCenter.Model
{
    /// <summary>
    /// Base of the server's table rows.
    /// </summary>
    public class BaseModel
    {
    }
}
