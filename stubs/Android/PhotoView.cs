// Stand-in for PhotoView (Xamarin binding of the zoomable ImageView): an ImageView with a scale.
using Android.Content;
using Android.Widget;

namespace ImageViews.Photo
{
    public class PhotoView : ImageView
    {
        public PhotoView (Context context) : base (context)
        {
        }

        public float Scale { get; private set; } = 1f;

        public void SetScale (float scale, bool animate) => Scale = scale;
    }
}
