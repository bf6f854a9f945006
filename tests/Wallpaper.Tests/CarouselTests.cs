/*
 * Tests the screen that opens when a category card on the main grid is tapped. OpenCategory
 * relaunches the app for each test and clicks one card. The share and wallpaper tests check that
 * the picture on the current pager page is saved as a full-size JPEG under a temporary external
 * storage folder. They also check that exactly one chooser intent is sent, wrapping the inner
 * intent. Further tests cover the Categoria lists, the pager adapter's zoom reset and page
 * removal, and HackyViewPager's touch interception.
 */
using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using Android.Views;
using ImageViews.Photo;
using SkiaSharp;
using Xunit;

namespace Wallpaper.Tests
{
    public class CarouselTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own empty folder and
        /// never sees a file saved by another.
        /// </summary>
        readonly string storage = Directory.CreateTempSubdirectory ().FullName;

        /// <summary>
        /// The tests expect the saved image under this folder. The variable is set here, before any
        /// test body runs a share or wallpaper action.
        /// </summary>
        public CarouselTests () => Environment.SetEnvironmentVariable ("EXTERNAL_STORAGE", storage);

        string Saved => Path.Combine (storage, "Pictures", "Carpeta", "TitleVentana.jpg");

        /// <summary>
        /// The URI ends in the same Pictures/Carpeta/TitleVentana.jpg segments as Saved, so the
        /// intents point at the file whose width the tests check.
        /// </summary>
        const string SavedUri = "content://com.examplestudio.wallpaper.fileprovider/pictures/Carpeta/TitleVentana.jpg";

        /// <summary>
        /// Relaunches the app so each test starts on the main grid. The method returns whatever
        /// activity is on top after the click: a Carousel for position 4, 7 or 0 in these tests.
        /// </summary>
        static Activity OpenCategory (int position)
        {
            Device.Launch (typeof (MainActivity).Assembly).FindViewById<RecyclerView> (Resource.Id.recyclerView).Children[position].PerformClick ();
            return Device.Top;
        }

        /// <summary>
        /// Reads only the encoded header to get the pixel width. Comparing it with the source
        /// drawable's width shows that the image was saved at full size.
        /// </summary>
        static int Width (string file)
        {
            using var codec = SKCodec.Create (file);
            return codec.Info.Width;
        }

        static int DrawableWidth (string name) => Width (Path.Combine (AppContext.BaseDirectory, "Resources", "drawable", name + ".png"));

        [Fact]
        public void SwipedWallpaperIsSharedAsJpegAndUpReturnsToTheGrid ()
        {
            var carousel = OpenCategory (4);
            Assert.IsType<Carousel> (carousel);
            // Opening the category alone must show the interstitial unit once.
            Assert.Equal (new[] { "banner_inter_unit_id" }, Device.Shown);
            var pager = carousel.FindViewById<HackyViewPager> (Resource.Id.pager);
            Assert.Equal (Resource.Drawable.garou, ((PhotoView) pager.CurrentView).ImageResource);

            pager.CurrentItem = 1;
            carousel.OptionsMenu.PerformIdentifierAction (Resource.Id.ShareTo, 0);

            // This checks the encoded format from the file's bytes, not just the .jpg extension.
            using (var codec = SKCodec.Create (Saved))
                Assert.Equal (SKEncodedImageFormat.Jpeg, codec.EncodedFormat);
            Assert.Equal (DrawableWidth ("prisonerofhell"), Width (Saved));
            // Assert.Single also proves that exactly one intent went out: a chooser whose
            // ExtraIntent holds the actual send intent.
            var chooser = Assert.Single (Device.Sent);
            Assert.Equal ("titleShared", chooser.GetStringExtra (Intent.ExtraTitle));
            var send = (Intent) chooser.Extras[Intent.ExtraIntent];
            Assert.Equal ((Intent.ActionSend, "image/jpeg", SavedUri, ActivityFlags.GrantReadUriPermission, "compartirtext", "titleShared"),
                (send.Action, send.Type, send.Extras[Intent.ExtraStream].ToString (), send.Flags, send.GetStringExtra (Intent.ExtraText), send.GetStringExtra (Intent.ExtraSubject)));

            // Up must be reported as handled and leave MainActivity on top.
            Assert.True (carousel.OnOptionsItemSelected (new MenuItem (Android.Resource.Id.Home, "Up")));
            Assert.IsType<MainActivity> (Device.Top);
        }

        [Fact]
        public void WallpapToSavesTheImageAndSendsAnAttachDataChooser ()
        {
            var carousel = OpenCategory (7);
            // The Carpeta folder is created beforehand, so this test does not rely on the
            // wallpaper action creating it.
            Directory.CreateDirectory (Path.GetDirectoryName (Saved));

            carousel.OptionsMenu.PerformIdentifierAction (Resource.Id.WallpapTo, 0);

            // Card 7 on the grid shows prisonerofhell, and Categoria puts the album drawable
            // first. The first page, which is never swiped here, should therefore be saved from
            // that drawable.
            Assert.Equal (DrawableWidth ("prisonerofhell"), Width (Saved));
            var chooser = Assert.Single (Device.Sent);
            Assert.Equal ("titleWallpaper", chooser.GetStringExtra (Intent.ExtraTitle));
            var attach = (Intent) chooser.Extras[Intent.ExtraIntent];
            // Attach-data carries the file URI in Data, while the share intent puts it in the
            // ExtraStream extra.
            Assert.Equal ((Intent.ActionAttachData, SavedUri, "image/jpeg", ActivityFlags.GrantReadUriPermission), (attach.Action, attach.Data.ToString (), attach.Type, attach.Flags));
            Assert.Equal (new[] { Intent.CategoryDefault }, attach.Categories);
        }

        /// <summary>
        /// Categoria takes the grid position as a string. "0" gives pic1 and two more, and 2 to 8
        /// each start with that card's album drawable. "1", the More apps tile, and "9", one past
        /// the nine cards, give an empty list.
        /// </summary>
        [Fact]
        public void CategoriaGivesEachCategoryItsWallpapersAlbumDrawableFirstAndNoneForAnUnknownNumber ()
        {
            Device.Launch (typeof (MainActivity).Assembly);
            var gallery = new GalleryImage ();
            var album = new PhotoAlbum ();

            Assert.Equal (new[] { Resource.Drawable.pic1, Resource.Drawable.lastrunsaitama, Resource.Drawable.saitamardsite }, gallery.Categoria ("0"));
            foreach (var position in new[] { 2, 3, 4, 5, 6, 7, 8 }) {
                var wallpapers = gallery.Categoria (position.ToString ());
                Assert.True (wallpapers.Count >= 2);
                Assert.Equal (album[position].PhotoID, wallpapers[0]);
            }
            Assert.Empty (gallery.Categoria ("1"));
            Assert.Empty (gallery.Categoria ("9"));
        }

        [Fact]
        public void ImageAdapterResetsTheZoomOfAMatchedPageAndDestroyItemRemovesIt ()
        {
            var pager = OpenCategory (0).FindViewById<HackyViewPager> (Resource.Id.pager);
            var page = (PhotoView) pager.CurrentView;
            // A zoom of 3 is set so the reset to 1 below is visible.
            page.SetScale (3f, false);

            // IsViewFromObject also resets the page's zoom, as the scale check right after it
            // shows.
            Assert.True (pager.Adapter.IsViewFromObject (page, page));
            Assert.Equal (1f, page.Scale);
            pager.Adapter.DestroyItem (pager, 0, page);
            Assert.DoesNotContain (page, pager.Children);
        }

        [Fact]
        public void HackyViewPagerDoesNotInterceptWhereViewPagerThrows ()
        {
            var context = Device.Launch (typeof (MainActivity).Assembly);
            var pointerOutOfRange = new MotionEvent (1, 1);

            // The same event makes a plain ViewPager throw IllegalArgumentException, while
            // HackyViewPager returns false instead.
            Assert.Throws<Java.Lang.IllegalArgumentException> (() => new ViewPager (context).OnInterceptTouchEvent (pointerOutOfRange));
            Assert.False (new HackyViewPager (context).OnInterceptTouchEvent (pointerOutOfRange));
        }
    }
}
