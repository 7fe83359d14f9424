namespace IXTADOR.IxneLio.Shared.Business
{
    /// <summary>
    /// An owned product; Synced is false until the server has it.
    /// </summary>
    public class Inventory : InternalInventory
    {
        public string PlatformUserId { get; set; }

        public bool Synced { get; set; }
    }
}
