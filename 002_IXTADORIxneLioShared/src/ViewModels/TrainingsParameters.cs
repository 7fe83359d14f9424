/*
 * Plain settable data with no behaviour, grouping one training's display values and its unlocked
 * state.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class TrainingsParameters
    {
        public int Progress { get; set; }
        public string ThumbnailFile { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string Url { get; set; }
        public bool Unlocked { get; set; }
    }
} 
