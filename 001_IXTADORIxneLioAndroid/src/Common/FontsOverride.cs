using Android.Content;
using Android.Graphics;

namespace IXTADOR.IxneLio.Android.Common
{
    /// <summary>
    /// Replaces one of the default typefaces with a font from the assets, so every view that uses
    /// that default draws with it.
    /// </summary>
    public static class FontsOverride
    {
        /// <summary>
        /// staticTypefaceFieldName names the Typeface field to replace, for example "MONOSPACE";
        /// fontAssetName is the font's path in the assets.
        /// </summary>
        public static void SetDefaultFont(Context context, string staticTypefaceFieldName, string fontAssetName)
        {
            var typeface = Typeface.CreateFromAsset(context.Assets, fontAssetName);
            var staticField = Java.Lang.Class.FromType(typeof(Typeface)).GetDeclaredField(staticTypefaceFieldName);
            staticField.Accessible = true;
            staticField.Set(null, typeface);
        }
    }
}
