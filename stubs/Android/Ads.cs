// Stand-in for Google Play services ads (Xamarin.GooglePlayServices.Ads): ads "load" at once, with no
// network, and Device records each interstitial shown.
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Gms.Ads
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build () => new AdRequest ();
        }
    }

    public class AdView : ViewGroup
    {
        public AdView (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        public bool IsLoaded { get; private set; }

        public void LoadAd (AdRequest adRequest) => IsLoaded = true;
    }

    public class InterstitialAd
    {
        public InterstitialAd (Context context)
        {
        }

        public string AdUnitId { get; set; }

        public bool IsLoaded { get; private set; }

        public void LoadAd (AdRequest adRequest) => IsLoaded = true;

        /// <summary>Shows a loaded ad, once: the next needs a new LoadAd.</summary>
        public void Show ()
        {
            if (IsLoaded)
                Android.App.Device.Shown.Add (AdUnitId);
            IsLoaded = false;
        }
    }
}
