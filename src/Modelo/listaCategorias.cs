/*
 * Holds the fixed list of app entries that Fragment2 shows, each pairing a drawable resource id
 * with a caption read from string resources. AppAlbum fills the list once in its constructor, and
 * AppAlbumAdapter reads it through NumPhotos and the indexer. The order of the Add calls is the
 * order of the cards and must stay aligned with the position-to-URI switch in Fragment2.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Wallpaper.Modelo
{
    public class App
    {
        /// <summary>
        /// PhotoID holds an Android drawable resource id, not image data; Glide resolves it when a
        /// card is bound.
        /// </summary>
        public App(int id, string Texto) { PhotoID = id; Caption = Texto; }
        public string Caption { get; set; }

        public int PhotoID { get; set; }
    }

    public class AppAlbum
    {
        /// <summary>
        /// Public and mutable, so adding or removing entries changes the card count and shifts the
        /// position mapping in Fragment2.
        /// </summary>
        public List<App> mAppAlbum = new List<App>();

        public AppAlbum()
        {

            // Captions are resolved through the application context when the album is built, in
            // the locale active then; the first Add becomes card 1.
            mAppAlbum.Add(new App(Resource.Drawable.a02, Android.App.Application.Context.GetString(Resource.String.onepiece)));
            mAppAlbum.Add(new App(Resource.Drawable.vdbsicon, Android.App.Application.Context.GetString(Resource.String.dragonballsuper)));
            mAppAlbum.Add(new App(Resource.Drawable.a03, Android.App.Application.Context.GetString(Resource.String.naruto)));
            mAppAlbum.Add(new App(Resource.Drawable.a09, Android.App.Application.Context.GetString(Resource.String.deathnote)));
            mAppAlbum.Add(new App(Resource.Drawable.a10, Android.App.Application.Context.GetString(Resource.String.shingekinokyojin)));
            mAppAlbum.Add(new App(Resource.Drawable.a11, Android.App.Application.Context.GetString(Resource.String.fairytail)));
            mAppAlbum.Add(new App(Resource.Drawable.a12, Android.App.Application.Context.GetString(Resource.String.bleach)));
            mAppAlbum.Add(new App(Resource.Drawable.a13, Android.App.Application.Context.GetString(Resource.String.fullmetalalchemist)));
            mAppAlbum.Add(new App(Resource.Drawable.a14, Android.App.Application.Context.GetString(Resource.String.onepunchman)));
            mAppAlbum.Add(new App(Resource.Drawable.a04, Android.App.Application.Context.GetString(Resource.String.hunterxhunetr)));
            mAppAlbum.Add(new App(Resource.Drawable.a05, Android.App.Application.Context.GetString(Resource.String.myheroacademia)));
            mAppAlbum.Add(new App(Resource.Drawable.a06, Android.App.Application.Context.GetString(Resource.String.hellsing)));
            mAppAlbum.Add(new App(Resource.Drawable.a07, Android.App.Application.Context.GetString(Resource.String.nanatsunotaizai)));
            mAppAlbum.Add(new App(Resource.Drawable.a08, Android.App.Application.Context.GetString(Resource.String.blackclover)));
           
        }

        public int NumPhotos
        {
            get { return mAppAlbum.Count; }
        }

        /// <summary>
        /// Indexes straight into the list, so i must be from 0 to NumPhotos - 1, or List throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public App this[int i]
        {
            get { return mAppAlbum[i]; }
        }
    }
}
