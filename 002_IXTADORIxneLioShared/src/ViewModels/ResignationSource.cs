/*
 * Enumerates the two contexts, PlayMe and InGame, that a resignation can come from.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels {
    public enum ResignationSource {
        PlayMe, InGame
    }
}
