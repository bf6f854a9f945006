// Stand-in for the Android support libraries (Xamarin.Android.Support v4, v7 AppCompat and RecyclerView,
// Design): only the types and members that the app calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Support.V4.App;
using Android.Support.V4.Widget;

namespace Android.Support.V4.App
{
    public class Fragment : Java.Lang.Object
    {
        public Bundle Arguments { get; set; }

        public Activity Activity { get; internal set; }

        public Context Context => Activity;

        public FragmentManager FragmentManager { get; internal set; }

        public Android.Views.View View { get; internal set; }

        public virtual void OnCreate (Bundle savedInstanceState)
        {
        }

        public virtual Android.Views.View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

        public string GetString (int resId) => Context.GetString (resId);

        public void StartActivity (Intent intent) => Activity.StartActivity (intent);
    }

    public class FragmentManager
    {
        readonly Activity activity;
        readonly Dictionary<int, Fragment> added = new ();

        internal FragmentManager (Activity activity) => this.activity = activity;

        public FragmentTransaction BeginTransaction () => new FragmentTransaction (this);

        internal void Replace (int containerViewId, Fragment fragment)
        {
            var container = activity.FindViewById<ViewGroup> (containerViewId)
                ?? throw new Java.Lang.IllegalArgumentException ($"No view found for id 0x{containerViewId:x} for fragment {fragment.GetType ().Name}");
            if (added.TryGetValue (containerViewId, out var previous))
                container.RemoveView (previous.View);
            added[containerViewId] = fragment;
            fragment.Activity = activity;
            fragment.FragmentManager = this;
            // Only OnCreate and OnCreateView run, and the replaced fragment is removed with no
            // callback; Android also runs OnAttach, OnViewCreated, OnStart and OnResume, and tears
            // the old fragment down.
            fragment.OnCreate (null);
            fragment.View = fragment.OnCreateView (LayoutInflater.From (activity), container, null);
            if (fragment.View != null)
                container.AddView (fragment.View);
        }
    }

    public class FragmentTransaction
    {
        readonly FragmentManager manager;
        readonly List<Action> operations = new ();

        internal FragmentTransaction (FragmentManager manager) => this.manager = manager;

        public FragmentTransaction Replace (int containerViewId, Fragment fragment)
        {
            operations.Add (() => manager.Replace (containerViewId, fragment));
            return this;
        }

        /// <summary>Runs the operations now; -1, as nothing goes on the back stack.</summary>
        public int Commit ()
        {
            // Android runs a committed transaction later on the main thread; here the fragments
            // exist as soon as Commit returns.
            operations.ForEach (operation => operation ());
            return -1;
        }
    }
}

namespace Android.Support.V4.View
{
    public abstract class PagerAdapter : Java.Lang.Object
    {
        public abstract int Count { get; }

        public abstract bool IsViewFromObject (Android.Views.View view, Java.Lang.Object objectValue);

        public abstract Java.Lang.Object InstantiateItem (Android.Views.View container, int position);

        public abstract void DestroyItem (Android.Views.View container, int position, Java.Lang.Object objectValue);
    }

    /// <summary>Keeps the current page and its neighbours; pages further away are destroyed.</summary>
    public class ViewPager : ViewGroup
    {
        readonly Dictionary<int, Java.Lang.Object> pages = new ();
        readonly List<IOnPageChangeListener> listeners = new ();
        PagerAdapter adapter;
        int current;

        public ViewPager (Context context) : base (context)
        {
        }

        public ViewPager (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        public interface IOnPageChangeListener
        {
            void OnPageScrollStateChanged (int state);
            void OnPageScrolled (int position, float positionOffset, int positionOffsetPixels);
            void OnPageSelected (int position);
        }

        public PagerAdapter Adapter {
            get => adapter;
            set {
                adapter = value;
                current = 0;
                Populate ();
            }
        }

        /// <summary>Kept within the pages, as Android does.</summary>
        public int CurrentItem {
            get => current;
            set {
                value = Math.Clamp (value, 0, adapter.Count - 1);
                if (value == current)
                    return;
                current = value;
                Populate ();
                // Only OnPageSelected is raised; Android also reports OnPageScrolled and
                // OnPageScrollStateChanged as the page moves.
                listeners.ForEach (listener => listener.OnPageSelected (value));
            }
        }

        /// <summary>The page shown, as the adapter matches it to its object.</summary>
        public Android.Views.View CurrentView => Children.First (child => adapter.IsViewFromObject (child, pages[current]));

        public void AddOnPageChangeListener (IOnPageChangeListener listener) => listeners.Add (listener);

        /// <summary>
        /// Never intercepts here; Android's ViewPager returns true once a horizontal drag starts,
        /// taking the touch from its children.
        /// </summary>
        public virtual bool OnInterceptTouchEvent (MotionEvent ev) =>
            ev.ActionIndex < ev.PointerCount ? false : throw new Java.Lang.IllegalArgumentException ("pointerIndex out of range");

        void Populate ()
        {
            foreach (var position in pages.Keys.Where (p => Math.Abs (p - current) > 1).ToList ()) {
                adapter.DestroyItem (this, position, pages[position]);
                pages.Remove (position);
            }
            if (current < adapter.Count && !pages.ContainsKey (current))
                pages[current] = adapter.InstantiateItem (this, current);
        }
    }
}

namespace Android.Support.V4.Content
{
    /// <summary>content:// Uris for files under the roots that the provider's paths XML names.</summary>
    public class FileProvider
    {
        public static Android.Net.Uri GetUriForFile (Context context, string authority, Java.IO.File file)
        {
            var resources = context.Resources;
            var provider = resources.Manifest.Descendants ("provider").Single (p => (string) p.Attribute (XName.Get ("authorities", LayoutInflater.AndroidNamespace)) == authority);
            var paths = resources.Xml (resources.Reference ((string) provider.Element ("meta-data").Attribute (XName.Get ("resource", LayoutInflater.AndroidNamespace))));
            // Only external-path roots are read, and the relative path goes into the Uri
            // unescaped; Android's FileProvider also knows files-path, cache-path and its other
            // roots, and encodes each path segment.
            foreach (var root in paths.Elements ("external-path")) {
                var relative = System.IO.Path.GetRelativePath (System.IO.Path.Combine (Android.OS.Environment.ExternalStorageDirectory.AbsolutePath, (string) root.Attribute ("path")), file.AbsolutePath);
                if (!relative.StartsWith (".."))
                    return Android.Net.Uri.Parse ($"content://{authority}/{(string) root.Attribute ("name")}/{relative}");
            }
            throw new Java.Lang.IllegalArgumentException ("Failed to find configured root that contains " + file.AbsolutePath);
        }
    }
}

namespace Android.Support.V4.Widget
{
    public class DrawerLayout : ViewGroup
    {
        public DrawerLayout (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        /// <summary>Set when the user pulls the drawer out.</summary>
        public bool IsOpen { get; set; }

        // The toggle follows the drawer as it slides; nothing slides here.
        public void AddDrawerListener (Android.Support.V7.App.ActionBarDrawerToggle listener)
        {
        }

        public void CloseDrawers () => IsOpen = false;
    }
}

namespace Android.Support.V7.App
{
    public class AppCompatActivity : Activity
    {
        FragmentManager fragments;

        public FragmentManager SupportFragmentManager => fragments ??= new FragmentManager (this);

        public ActionBar SupportActionBar { get; private set; }

        public void SetSupportActionBar (Android.Support.V7.Widget.Toolbar toolbar) => SupportActionBar = new ActionBar ();

        /// <summary>The Up arrow, where it shows, finishes the activity and goes back to its parent.</summary>
        public override bool OnOptionsItemSelected (IMenuItem item)
        {
            // Any activity with the Up arrow shown finishes here; Android goes up only when the
            // activity declares a parent, and otherwise leaves the item unhandled.
            if (item.ItemId != Android.Resource.Id.Home || SupportActionBar?.HomeAsUp != true)
                return false;
            Finish ();
            return true;
        }
    }

    public class ActionBar
    {
        internal bool HomeAsUp { get; private set; }

        public void SetDisplayHomeAsUpEnabled (bool showHomeAsUp) => HomeAsUp = showHomeAsUp;

        // A toolbar's Up arrow takes taps whenever it shows.
        public void SetHomeButtonEnabled (bool enabled)
        {
        }
    }

    public class ActionBarDrawerToggle
    {
        readonly Activity activity;
        readonly int openDrawerContentDescRes;
        readonly int closeDrawerContentDescRes;

        public ActionBarDrawerToggle (Activity activity, DrawerLayout drawerLayout, Android.Support.V7.Widget.Toolbar toolbar, int openDrawerContentDescRes, int closeDrawerContentDescRes)
        {
            this.activity = activity;
            this.openDrawerContentDescRes = openDrawerContentDescRes;
            this.closeDrawerContentDescRes = closeDrawerContentDescRes;
        }

        /// <summary>Reads the drawer icon's two descriptions: a wrong id fails here, as on Android.</summary>
        public void SyncState ()
        {
            activity.GetString (openDrawerContentDescRes);
            activity.GetString (closeDrawerContentDescRes);
        }
    }
}

namespace Android.Support.V7.Widget
{
    public class Toolbar : ViewGroup
    {
        public Toolbar (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }
    }

    /// <summary>Binds one holder a position; their item views are its children, in order.</summary>
    public class RecyclerView : ViewGroup
    {
        public RecyclerView (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        public abstract class LayoutManager : Java.Lang.Object
        {
        }

        public abstract class Adapter : Java.Lang.Object
        {
            public abstract int ItemCount { get; }

            public abstract ViewHolder OnCreateViewHolder (ViewGroup parent, int viewType);

            public abstract void OnBindViewHolder (ViewHolder holder, int position);
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder (View itemView) => ItemView = itemView;

            public View ItemView { get; }

            public int LayoutPosition { get; internal set; }
        }

        // The items keep their order whatever the layout; columns are only drawn.
        public void SetLayoutManager (LayoutManager layout)
        {
        }

        public void SetAdapter (Adapter adapter)
        {
            Children.Clear ();
            // Binds every item at once; Android creates and binds holders only for the rows in
            // view, during layout, and reuses them.
            for (int position = 0; position < adapter.ItemCount; position++) {
                var holder = adapter.OnCreateViewHolder (this, 0);
                holder.LayoutPosition = position;
                adapter.OnBindViewHolder (holder, position);
                AddView (holder.ItemView);
            }
        }
    }

    public class GridLayoutManager : RecyclerView.LayoutManager
    {
        public GridLayoutManager (Context context, int spanCount)
        {
        }
    }
}

namespace Android.Support.Design.Widget
{
    /// <summary>The drawer's menu; choosing an item raises NavigationItemSelected.</summary>
    public class NavigationView : Android.Widget.FrameLayout
    {
        public NavigationView (Context context, IAttributeSet attrs) : base (context, attrs) => Menu = new Menu (Select);

        public Menu Menu { get; }

        public event EventHandler<NavigationItemSelectedEventArgs> NavigationItemSelected;

        public void InflateMenu (int resId) => new MenuInflater (Context).Inflate (resId, Menu);

        bool Select (IMenuItem item)
        {
            NavigationItemSelected?.Invoke (this, new NavigationItemSelectedEventArgs (item));
            return true;
        }

        public class NavigationItemSelectedEventArgs : EventArgs
        {
            public NavigationItemSelectedEventArgs (IMenuItem menuItem) => MenuItem = menuItem;

            public IMenuItem MenuItem { get; }
        }
    }
}
