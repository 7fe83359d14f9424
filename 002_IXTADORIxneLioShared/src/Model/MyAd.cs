/*
 * Abstract base ad that stores its AdType once and leaves the category and unit ids to subclasses.
 */
using IXTADOR.IxneLio.Shared.Model;
using Cirrious.MvvmCross.ViewModels;
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.Model {
    public abstract class MyAd : IMyAd {
        
        public AdType MyAdType { get; }
        public abstract AdCategory MyAdCategory { get; }
        public abstract string TestAdUnitId { get; }
        public abstract string AdUnitId { get; }

        /// <summary>
        /// The private parameterless constructor forces every subclass to supply an AdType through
        /// the protected one.
        /// </summary>
        private MyAd() {}

        protected MyAd(AdType type)
        {
            MyAdType = type;
        }
    }
}
