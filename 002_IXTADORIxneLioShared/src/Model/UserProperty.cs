using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.Model {
    /// <summary>
    /// AdFreeVersion is an alias sharing AdFree's underlying value.
    /// </summary>
    public enum UserProperty {
        AdFree,
        AdFreeVersion = AdFree
    }
}
