/*
 * Shows a two-column grid of app cards built from AppAlbum, with a banner ad, and opens the store
 * listing for whichever card is tapped. Taps flow from PhotoF2ViewHolder's click handler through
 * AppAlbumAdapter.OnClick and its ItemClick event to Fragment2.OnItemClick as a zero-based layout
 * position. That handler maps the position to a market URI and starts a view intent for it. The
 * mapping relies on AppAlbum listing its entries in the same order as the switch cases, so
 * reordering one without the other sends taps to the wrong listing.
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
using Wallpaper.Modelo;

namespace Wallpaper.Fragments
{
    public class Fragment2 : Android.Support.V4.App.Fragment
    {
        RecyclerView mRecyclerView;
        RecyclerView.LayoutManager mLayoutManager;
        AppAlbumAdapter mAdapter;
        AppAlbum mAppAlbum;
        protected AdView mAdView;
        protected InterstitialAd mInterstitialAd;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public static Fragment2 NewInstance()
        {
            var fragment2 = new Fragment2 { Arguments = new Bundle() };
            return fragment2;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            View view = inflater.Inflate(Resource.Layout.Fragment2, container, false);

            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerViewF2);
            mLayoutManager = new GridLayoutManager(Activity, 2);
            mRecyclerView.SetLayoutManager(mLayoutManager);
            // A fresh AppAlbum is built on every view creation, rereading its captions from string
            // resources.
            mAppAlbum = new AppAlbum();
            mAdapter = new AppAlbumAdapter(Activity, mAppAlbum);
            mAdapter.ItemClick += OnItemClick;
            mRecyclerView.SetAdapter(mAdapter);

            mAdView = view.FindViewById<AdView>(Resource.Id.adViewF2);
            AdRequest adRequest = new AdRequest.Builder().Build();
            mAdView.LoadAd(adRequest);
           
            return view;
        }

        void OnItemClick(object sender, int position)
        {
            // Shifts the zero-based layout position onto the one-based case labels: the first
            // card, position 0, becomes "1".
            position++;
            var appName = "";
            // Cases "1" through "14" match the fourteen AppAlbum entries in order, each giving one
            // app's store details URI; any other value, such as a fifteenth card if the album
            // grew, falls to the default publisher search.
            switch (position.ToString())
            {
                case "1":
                    appName = "market://details?id=com.examplestudio.onepiece";
                    break;
                case "2":
                    appName = "market://details?id=com.examplestudio.dragonballsuper";
                    break;
                case "3":
                    appName = "market://details?id=com.examplestudio.naruto";
                    break;
                case "4":
                    appName = "market://details?id=com.examplestudio.deathnote";
                    break;
                case "5":
                    appName = "market://details?id=com.examplestudio.shingekinokyojin";
                    break;
                case "6":
                    appName = "market://details?id=com.examplestudio.fairytail";
                    break;
                case "7":
                    appName = "market://details?id=com.examplestudio.bleach";
                    break;
                case "8":
                    appName = "market://details?id=com.examplestudio.fullmetalalchemist";
                    break;
                case "9":
                    appName = "market://details?id=com.examplestudio.onepunchman";
                    break;
                case "10":
                    appName = "market://details?id=com.examplestudio.hunterxhunter";
                    break;
                case "11":
                    appName = "market://details?id=com.examplestudio.myheroacademia";
                    break;
                case "12":
                    appName = "market://details?id=com.examplestudio.hellsing";
                    break;
                case "13":
                    appName = "market://details?id=com.examplestudio.nanatsunotaizai";
                    break;
                case "14":
                    appName = "market://details?id=com.examplestudio.blackclover";
                    break;
                default:
                    appName = "market://search?q=pub:Example Studio";
                    break;
            }

            // A view intent with a market: URI is resolved by the system to whichever activity
            // handles that scheme.
            var intent = new Intent(Intent.ActionView);
            // Trim strips only leading and trailing whitespace; the space inside the default
            // search query is kept.
            intent.SetData(Android.Net.Uri.Parse(appName.Trim()));
            StartActivity(intent);
        }
    }

    /// <summary>
    /// Same role as PhotoViewHolder, but bound to the image and caption ids of the F2 card layout.
    /// </summary>
    public class PhotoF2ViewHolder : RecyclerView.ViewHolder
    {
        public ImageView Image { get; private set; }

        public TextView Caption { get; private set; }

        // Get references to the views defined in the CardView layout.
        public PhotoF2ViewHolder(View itemView, Action<int> listener)
            : base(itemView)
        {
            // Locate and cache view references:
            Image = itemView.FindViewById<ImageView>(Resource.Id.imageViewF2);
            Caption = itemView.FindViewById<TextView>(Resource.Id.textCaptionF2);

            // LayoutPosition is read at tap time, so a recycled holder reports the position it
            // currently shows.
            itemView.Click += (sender, e) => listener(base.LayoutPosition);
        }
    }

    /// <summary>
    /// Mirrors PhotoAlbumAdapter for an AppAlbum, inflating CardViewF2 and creating
    /// PhotoF2ViewHolder instead.
    /// </summary>
    public class AppAlbumAdapter : RecyclerView.Adapter
    {

        public AppAlbum mAppAlbum;
        Android.App.Activity activity;

        // Event handler for item clicks:
        public event EventHandler<int> ItemClick;

        // Create an adapter for a particular app album:
        public AppAlbumAdapter(Android.App.Activity activity, AppAlbum appAlbum)
        {
            mAppAlbum = appAlbum;
            this.activity = activity;
        }

        // Create a new photo CardView (invoked by the layout manager): 
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.CardViewF2, parent, false);
            // This adapter's OnClick is the holder's listener and the only path from a card tap to
            // ItemClick.
            PhotoF2ViewHolder vh = new PhotoF2ViewHolder(itemView, OnClick);

            GC.Collect();
            return vh;
        }

        // Fill in the contents of the photo card (invoked by the layout manager):
        public override void OnBindViewHolder(RecyclerView.ViewHolder viewHolder, int position)
        {
            // Only PhotoF2ViewHolder is created here, so the cast yields a holder; Glide then
            // loads the drawable resource id in PhotoID, resized to 500 by 500 pixels, into its
            // image.
            var photoCardView = viewHolder as PhotoF2ViewHolder;
            // Load the photo image with Glide
            Com.Bumptech.Glide.Glide.With(activity).Load(mAppAlbum[position].PhotoID).Override(500, 500).Into(photoCardView.Image);
            // Load the photo description from the album: 
            photoCardView.Caption.Text = mAppAlbum[position].Caption;
        }

        // Return the number of items available in the album:
        public override int ItemCount
        {
            // AppAlbum's constructor fills fourteen entries, the same as the number of specific
            // cases in Fragment2.OnItemClick.
            get { return mAppAlbum.NumPhotos; }
        }

        /// <summary>
        /// With no subscriber the tap is ignored instead of raising ItemClick.
        /// </summary>
        void OnClick(int position)
        {
            if (ItemClick != null)
                ItemClick(this, position);
        }
    }
}
