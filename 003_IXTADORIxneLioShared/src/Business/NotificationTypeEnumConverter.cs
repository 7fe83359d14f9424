namespace IXTADOR.IxneLio.Shared.Business
{
    /// <summary>
    /// Reads and writes a NotificationType as its integer value; a null or unknown value is read
    /// as General.
    /// </summary>
    public class NotificationTypeEnumConverter : EnumConverterDefaultsZero
    {
        public NotificationTypeEnumConverter()
        {
            this.EnumType = typeof(NotificationType);
        }
    }
}
