/*
 * Launches the app once and checks the main grid's nine cards, their captions and drawables in
 * order, and the drawer's two menu items.
 */
using System.Linq;
using Android.App;
using Android.Support.Design.Widget;
using Android.Support.V7.Widget;
using Android.Widget;
using Xunit;

// The device and the application context are shared, so tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace Wallpaper.Tests
{
    public class LaunchTests
    {
        [Fact]
        public void LaunchShowsTheNineCategoriesAndTheDrawer ()
        {
            var activity = Device.Launch (typeof (MainActivity).Assembly);

            Assert.IsType<MainActivity> (activity);
            var grid = activity.FindViewById<RecyclerView> (Resource.Id.recyclerView);
            // Index 1 is the More apps tile. The other indexes are the category positions that
            // Categoria and OpenCategory use.
            Assert.Equal (new[] { "singlesaitama", "More apps", "aknoprogen", "genosandblast", "garou", "lastrunsaitama", "orochiblast", "infiernotr", "saitamardsite" },
                grid.Children.Select (card => card.FindViewById<TextView> (Resource.Id.textCaption).Text));
            // Card 7's prisonerofhell is the drawable the wallpaper test expects to be saved from
            // category 7.
            Assert.Equal (new[] { Resource.Drawable.pic1, Resource.Drawable.aknogenger, Resource.Drawable.aknoprogen, Resource.Drawable.blastandgenos, Resource.Drawable.garou,
                    Resource.Drawable.lastrunsaitama, Resource.Drawable.orochiblust, Resource.Drawable.prisonerofhell, Resource.Drawable.saitamardsite },
                grid.Children.Select (card => card.FindViewById<ImageView> (Resource.Id.imageView).ImageResource));
            var drawer = activity.FindViewById<NavigationView> (Resource.Id.nav_view);
            Assert.Equal (new[] { Resource.Id.nav_item1, Resource.Id.nav_item2 }, drawer.Menu.Items.Select (item => item.ItemId));
        }
    }
}
