// Stand-in for Xamarin.Android's Java.Lang, Java.Util, Java.IO and Java.Interop bindings: plain .NET objects, no Java VM behind them.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Java.Interop
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
    public class ExportAttribute : Attribute { public ExportAttribute() { } }
}

namespace Java.Lang
{
    public class Object : IJavaObject, IDisposable
    {
        /// <summary>
        /// Handle here is a number from a shared counter, unlike Xamarin.Android, where it is a JNI
        /// reference to a Java object.
        /// </summary>
        public Object() { Handle = new IntPtr(System.Threading.Interlocked.Increment(ref next)); }
        public Object(IntPtr handle, JniHandleOwnership transfer) { Handle = handle; }
        static long next;
        public IntPtr Handle { get; protected set; }
        public bool IsDisposed { get; private set; }
        public void Dispose() { Dispose(true); IsDisposed = true; }
        /// <summary>
        /// Empty in this stub: nothing is released, unlike Xamarin.Android, which drops the JNI
        /// reference.
        /// </summary>
        protected virtual void Dispose(bool disposing) { }
        public static implicit operator Object(string s) => s == null ? null : new String(s);
        public static implicit operator Object(int v) => new Integer(v);
        public static implicit operator Object(float v) => new Float(v);
        public static explicit operator int(Object o) => o is Integer i ? i.Value : System.Convert.ToInt32(o?.ToString());
        public static explicit operator float(Object o) => o is Float f ? f.Value : o is Integer i ? i.Value : System.Convert.ToSingle(o?.ToString(), System.Globalization.CultureInfo.InvariantCulture);
    }
    public interface ICharSequence : IJavaObject, IEnumerable<char> { int Length(); string ToString(); }
    public sealed class String : Object, ICharSequence
    {
        readonly string value;
        public String(string value) { this.value = value ?? ""; }
        public int Length() => value.Length;
        public override string ToString() => value;
        public IEnumerator<char> GetEnumerator() => value.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => value.GetEnumerator();
        public override bool Equals(object obj) => obj is String s && s.value == value;
        public override int GetHashCode() => value.GetHashCode();
    }
    public class Integer : Object { public Integer(int v) { Value = v; } public int Value { get; } public override string ToString() => Value.ToString(); }
    public class Float : Object { public Float(float v) { Value = v; } public float Value { get; } public override string ToString() => Value.ToString(System.Globalization.CultureInfo.InvariantCulture); }
    public class Class : Object
    {
        public Type Type { get; private set; }
        public static Class FromType(Type type) => new Class { Type = type };
        public Java.Lang.Reflect.Field GetDeclaredField(string name) => new Java.Lang.Reflect.Field(Type, name);
    }
    public class Throwable : System.Exception, IJavaObject
    {
        public Throwable() { } public Throwable(string message) : base(message) { } public Throwable(string message, System.Exception inner) : base(message, inner) { }
        public void Dispose() { }
        public void PrintStackTrace() => Console.Error.WriteLine(this);
    }
    public class Exception : Throwable { public Exception() { } public Exception(string message) : base(message) { } public Exception(string message, System.Exception inner) : base(message, inner) { } }
    public class RuntimeException : Exception { public RuntimeException() { } public RuntimeException(string message) : base(message) { } }
    public class IllegalStateException : RuntimeException { public IllegalStateException() { } public IllegalStateException(string message) : base(message) { } }
    public class UnsupportedOperationException : RuntimeException { public UnsupportedOperationException(string message) : base(message) { } }
    public class IllegalArgumentException : RuntimeException { public IllegalArgumentException() { } public IllegalArgumentException(string message) : base(message) { } }
    public class Error : Throwable { public Error(string message) : base(message) { } }
    public class VirtualMachineError : Error { public VirtualMachineError(string message) : base(message) { } }
    public class UnknownError : VirtualMachineError { public UnknownError(string message) : base(message) { } }
    public static class JavaSystem { public static long CurrentTimeMillis() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); }
}

namespace Java.Lang.Reflect
{
    /// <summary>A static field, reached by its Java name (MONOSPACE) or .NET name (Monospace) on the .NET type.</summary>
    public class Field : Java.Lang.Object
    {
        readonly System.Reflection.PropertyInfo property; readonly System.Reflection.FieldInfo field;
        internal Field(Type type, string name)
        {
            const System.Reflection.BindingFlags f = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase;
            // This stub looks up .NET properties first, with underscores stripped and case
            // ignored, then fields, unlike Java, which looks up the declared field by its exact
            // name.
            property = type?.GetProperty(name.Replace("_", ""), f); field = property == null ? type?.GetField(name, f) : null;
            if (property == null && field == null) throw new NoSuchFieldException(name);
        }
        public bool Accessible { get; set; }
        /// <summary>
        /// This stub ignores Accessible, unlike Java, which throws IllegalAccessException for an
        /// inaccessible field.
        /// </summary>
        public void Set(Java.Lang.Object obj, Java.Lang.Object value) { if (property != null) property.SetValue(obj, value); else field.SetValue(obj, value); }
    }
    public class NoSuchFieldException : Java.Lang.Exception { public NoSuchFieldException(string name) : base(name) { } }
}

namespace Java.Util
{
    public class Locale : Java.Lang.Object
    {
        readonly System.Globalization.CultureInfo culture;
        public Locale(string language, string country) { Language = language ?? ""; Country = country ?? ""; try { culture = new System.Globalization.CultureInfo(Country.Length > 0 ? Language + "-" + Country : Language); } catch { culture = System.Globalization.CultureInfo.InvariantCulture; } }
        public static Locale Default { get; set; } = new Locale("en", "US");
        public string Language { get; }
        public string Country { get; }
        /// <summary>
        /// This stub always gives the English name, unlike Java, which uses the default locale's
        /// language.
        /// </summary>
        public string DisplayCountry => Country.Length == 0 ? "" : TryRegion()?.EnglishName ?? Country;
        /// <summary>
        /// This stub falls back to the two-letter code when no three-letter code exists, unlike
        /// Java, which throws MissingResourceException.
        /// </summary>
        public string ISO3Country => Country.Length == 0 ? "" : TryRegion()?.ThreeLetterISORegionName ?? Country;
        System.Globalization.RegionInfo TryRegion() { try { return new System.Globalization.RegionInfo(Country); } catch { return null; } }
        /// <summary>
        /// This stub lists only language-country pairs, unlike Java, which also includes
        /// language-only locales.
        /// </summary>
        public static Locale[] GetAvailableLocales()
        {
            var list = new List<Locale>();
            foreach (var c in System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.SpecificCultures))
            {
                var parts = c.Name.Split('-');
                if (parts.Length == 2 && parts[1].Length == 2) list.Add(new Locale(parts[0], parts[1]));
            }
            return list.ToArray();
        }
        public override string ToString() => Country.Length > 0 ? Language + "_" + Country : Language;
    }
    public class MissingResourceException : Java.Lang.RuntimeException { }
    public class Date : Java.Lang.Object { public Date(long time) { Time = time; } public long Time { get; set; } }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string path) { AbsolutePath = System.IO.Path.GetFullPath(path); }
        public File(File dir, string name) : this(System.IO.Path.Combine(dir.AbsolutePath, name)) { }
        public File(string dir, string name) : this(System.IO.Path.Combine(dir, name)) { }
        public string AbsolutePath { get; }
        public string Name => System.IO.Path.GetFileName(AbsolutePath);
        public bool Exists() => System.IO.File.Exists(AbsolutePath) || System.IO.Directory.Exists(AbsolutePath);
        public bool CreateNewFile() { if (Exists()) return false; System.IO.File.WriteAllBytes(AbsolutePath, new byte[0]); return true; }
        /// <summary>
        /// This stub deletes only files, unlike Java, which also deletes empty directories.
        /// </summary>
        public bool Delete() { if (System.IO.File.Exists(AbsolutePath)) { System.IO.File.Delete(AbsolutePath); return true; } return false; }
        public override string ToString() => AbsolutePath;
    }
    public class OutputStream : Java.Lang.Object
    {
        public virtual void Write(byte[] buffer) => Write(buffer, 0, buffer.Length);
        public virtual void Write(byte[] buffer, int offset, int count) { }
        public virtual void Flush() { }
        public virtual void Close() { }
    }
    public class FileOutputStream : OutputStream
    {
        readonly System.IO.FileStream stream;
        public FileOutputStream(File file) { stream = new System.IO.FileStream(file.AbsolutePath, System.IO.FileMode.Create); }
        public override void Write(byte[] buffer, int offset, int count) => stream.Write(buffer, offset, count);
        public override void Flush() => stream.Flush();
        public override void Close() => stream.Dispose();
    }
}
