/*
 * Encodes a Bitmap as PNG bytes. If Android raises a Java exception during compression, it returns
 * an empty array instead of throwing.
 */
using System.IO;

using Android.Graphics;

namespace IXTADOR.IxneLio.Android.Common
{
    /// <summary>
    /// Class.
    /// </summary>
    public static class BitmapExtension
    {
        public static byte[] ToByteArray(this Bitmap bm)
        {
            try
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    bm.Compress(Bitmap.CompressFormat.Png, 90, stream); //100-best quality
                    return stream.ToArray();
                }
            }
            catch (Java.Lang.Exception e)
            {
                e.PrintStackTrace();
            }

            // Callers get a zero-length array on failure, so they should check Length rather than
            // null.
            return new byte[0];
        }
    }
}
