/*
 * Shows the images of one category as swipeable full-screen pages, and lets the user share the
 * image on screen or set it as wallpaper. OnCreate reads the category from the "Categoria" intent
 * extra and asks GalleryImage for its image resource ids. It hands that list to ImageAdapter,
 * which fills a HackyViewPager. The activity listens to the pager so that OnPageSelected keeps
 * ImagenActual equal to the id on screen, and the menu handlers pass that id to Share. A banner
 * and an interstitial ad start loading at creation, and the interstitial is shown after a menu
 * action once it has loaded.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.View;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using ImageViews.Photo;
using Android.Gms.Ads;
using System.Collections.Generic;

namespace Wallpaper
{
[Activity (Label = "@string/ApplicationName", 
    Theme = "@style/Theme.DesignDemo",
    MainLauncher = false,
    Icon = "@drawable/icon",
    ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait,
    ParentActivity  = typeof(Wallpaper.MainActivity))]

public class Carousel : AppCompatActivity, ViewPager.IOnPageChangeListener
{

	ImageAdapter adapter;
    List<int> imageList;
    /// <summary>
    /// Resource id of the page on screen; it starts at the first image because the pager opens at
    /// position 0 without raising OnPageSelected.
    /// </summary>
    int ImagenActual;
    protected AdView mAdView;
    protected InterstitialAd mInterstitialAd;
    public Android.Widget.Toolbar Toolbar { get; set; }

	protected override void OnCreate (Bundle savedInstanceState)
	{
        base.OnCreate (savedInstanceState);
        string extra = Intent.GetStringExtra ("Categoria");
        var gallery = new GalleryImage();
        imageList = gallery.Categoria(extra);
        // An empty category list makes this index throw.
        ImagenActual = imageList[0];
		SetContentView (Resource.Layout.layout_photoviewer);
		
        var toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
		SetSupportActionBar(toolbar);
		SupportActionBar.SetDisplayHomeAsUpEnabled(true);
		SupportActionBar.SetHomeButtonEnabled(true);

        var pager = (HackyViewPager) FindViewById(Resource.Id.pager);
		adapter = new ImageAdapter (this, imageList);
		pager.Adapter = adapter;
        // Without this listener ImagenActual would stay on the first image.
        pager.AddOnPageChangeListener(this);

        mAdView = FindViewById<AdView> (Resource.Id.adView);
	    var adRequest = new AdRequest.Builder().Build();
	    mAdView.LoadAd(adRequest);

        // Create the interstitial.
        mInterstitialAd = new InterstitialAd (this);
        mInterstitialAd.AdUnitId = GetString (Resource.String.interstitial_ad_unit);

        // Create ad request.  
        var adRequest1 = new AdRequest.Builder ().Build ();

        // Begin loading your interstitial.
        mInterstitialAd.LoadAd (adRequest1);
	}

	public override bool OnCreateOptionsMenu (IMenu menu)
	{
		MenuInflater.Inflate (Resource.Menu.menu_share, menu);
		if (menu != null) 
		{
			menu.FindItem(Resource.Id.ShareTo).SetVisible(true);
			menu.FindItem(Resource.Id.WallpapTo).SetVisible(true);
		}	
		return base.OnCreateOptionsMenu (menu);
	}

	public override bool OnOptionsItemSelected (IMenuItem item)
	{	
        Share share = new Share();
        var title = GetString (Resource.String.titleShared);
        var wallpaper = GetString (Resource.String.titleWallpaper);
        var text = GetString(Resource.String.compartirtext);

		switch (item.ItemId) {
		case Resource.Id.ShareTo:

            share.Show(title, text, ImagenActual, "share"); 
            // While the interstitial is still loading, the action runs without an ad.
            if (mInterstitialAd.IsLoaded) {
                mInterstitialAd.Show();
            }
            return true;
		case Resource.Id.WallpapTo:
            share.Show(wallpaper, text, ImagenActual, "wallpaper"); 
            if (mInterstitialAd.IsLoaded) {
                mInterstitialAd.Show();
            }
            return true;
		default:
			return base.OnOptionsItemSelected (item);
		}
	}

    public void OnPageScrollStateChanged(int state)
    {
       
    }

    public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
    {
       
    }

    /// <summary>
    /// Swiping to the third page gives position 2, so ImagenActual becomes imageList[2].
    /// </summary>
    public void OnPageSelected(int position)
    {
        this.ImagenActual = imageList[position];
    }
}

public class ImageAdapter : PagerAdapter
{
	Context context;
    List<int> imageList;

	public ImageAdapter (Context context, List<int> List)
	{
		this.context = context;
        this.imageList = List;
	}

	public override int Count {
		get { return imageList.Count; }
	}

	public override bool IsViewFromObject(View view, Java.Lang.Object objectValue) 
	{
        // Each page object is a PhotoView; its zoom is reset to 1 without animation whenever the
        // pager matches it to a view.
        var photoView = (PhotoView)objectValue;
        photoView.SetScale(1f, false);
        return view == photoView;
	}

	public override Java.Lang.Object InstantiateItem (View container, int position)
	{
        // Glide loads the resource id into a fresh PhotoView; the same view is added to the pager
        // and returned as the page key that IsViewFromObject compares.
        PhotoView photoView = new PhotoView(container.Context);
        Com.Bumptech.Glide.Glide.With(this.context).Load(imageList[position]).Into(photoView);
        photoView.SetScaleType(ImageView.ScaleType.CenterCrop);
        ((ViewPager) container).AddView(photoView, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
        return photoView;

	}
	public override void DestroyItem(View container, int position, Java.Lang.Object objectValue)
	{
		var v = (View)objectValue;
		((ViewPager)container).RemoveView(v);
		v = null;
		System.GC.Collect();
	}
}

public class HackyViewPager : ViewPager
{
    public HackyViewPager(Context context) : base(context)
    {
    }

    public HackyViewPager(Context context, Android.Util.IAttributeSet attrs) : base(context, attrs)
    {
    }

    /// <summary>
    /// An IllegalArgumentException thrown while intercepting is logged and answered with false, so
    /// the event goes on to the child view instead of ending the activity.
    /// </summary>
    public override bool OnInterceptTouchEvent(MotionEvent ev)
    {
        try
        {
            return base.OnInterceptTouchEvent(ev);
        }
        catch (Java.Lang.IllegalArgumentException ex)
        {

            ex.PrintStackTrace();

            return false;

        }
    }
}

}
