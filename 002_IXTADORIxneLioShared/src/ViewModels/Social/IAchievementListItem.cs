/*
 * One achievement row, giving its AchievementRowType and Achievement and whether it is completed.
 */
using IXTADOR.IxneLio.Shared.Business;

namespace IXTADOR.IxneLio.Shared.ViewModels.Social
{
    using IXTADOR.IxneLio.Shared.Business;

    public interface IAchievementListItem
    {
        AchievementRowType RowType { get; }

        Achievement Achievement { get; }

        bool Completed();
    }
}
