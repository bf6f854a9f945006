// Stand-in for Glide (Xamarin binding of com.bumptech.glide): puts the drawable in the view.
using Android.Content;
using Android.Widget;

namespace Com.Bumptech.Glide
{
    public class Glide
    {
        public static RequestManager With (Context context) => new RequestManager ();
    }

    public class RequestManager
    {
        public RequestBuilder Load (int resourceId) => new RequestBuilder (resourceId);
    }

    public class RequestBuilder
    {
        readonly int resourceId;

        internal RequestBuilder (int resourceId) => this.resourceId = resourceId;

        // The size only bounds decoding; nothing is decoded to show here.
        public RequestBuilder Override (int width, int height) => this;

        public void Into (ImageView view) => view.SetImageResource (resourceId);
    }
}
