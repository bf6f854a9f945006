/*
 * Tests the list of other apps, which the main activity puts in its content frame when grid tile 1
 * or a drawer item is chosen. Tapping an app there sends a market view intent.
 */
using Android.App;
using Android.Content;
using Android.Support.Design.Widget;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Widget;
using Xunit;

namespace Wallpaper.Tests
{
    public class OtherAppsTests
    {
        /// <summary>
        /// Assert.Single fails if the frame holds more than one child, so each switch must replace
        /// the shown list, not add to it.
        /// </summary>
        static Android.Views.View Shown (Activity main) => Assert.Single (main.FindViewById<FrameLayout> (Resource.Id.content_frame).Children);

        [Fact]
        public void TileOneShowsTheFourteenAppsAndATapSendsItsMarketLink ()
        {
            var main = Device.Launch (typeof (MainActivity).Assembly);
            // Tile 1, More apps, stays on the main activity and swaps the frame's content instead
            // of opening a Carousel.
            main.FindViewById<RecyclerView> (Resource.Id.recyclerView).Children[1].PerformClick ();

            var apps = Shown (main).FindViewById<RecyclerView> (Resource.Id.recyclerViewF2);
            Assert.Equal (14, apps.Children.Count);
            Assert.Equal ("blackclover", apps.Children[13].FindViewById<TextView> (Resource.Id.textCaptionF2).Text);
            Assert.Equal (Resource.Drawable.a08, apps.Children[13].FindViewById<ImageView> (Resource.Id.imageViewF2).ImageResource);
            apps.Children[13].PerformClick ();
            // Tapping the last of the 14 apps must send exactly one intent, a market details link.
            var store = Assert.Single (Device.Sent);
            Assert.Equal ((Intent.ActionView, "market://details?id=com.examplestudio.blackclover"), (store.Action, store.Data.ToString ()));
        }

        [Fact]
        public void DrawerItemsSwitchTheListInContentFrameAndCloseTheDrawer ()
        {
            var main = Device.Launch (typeof (MainActivity).Assembly);
            var drawer = main.FindViewById<DrawerLayout> (Resource.Id.drawer_layout);
            var menu = main.FindViewById<NavigationView> (Resource.Id.nav_view).Menu;

            // The drawer is opened by hand first, so its closed state afterwards shows that
            // choosing the item closed it.
            drawer.IsOpen = true;
            menu.PerformIdentifierAction (Resource.Id.nav_item2, 0);
            Assert.NotNull (Shown (main).FindViewById (Resource.Id.recyclerViewF2));
            Assert.False (drawer.IsOpen);

            drawer.IsOpen = true;
            // nav_item1 switches the frame back to the category grid.
            menu.PerformIdentifierAction (Resource.Id.nav_item1, 0);
            Assert.NotNull (Shown (main).FindViewById (Resource.Id.recyclerView));
            Assert.False (drawer.IsOpen);
        }
    }
}
