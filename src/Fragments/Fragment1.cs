/*
 * Shows a two-column grid of photo cards bound from a PhotoAlbum by PhotoAlbumAdapter and held in
 * PhotoViewHolder, with a banner ad and a preloaded interstitial ad. A tap travels from the view
 * holder's click handler through the adapter's ItemClick event to Fragment1.OnItemClick, carrying
 * the card's zero-based layout position. Position 1 swaps Fragment2 into the content frame. Any
 * other position opens the Carousel activity with that position as its category extra, then shows
 * the interstitial if it has finished loading. The album, adapter and ads are rebuilt each time
 * the view is created.
 */
using Android.App;
using Android.Content;
using Android.Gms.Ads;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using System;
using System.Linq;
using Wallpaper;

namespace Wallpaper.Fragments
{
    public class Fragment1 : Android.Support.V4.App.Fragment
    {
        RecyclerView mRecyclerView;
        RecyclerView.LayoutManager mLayoutManager;
        PhotoAlbumAdapter mAdapter;
        PhotoAlbum mPhotoAlbum;
        protected AdView mAdView;
        /// <summary>
        /// Loaded in OnCreateView so it has time to finish before the first tap; it is only shown
        /// from OnItemClick.
        /// </summary>
        protected InterstitialAd mInterstitialAd;
        DrawerLayout drawerLayout;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        /// <summary>
        /// Sets an empty Arguments bundle, so reading Arguments later gives a bundle rather than
        /// null.
        /// </summary>
        public static Fragment1 NewInstance()
        {
            var fragment1 = new Fragment1 { Arguments = new Bundle() };
            return fragment1;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            View view = inflater.Inflate(Resource.Layout.Fragment1, container, false);

            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerView);
            // Two columns, so cards fill the grid row by row, left then right.
            mLayoutManager = new GridLayoutManager(Activity, 2);
            mRecyclerView.SetLayoutManager(mLayoutManager);
            mPhotoAlbum = new PhotoAlbum();
            mAdapter = new PhotoAlbumAdapter(Activity, mPhotoAlbum);
            // Taps reach OnItemClick only through this subscription; without it the adapter's
            // OnClick drops them.
            mAdapter.ItemClick += OnItemClick;
            mRecyclerView.SetAdapter(mAdapter);

            mAdView = view.FindViewById<AdView>(Resource.Id.adView);
            AdRequest adRequest = new AdRequest.Builder().Build();
            mAdView.LoadAd(adRequest);
            mInterstitialAd = new InterstitialAd(this.Context);
            // The interstitial needs its unit id from string resources before LoadAd is called.
            mInterstitialAd.AdUnitId = GetString(Resource.String.banner_inter_unit_id);
            var anuncioCarousel = new AdRequest.Builder().Build();
            mInterstitialAd.LoadAd(anuncioCarousel);

            return view;
        }


        /// <summary>
        /// Example: tapping the second card gives position 1 and replaces this fragment with
        /// Fragment2; tapping the first card gives 0 and starts Carousel with Categoria set to "0".
        /// </summary>
        void OnItemClick(object sender, int position)
        {
            Android.Support.V4.App.FragmentTransaction transact;
            Android.Support.V4.App.Fragment fragment;
            if (position == 1)
            {
                fragment = Fragment2.NewInstance();
                transact = FragmentManager.BeginTransaction();
                transact.Replace(Resource.Id.content_frame, fragment);
                transact.Commit();
            }
            else
            {
                Intent intent = new Intent(this.Context, typeof(Carousel));
                // The category is sent as text, such as "3" for the fourth card, not as an int
                // extra.
                intent.PutExtra("Categoria", position.ToString());
                StartActivity(intent);

                // The ad is shown after the activity is started, and only when its load has
                // completed; otherwise the tap goes on without an ad.
                if (mInterstitialAd.IsLoaded)
                {
                    mInterstitialAd.Show();
                }
            }
        }
    }

    /// <summary>
    /// Caches one card's image and caption views and turns a tap anywhere on the card into its
    /// position.
    /// </summary>
    public class PhotoViewHolder : RecyclerView.ViewHolder
    {
        public ImageView Image { get; private set; }

        public TextView Caption { get; private set; }

        // Get references to the views defined in the CardView layout.
        public PhotoViewHolder(View itemView, Action<int> listener)
            : base(itemView)
        {
            // Locate and cache view references:
            Image = itemView.FindViewById<ImageView>(Resource.Id.imageView);
            Caption = itemView.FindViewById<TextView>(Resource.Id.textCaption);

            // LayoutPosition is read when the click happens, not when the holder is built, so a
            // recycled holder reports the position it currently shows.
            itemView.Click += (sender, e) => listener(base.LayoutPosition);
        }
    }

    /// <summary>
    /// Feeds PhotoAlbum entries to the RecyclerView and republishes card taps as the ItemClick
    /// event.
    /// </summary>
    public class PhotoAlbumAdapter : RecyclerView.Adapter
    {

        public PhotoAlbum mPhotoAlbum;
        Android.App.Activity activity;

        // Event handler for item clicks:
        public event EventHandler<int> ItemClick;

        // Create an adapter for a particular photo album:
        public PhotoAlbumAdapter(Android.App.Activity activity, PhotoAlbum photoAlbum)
        {
            mPhotoAlbum = photoAlbum;
            this.activity = activity;
        }

        // Create a new photo CardView (invoked by the layout manager): 
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.CardView, parent, false);
            // Passing this adapter's OnClick as the listener is how holder taps reach ItemClick.
            PhotoViewHolder vh = new PhotoViewHolder(itemView, OnClick);

            GC.Collect();
            return vh;
        }

        // Fill in the contents of the photo card (invoked by the layout manager):
        public override void OnBindViewHolder(RecyclerView.ViewHolder viewHolder, int position)
        {
            // This adapter only creates PhotoViewHolder instances, so the as-cast yields a holder
            // here.
            var photoCardView = viewHolder as PhotoViewHolder;

            // Load the photo image with Glide
            Com.Bumptech.Glide.Glide.With(activity).Load(mPhotoAlbum[position].PhotoID).Override(500, 500).Into(photoCardView.Image);
            
            // Load the photo description from the photo album: 
            photoCardView.Caption.Text = mPhotoAlbum[position].Caption;
        }

        // Return the number of photos available in the photo album:
        public override int ItemCount
        {
            // The grid's size follows the album's count and is read on each query.
            get { return mPhotoAlbum.NumPhotos; }
        }

        void OnClick(int position)
        {
            if (ItemClick != null)
                ItemClick(this, position);
        }
    }
}
