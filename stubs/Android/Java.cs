// Stand-in for the runtime part of Mono.Android (Java.Lang, Java.IO, Android.Runtime, Android.OS,
// Android.Net, Android.Graphics, Android.Util, Android.Content.PM) and for Xamarin.Essentials'
// Android part: the types that the app names, doing their work on this machine.
using System;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("AndroidDevice")]

namespace Java.Lang
{
    /// <summary>
    /// Base of every Java-side object.
    /// </summary>
    public class Object : IDisposable, Android.Runtime.IJavaObject
    {
        public void Dispose() => Dispose(true);

        protected virtual void Dispose(bool disposing) { }
    }
}

namespace Java.IO
{
    /// <summary>
    /// A path in the machine's file system.
    /// </summary>
    public class File : Java.Lang.Object
    {
        public File(string path) { Path = path; }

        public File(File parent, string child) : this(System.IO.Path.Combine(parent.Path, child)) { }

        public File(string parent, string child) : this(System.IO.Path.Combine(parent, child)) { }

        public string Path { get; }
        public string AbsolutePath => System.IO.Path.GetFullPath(Path);
        public string Name => System.IO.Path.GetFileName(Path);

        public bool Exists() => System.IO.File.Exists(Path) || System.IO.Directory.Exists(Path);

        public override string ToString() => Path;
    }
}

namespace Android.Runtime
{
    /// <summary>
    /// Names the app's generated Resource class, whose constants give every resource its id.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class ResourceDesignerAttribute : Attribute
    {
        public ResourceDesignerAttribute(string fullName) { FullName = fullName; }

        public string FullName { get; }
        public bool IsApplication { get; set; }
    }

    /// <summary>
    /// Marks a parameter whose int values were bound as an enum.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute { }

    /// <summary>
    /// An object with a Java peer.
    /// </summary>
    public interface IJavaObject : IDisposable { }
}

namespace Android.OS
{
    /// <summary>
    /// Saved state; the stand-in never saves any, so it is always null when passed in.
    /// </summary>
    public sealed class Bundle : Java.Lang.Object { }

    /// <summary>
    /// A token of a system object, such as a view's window.
    /// </summary>
    public interface IBinder : Android.Runtime.IJavaObject { }
}

namespace Android.Net
{
    /// <summary>
    /// An immutable URI reference.
    /// </summary>
    public class Uri : Java.Lang.Object
    {
        readonly string text;

        Uri(string text) { this.text = text; }

        public static Uri Parse(string uriString) => new Uri(uriString);

        public override string ToString() => text;
    }
}

namespace Android.Graphics
{
    /// <summary>
    /// An ARGB colour.
    /// </summary>
    public struct Color
    {
        public Color(int argb) { Argb = argb; }

        public int Argb { get; }

        public static Color White => new Color(unchecked((int)0xFFFFFFFF));
        public static Color SkyBlue => new Color(unchecked((int)0xFF87CEEB));
        public static Color LightGray => new Color(unchecked((int)0xFFD3D3D3));

        public override string ToString() =>
            Argb == White.Argb ? "White" : Argb == SkyBlue.Argb ? "SkyBlue" : Argb == LightGray.Argb ? "LightGray" : $"#{Argb:X8}";
    }
}

namespace Android.Util
{
    /// <summary>
    /// The attributes of a view as written in its layout.
    /// </summary>
    public interface IAttributeSet { }
}

namespace Android.Content.PM
{
    /// <summary>
    /// Whether a permission was granted.
    /// </summary>
    public enum Permission { Denied = -1, Granted = 0 }
}

namespace Xamarin.Essentials
{
    /// <summary>
    /// Xamarin.Essentials' hooks into the activity; nothing here needs them, so they do nothing.
    /// </summary>
    public static class Platform
    {
        public static void Init(Android.App.Activity activity, Android.OS.Bundle bundle) { }

        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults) { }
    }
}
