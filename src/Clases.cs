/*
 * Defines plain data holders and a fixed album of captioned photos. Imagen keeps an integer id and
 * twenty-four strings, all set through its constructor. PhotoAlbum fills its list when
 * constructed, pairing each drawable resource id with a caption read from string resources through
 * the Android application context, then exposes a count and an indexer over that list. The
 * application context must be available before a PhotoAlbum is created.
 */
using System.Collections.Generic;

namespace Wallpaper
{
    public class Imagen
    {
        /// <summary>
        /// Each argument is copied into the property with the same number, with no checks, so null
        /// or empty strings are stored as given.
        /// </summary>
        public Imagen(int id, string c1,string c2,string c3,string c4,string c5,string c6,string c7,string c8,string c9,string c10,string c11,string c12,string c13,string c14,string c15,string c16,string c17,string c18,string c19,string c20,string c21,string c22,string c23,string c24)
        {
            _id = id;
            _c1 = c1;
            _c2 = c2;
            _c3 = c3;
            _c4 = c4;
            _c5 = c5;
            _c6 = c6;
            _c7 = c7;
            _c8 = c8;
            _c9 = c9;
            _c10 = c10;
            _c11 = c11;
            _c12 = c12;
            _c13 = c13;
            _c14 = c14;
            _c15 = c15;
            _c16 = c16;
            _c17 = c17;
            _c18 = c18;
            _c19 = c19;
            _c20 = c20;
            _c21 = c21;
            _c22 = c22;
            _c23 = c23;
            _c24 = c24;
        }
        public int _id { get; set; }
        public string _c1 { get; set; }
        public string _c2 { get; set; }
        public string _c3 { get; set; }
        public string _c4 { get; set; }
        public string _c5 { get; set; }
        public string _c6 { get; set; }
        public string _c7 { get; set; }
        public string _c8 { get; set; }
        public string _c9 { get; set; }
        public string _c10 { get; set; }
        public string _c11 { get; set; }
        public string _c12 { get; set; }
        public string _c13 { get; set; }
        public string _c14 { get; set; }
        public string _c15 { get; set; }
        public string _c16 { get; set; }
        public string _c17 { get; set; }
        public string _c18 { get; set; }
        public string _c19 { get; set; }
        public string _c20 { get; set; }
        public string _c21 { get; set; }
        public string _c22 { get; set; }
        public string _c23 { get; set; }
        public string _c24 { get; set; }
    }

    public class Photo
    {
        /// <summary>
        /// As PhotoAlbum uses it, id is a drawable resource id rather than a sequence number, and
        /// Texto becomes the caption.
        /// </summary>
        public Photo(int id, string Texto)
        {
            PhotoID = id;
            Caption = Texto;
        }
        public string Caption { get; set; }
        public int PhotoID { get; set; }

    }

    public class PhotoAlbum
    {
        /// <summary>
        /// The list is a public field, so callers can add or remove photos directly, and NumPhotos
        /// and the indexer will reflect those changes.
        /// </summary>
        public List<Photo> mPhotoAlbum = new List<Photo>();

        public PhotoAlbum()
        {
            //añadir imagenes
            mPhotoAlbum.Add(new Photo(Resource.Drawable.pic1, Android.App.Application.Context.GetString(Resource.String.singlesaitama)));
            // The order of these Add calls fixes each photo's index, so the first photo added
            // above is at index 0 and this one is at index 1.
            mPhotoAlbum.Add(new Photo(Resource.Drawable.aknogenger, Android.App.Application.Context.GetString(Resource.String.aknogenger)));
            mPhotoAlbum.Add(new Photo(Resource.Drawable.aknoprogen, Android.App.Application.Context.GetString(Resource.String.aknoprogen)));
            mPhotoAlbum.Add(new Photo(Resource.Drawable.blastandgenos, Android.App.Application.Context.GetString(Resource.String.genosandblast)));
            mPhotoAlbum.Add(new Photo(Resource.Drawable.garou, Android.App.Application.Context.GetString(Resource.String.garou)));
            mPhotoAlbum.Add(new Photo(Resource.Drawable.lastrunsaitama, Android.App.Application.Context.GetString(Resource.String.lastrunsaitama)));
            mPhotoAlbum.Add(new Photo(Resource.Drawable.orochiblust, Android.App.Application.Context.GetString(Resource.String.orochiblast)));
            mPhotoAlbum.Add(new Photo(Resource.Drawable.prisonerofhell, Android.App.Application.Context.GetString(Resource.String.infiernotr)));
            mPhotoAlbum.Add(new Photo(Resource.Drawable.saitamardsite, Android.App.Application.Context.GetString(Resource.String.saitamardsite)));
        }
        public int NumPhotos
        {
            // The count is read from the list on every access, so it is nine right after
            // construction and follows any later edits.
            get { return mPhotoAlbum.Count; }
        }

        // Indexer (c# thing) to make approaching listings easier and cleaner.
        public Photo this[int i]
        {
            // Valid indexes run from 0 to NumPhotos - 1, which is 0 to 8 for the initial album;
            // any other value makes List throw ArgumentOutOfRangeException.
            get { return mPhotoAlbum[i]; }
        }

    }
}
