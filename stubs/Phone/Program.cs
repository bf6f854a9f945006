// The phone: launches the app as the launcher does, then takes one command a line and prints the screen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Gms.Ads;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

// Launches the Wallpaper assembly and prints the top activity, then reads one command per line
// until input ends, printing either why it failed or the new screen. Each printout lists the
// intents sent to other apps and the interstitials shown since the last printout, then clears both
// lists.
Device.Launch (Assembly.Load ("Wallpaper"));
PrintScreen ();
string line;
while ((line = Console.ReadLine ()) != null) {
    var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
        continue;
    var problem = Run (words);
    if (problem != null)
        Console.WriteLine (problem);
    else
        PrintScreen ();
}

// Runs one command; a line saying why where it cannot.
static string Run (string[] words)
{
    var activity = Device.Top;
    var target = words.Length > 1 ? words[1] : "";
    var id = Device.Resources.GetIdentifier (target, "id", activity.PackageName);
    switch (words[0]) {
    case "tap":
        var view = activity.FindViewById (id);
        if (id == 0 || view == null)
            return $"No view '{target}' on this screen.";
        if (words.Length < 3) {
            view.PerformClick ();
            return null;
        }
        if (view is not RecyclerView list || !int.TryParse (words[2], out var position) || position < 0 || position >= list.Children.Count)
            return $"No item {words[2]} in '{target}'.";
        list.Children[position].PerformClick ();
        return null;
    case "swipe":
        var pager = Views (activity.ContentView).OfType<ViewPager> ().FirstOrDefault ();
        if (pager == null || !int.TryParse (target, out var page))
            return pager == null ? "No pager on this screen." : $"No page '{target}'.";
        // The swipe command sets CurrentItem directly, so no touch events reach the pager, unlike
        // a finger swipe on a real device, which goes through its touch handling.
        pager.CurrentItem = page;
        return null;
    case "menu":
        if (target == "home")
            return activity.OnOptionsItemSelected (new MenuItem (Android.Resource.Id.Home, "Up")) ? null : "There is no Up arrow on this screen.";
        return activity.OptionsMenu.PerformIdentifierAction (id, 0) ? null : $"No toolbar menu item '{target}' here.";
    case "drawer":
        var drawer = Views (activity.ContentView).OfType<DrawerLayout> ().FirstOrDefault ();
        var navigation = Views (activity.ContentView).OfType<NavigationView> ().FirstOrDefault ();
        if (drawer == null || navigation?.Menu.FindItem (id) == null)
            return $"No drawer item '{target}' on this screen.";
        drawer.IsOpen = true;
        navigation.Menu.PerformIdentifierAction (id, 0);
        return null;
    default:
        return $"Unknown command '{words[0]}': use tap <id> [position], swipe <page>, menu <item id>, drawer <item id>.";
    }
}

static IEnumerable<View> Views (View view) =>
    view == null ? Enumerable.Empty<View> () : new[] { view }.Concat ((view as ViewGroup)?.Children.SelectMany (Views) ?? Enumerable.Empty<View> ());

static string Name (int id) => id == 0 ? "" : Device.Resources.GetResourceEntryName (id);

// The drawables and texts that a view and its children show, on one line.
static string Content (View view) => view switch {
    ViewGroup group => string.Join (" ", group.Children.Select (Content).Where (s => s != "")),
    ImageView { ImageResource: not 0 } image => Name (image.ImageResource),
    TextView text => $"\"{text.Text}\"",
    _ => "",
};

static IEnumerable<string> Lines (View view) => view switch {
    RecyclerView list => list.Children.Select ((item, i) => $"{Name (list.Id)} {i}: {Content (item)}"),
    ViewPager pager => new[] { $"{Name (pager.Id)} page {pager.CurrentItem} of {pager.Adapter.Count}: {Content (pager.CurrentView)}" },
    AdView ad => new[] { $"{Name (ad.Id)}: banner{(ad.IsLoaded ? " loaded" : "")}" },
    NavigationView navigation => new[] { $"{Name (navigation.Id)}: " + string.Join (", ", navigation.Menu.Items.Select (i => $"{Name (i.ItemId)} \"{i.Title}\"")) },
    DrawerLayout drawer => new[] { $"{Name (drawer.Id)}: {(drawer.IsOpen ? "open" : "closed")}" }.Concat (drawer.Children.SelectMany (Lines)),
    ViewGroup group => group.Children.SelectMany (Lines),
    _ => Content (view) is var content && content != "" ? new[] { $"{Name (view.Id)}: {content}" } : Enumerable.Empty<string> (),
};

static void PrintScreen ()
{
    var activity = Device.Top;
    Console.WriteLine ($"== {activity.GetType ().Name}: {activity.Title}");
    var items = activity.OptionsMenu.Items.Where (i => i.IsVisible).Select (i => $"{Name (i.ItemId)} \"{i.Title}\"").ToList ();
    if (items.Count > 0)
        Console.WriteLine ("toolbar menu: " + string.Join (", ", items));
    foreach (var line in Lines (activity.ContentView))
        Console.WriteLine (line);
    foreach (var intent in Device.Sent)
        Console.WriteLine ("sent to another app: " + intent);
    foreach (var unit in Device.Shown)
        Console.WriteLine ("interstitial shown: " + unit);
    Device.Sent.Clear ();
    Device.Shown.Clear ();
}
