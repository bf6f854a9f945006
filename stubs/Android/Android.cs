// Stand-in for the Android framework (Mono.Android): only the types and members that the app calls,
// plus Device, the phone's system side that launches activities and records what leaves the app.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Util;
using Android.Views;
using SkiaSharp;

namespace Java.Lang
{
    public class Object : Android.Runtime.IJavaObject
    {
    }

    public class IllegalArgumentException : Exception
    {
        public IllegalArgumentException (string message) : base (message)
        {
        }

        public void PrintStackTrace () => Console.Error.WriteLine (this);
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public static string Separator => "/";

        public File (string path) => AbsolutePath = Path.GetFullPath (path);

        public string AbsolutePath { get; }
    }
}

namespace Android
{
    public static class Resource
    {
        public static class Id
        {
            // The toolbar's Up arrow.
            public const int Home = 0x0102002c;
        }
    }
}

namespace Android.Runtime
{
    public interface IJavaObject
    {
    }

    /// <summary>Names the app's Resource class, where its ids stand.</summary>
    [AttributeUsage (AttributeTargets.Assembly)]
    public sealed class ResourceDesignerAttribute : Attribute
    {
        public ResourceDesignerAttribute (string fullName) => FullName = fullName;

        public string FullName { get; }
    }
}

namespace Android.Util
{
    public interface IAttributeSet
    {
        string GetAttributeValue (string namespaceUri, string name);
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        readonly string text;

        Uri (string text) => this.text = text;

        public static Uri Parse (string uriString) => new Uri (uriString);

        public override string ToString () => text;
    }
}

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
    }

    public static class Environment
    {
        public const string DirectoryPictures = "Pictures";

        /// <summary>A folder under EXTERNAL_STORAGE, else under the system temp folder.</summary>
        public static Java.IO.File GetExternalStoragePublicDirectory (string type) =>
            new Java.IO.File (Path.Combine (ExternalStorageDirectory.AbsolutePath, type));

        public static Java.IO.File ExternalStorageDirectory =>
            new Java.IO.File (System.Environment.GetEnvironmentVariable ("EXTERNAL_STORAGE") ?? Path.GetTempPath ());
    }

    /// <summary>Thrown from Android 7 on when a file:// Uri leaves the app in an intent.</summary>
    public class FileUriExposedException : Exception
    {
        public FileUriExposedException (string message) : base (message)
        {
        }
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Portrait = 1,
    }
}

namespace Android.Content.Res
{
    /// <summary>The app's resources: ids from its Resource class, files from its Resources folder.</summary>
    public class Resources
    {
        readonly string folder;
        readonly Dictionary<int, (string Type, string Name)> names = new ();
        readonly Dictionary<(string Type, string Name), int> ids = new ();
        readonly Dictionary<string, string> strings;

        internal Resources (Assembly app)
        {
            var designer = app.GetType (app.GetCustomAttribute<Runtime.ResourceDesignerAttribute> ().FullName);
            foreach (var type in designer.GetNestedTypes ())
                foreach (var field in type.GetFields ()) {
                    var key = (type.Name.ToLowerInvariant (), field.Name);
                    names[(int) field.GetValue (null)] = key;
                    ids[key] = (int) field.GetValue (null);
                }
            var root = Path.GetDirectoryName (app.Location);
            folder = Path.Combine (root, "Resources");
            strings = XDocument.Load (Path.Combine (folder, "values", "Strings.xml")).Root.Elements ("string")
                .ToDictionary (e => (string) e.Attribute ("name"), e => e.Value);
            Manifest = XDocument.Load (Path.Combine (root, "Properties", "AndroidManifest.xml")).Root;
            PackageName = (string) Manifest.Attribute ("package");
        }

        internal XElement Manifest { get; }

        internal string PackageName { get; }

        /// <summary>
        /// An unknown id throws KeyNotFoundException in this stub, as does GetResourceEntryName
        /// below, whereas Android throws Resources.NotFoundException.
        /// </summary>
        public string GetString (int id) => strings[GetResourceEntryName (id)];

        public string GetResourceEntryName (int resid) => names[resid].Name;

        /// <summary>0 where the package holds no resource of that name and type.</summary>
        public int GetIdentifier (string name, string defType, string defPackage) =>
            defPackage == PackageName && ids.TryGetValue ((defType, name), out var id) ? id : 0;

        /// <summary>The id that a reference such as "@+id/pager" or "@string/x" names.</summary>
        internal int Reference (string reference)
        {
            var parts = reference.TrimStart ('@', '+').Split ('/');
            return GetIdentifier (parts[1], parts[0], PackageName);
        }

        internal string File (int id, string extension) => Path.Combine (folder, names[id].Type, names[id].Name + extension);

        internal XElement Xml (int id) => XDocument.Load (File (id, ".xml")).Root;
    }
}

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags
    {
        GrantReadUriPermission = 0x1,
        ClearWhenTaskReset = 0x80000,
        NewTask = 0x10000000,
    }

    public class Context : Java.Lang.Object
    {
        public Resources Resources => App.Device.Resources;

        public string PackageName => Resources.PackageName;

        public string GetString (int resId) => Resources.GetString (resId);

        public void StartActivity (Intent intent) => App.Device.StartActivity (intent);
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionAttachData = "android.intent.action.ATTACH_DATA";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string ExtraStream = "android.intent.extra.STREAM";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraIntent = "android.intent.extra.INTENT";
        public const string ExtraTitle = "android.intent.extra.TITLE";

        public Intent (string action) => Action = action;

        /// <summary>An intent for one of the app's own activities.</summary>
        public Intent (Context packageContext, System.Type type) => Component = type;

        public string Action { get; }
        public System.Type Component { get; }
        public Android.Net.Uri Data { get; private set; }
        public string Type { get; private set; }
        public List<string> Categories { get; } = new ();
        public ActivityFlags Flags { get; private set; }
        public Dictionary<string, object> Extras { get; } = new ();

        Intent With (Action change)
        {
            change ();
            return this;
        }

        public Intent PutExtra (string name, object value) => With (() => Extras[name] = value);

        public string GetStringExtra (string name) => Extras.GetValueOrDefault (name) as string;

        public Intent SetData (Android.Net.Uri data) => With (() => Data = data);

        public Intent SetType (string type) => With (() => Type = type);

        public Intent SetDataAndType (Android.Net.Uri data, string type) => SetData (data).SetType (type);

        public Intent AddCategory (string category) => With (() => Categories.Add (category));

        public Intent SetFlags (ActivityFlags flags) => With (() => Flags = flags);

        public Intent AddFlags (ActivityFlags flags) => SetFlags (Flags | flags);

        public static Intent CreateChooser (Intent target, string title) =>
            new Intent (ActionChooser).PutExtra (ExtraIntent, target).PutExtra (ExtraTitle, title);

        /// <summary>
        /// The text differs from Android's Intent.toString, which wraps the fields in braces with
        /// short keys such as act= and cat=.
        /// </summary>
        public override string ToString ()
        {
            var parts = new List<string> { Action ?? Component?.Name };
            if (Data != null) parts.Add ("data=" + Data);
            if (Type != null) parts.Add ("type=" + Type);
            parts.AddRange (Categories.Select (c => "category=" + c));
            if (Flags != 0) parts.Add ("flags=" + Flags);
            parts.AddRange (Extras.Select (e => e.Key + "=" + (e.Value is Intent ? "{" + e.Value + "}" : e.Value)));
            return string.Join (" ", parts);
        }
    }
}

namespace Android.App
{
    [AttributeUsage (AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Theme { get; set; }
        public string Icon { get; set; }
        public bool MainLauncher { get; set; }
        public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
        public System.Type ParentActivity { get; set; }
    }

    public class Application : Context
    {
        public static Context Context { get; internal set; }
    }

    public class Activity : Context
    {
        public Intent Intent { get; set; }

        public string Title { get; internal set; }

        /// <summary>The toolbar menu that the device handed to OnCreateOptionsMenu.</summary>
        public Menu OptionsMenu { get; internal set; }

        public MenuInflater MenuInflater => new MenuInflater (this);

        /// <summary>
        /// Android throws SuperNotCalledException when an activity's OnCreate does not call
        /// base.OnCreate; this empty stub checks nothing.
        /// </summary>
        protected internal virtual void OnCreate (Android.OS.Bundle savedInstanceState)
        {
        }

        public virtual bool OnCreateOptionsMenu (IMenu menu) => true;

        public virtual bool OnOptionsItemSelected (IMenuItem item) => false;

        /// <summary>The views that SetContentView inflated.</summary>
        public View ContentView { get; private set; }

        public void SetContentView (int layoutResID) => ContentView = LayoutInflater.From (this).Inflate (layoutResID, null, false);

        public View FindViewById (int id) => ContentView?.FindViewById (id);

        public T FindViewById<T> (int id) where T : View => (T) FindViewById (id);

        /// <summary>
        /// Only drops the activity from the back stack at once; Android finishes it later and runs
        /// OnPause, OnStop and OnDestroy, which this stub does not have.
        /// </summary>
        public void Finish () => Device.Activities.Remove (this);
    }

    /// <summary>
    /// The phone's system side: launches the app, keeps the back stack of its activities, and
    /// records the intents sent to other apps and the interstitials shown.
    /// </summary>
    public static class Device
    {
        public static Assembly App { get; private set; }
        public static Resources Resources { get; private set; }
        public static List<Activity> Activities { get; } = new ();
        public static List<Intent> Sent { get; } = new ();
        public static List<string> Shown { get; } = new ();

        public static Activity Top => Activities.LastOrDefault ();

        /// <summary>Starts the activity whose [Activity] says MainLauncher = true, as the launcher does.</summary>
        public static Activity Launch (Assembly app)
        {
            App = app;
            Resources = new Resources (app);
            Application.Context = new Application ();
            Activities.Clear ();
            Sent.Clear ();
            Shown.Clear ();
            var main = app.GetTypes ().Single (t => t.GetCustomAttribute<ActivityAttribute> ()?.MainLauncher == true);
            StartActivity (new Intent (Application.Context, main));
            return Top;
        }

        internal static void StartActivity (Intent intent)
        {
            // Android hands an intent without a component to another app and throws
            // ActivityNotFoundException when none takes it; here every such intent is recorded in
            // Sent.
            if (intent.Component == null) {
                RefuseFileUris (intent);
                Sent.Add (intent);
                return;
            }
            var activity = (Activity) Activator.CreateInstance (intent.Component);
            activity.Intent = intent;
            // The Label must be a "@string/name" reference here, and a missing label throws;
            // Android also takes plain text as a label and falls back to the app's label when
            // there is none.
            activity.Title = Resources.GetString (Resources.Reference (intent.Component.GetCustomAttribute<ActivityAttribute> ().Label));
            Activities.Add (activity);
            // OnCreate and the options menu both run before StartActivity returns; Android starts
            // the activity after the caller's code returns and runs OnStart and OnResume first,
            // which this stub never calls.
            activity.OnCreate (null);
            activity.OptionsMenu = new Menu (activity.OnOptionsItemSelected);
            activity.OnCreateOptionsMenu (activity.OptionsMenu);
        }

        // As Android 7 and later do for an app that targets them: a file:// Uri may not leave the app,
        // neither in an intent nor in the one that a chooser wraps.
        static void RefuseFileUris (Intent intent)
        {
            foreach (var uri in new[] { intent.Data, intent.Extras.GetValueOrDefault (Intent.ExtraStream) })
                if (uri?.ToString ().StartsWith ("file://") == true)
                    throw new Android.OS.FileUriExposedException (uri + " exposed beyond app through Intent");
            if (intent.Extras.GetValueOrDefault (Intent.ExtraIntent) is Intent target)
                RefuseFileUris (target);
        }
    }
}

namespace Android.Views
{
    public class View : Java.Lang.Object
    {
        public View (Context context) => Context = context;

        /// <summary>As the inflater builds it: takes its android:id.</summary>
        public View (Context context, IAttributeSet attrs) : this (context)
        {
            var id = attrs.GetAttributeValue (LayoutInflater.AndroidNamespace, "id");
            if (id != null)
                Id = context.Resources.Reference (id);
        }

        public Context Context { get; }

        /// <summary>
        /// A view without an android:id keeps 0 here, while Android gives it NO_ID, -1, so
        /// FindViewById(0) in this stub can match any such view.
        /// </summary>
        public int Id { get; set; }

        public event EventHandler Click;

        public bool PerformClick ()
        {
            Click?.Invoke (this, EventArgs.Empty);
            return Click != null;
        }

        public virtual View FindViewById (int id) => Id == id ? this : null;

        public T FindViewById<T> (int id) where T : View => (T) FindViewById (id);
    }

    public class ViewGroup : View
    {
        public ViewGroup (Context context) : base (context)
        {
        }

        public ViewGroup (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        public class LayoutParams
        {
            public const int MatchParent = -1;
        }

        public List<View> Children { get; } = new ();

        public void AddView (View child) => Children.Add (child);

        /// <summary>
        /// Ignores the width and height; Android sets them as the child's layout params.
        /// </summary>
        public void AddView (View child, int width, int height) => AddView (child);

        public void RemoveView (View view) => Children.Remove (view);

        public override View FindViewById (int id) =>
            base.FindViewById (id) ?? Children.Select (c => c.FindViewById (id)).FirstOrDefault (v => v != null);
    }

    /// <summary>Builds views from layout XML, each with its (Context, IAttributeSet) constructor.</summary>
    public class LayoutInflater
    {
        internal const string AndroidNamespace = "http://schemas.android.com/apk/res/android";

        readonly Context context;

        LayoutInflater (Context context) => this.context = context;

        public static LayoutInflater From (Context context) => new LayoutInflater (context);

        /// <summary>
        /// Ignores root and attachToRoot, so the view is never added to root here; Android, with
        /// attachToRoot true, adds it and returns root instead.
        /// </summary>
        public View Inflate (int resource, ViewGroup root, bool attachToRoot) => Create (context.Resources.Xml (resource));

        View Create (XElement element)
        {
            // Plain names are android.widget views; support, ads and app views come by full Java name.
            var name = element.Name.LocalName.Contains ('.') ? element.Name.LocalName.Replace ("com.google.", "") : "android.widget." + element.Name.LocalName;
            var type = new[] { typeof (View).Assembly, Android.App.Device.App }.SelectMany (a => a.GetTypes ())
                .First (t => string.Equals (t.FullName, name, StringComparison.OrdinalIgnoreCase));
            var view = (View) Activator.CreateInstance (type, context, new Attributes (element));
            foreach (var child in element.Elements ())
                ((ViewGroup) view).AddView (Create (child));
            return view;
        }

        class Attributes : IAttributeSet
        {
            readonly XElement element;

            public Attributes (XElement element) => this.element = element;

            public string GetAttributeValue (string namespaceUri, string name) => (string) element.Attribute (XName.Get (name, namespaceUri));
        }
    }

    public class MotionEvent
    {
        public MotionEvent (int pointerCount, int actionIndex)
        {
            PointerCount = pointerCount;
            ActionIndex = actionIndex;
        }

        public int PointerCount { get; }

        public int ActionIndex { get; }
    }

    public interface IMenuItem
    {
        int ItemId { get; }
        string Title { get; }
        bool IsVisible { get; }
        IMenuItem SetVisible (bool visible);
        IMenuItem SetChecked (bool @checked);
    }

    public interface IMenu
    {
        IMenuItem FindItem (int id);
        bool PerformIdentifierAction (int id, int flags);
    }

    public class MenuItem : IMenuItem
    {
        public MenuItem (int itemId, string title)
        {
            ItemId = itemId;
            Title = title;
        }

        public int ItemId { get; }
        public string Title { get; }
        public bool IsVisible { get; private set; } = true;
        public bool IsChecked { get; private set; }

        public IMenuItem SetVisible (bool visible)
        {
            IsVisible = visible;
            return this;
        }

        public IMenuItem SetChecked (bool @checked)
        {
            IsChecked = @checked;
            return this;
        }
    }

    /// <summary>A menu whose chosen items go to one handler.</summary>
    public class Menu : IMenu
    {
        readonly Func<IMenuItem, bool> selected;

        public Menu (Func<IMenuItem, bool> selected) => this.selected = selected;

        public List<IMenuItem> Items { get; } = new ();

        public IMenuItem FindItem (int id) => Items.FirstOrDefault (i => i.ItemId == id);

        public bool PerformIdentifierAction (int id, int flags) => FindItem (id) is IMenuItem item && selected (item);
    }

    public class MenuInflater
    {
        readonly Context context;

        public MenuInflater (Context context) => this.context = context;

        public void Inflate (int menuRes, IMenu menu)
        {
            foreach (var item in context.Resources.Xml (menuRes).Elements ("item"))
                ((Menu) menu).Items.Add (new MenuItem (context.Resources.Reference ((string) item.Attribute (XName.Get ("id", LayoutInflater.AndroidNamespace))),
                    (string) item.Attribute (XName.Get ("title", LayoutInflater.AndroidNamespace))));
        }
    }
}

namespace Android.Widget
{
    public class FrameLayout : ViewGroup
    {
        public FrameLayout (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }
    }

    public class Toolbar : ViewGroup
    {
        public Toolbar (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }
    }

    public class TextView : View
    {
        public TextView (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        public string Text { get; set; }
    }

    public class ImageView : View
    {
        public ImageView (Context context) : base (context)
        {
        }

        public ImageView (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        public enum ScaleType
        {
            CenterCrop,
        }

        /// <summary>The drawable shown, 0 for none.</summary>
        public int ImageResource { get; private set; }

        public void SetImageResource (int resId) => ImageResource = resId;

        // Nothing is drawn here, so how the image would be scaled changes nothing.
        public void SetScaleType (ScaleType scaleType)
        {
        }
    }
}

namespace Android.Graphics
{
    public class Bitmap : Java.Lang.Object
    {
        readonly SKBitmap bitmap;

        internal Bitmap (SKBitmap bitmap) => this.bitmap = bitmap;

        public enum CompressFormat
        {
            Jpeg,
        }

        public bool Compress (CompressFormat format, int quality, Stream stream) => bitmap.Encode (stream, SKEncodedImageFormat.Jpeg, quality);

        /// <summary>Frees the pixels at once.</summary>
        public void Recycle () => bitmap.Dispose ();
    }

    public static class BitmapFactory
    {
        /// <summary>
        /// Reads only a .png file; Android decodes a drawable whatever image format it is stored
        /// in.
        /// </summary>
        public static Bitmap DecodeResource (Resources res, int id) => new Bitmap (SKBitmap.Decode (res.File (id, ".png")));
    }
}
