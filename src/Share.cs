/*
 * Writes an image resource to a JPEG file in a folder under the public Pictures directory and
 * offers it to other apps. It opens either a send chooser or an attach-data chooser for setting
 * the image as wallpaper. Show does all the work synchronously on the calling thread and returns a
 * task that is already completed.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Java.IO;
using Android.OS;
using System.IO;
using System.Threading.Tasks;
using Android.Support.V4.Content;

namespace Wallpaper
{
    public class Share
    {
        private readonly Context _context;

        public Share ()
		{
            // The application context outlives any activity, but activities started from it need
            // the NewTask flag added below.
            _context = Application.Context;
		}

        public Task Show (string title, string message, int resourceId, string accion)
        {

            var tituloVentana = _context.GetString(Resource.String.TitleVentana);
            var CarpetaPic = _context.GetString(Resource.String.Carpeta);

            //obtengo bitmap
            Bitmap bmp = BitmapFactory.DecodeResource(Application.Context.Resources, resourceId);

            //File path
            Java.IO.File file = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryPictures + Java.IO.File.Separator + CarpetaPic);
            if (!System.IO.Directory.Exists(file.AbsolutePath))
            {
                System.IO.Directory.CreateDirectory(file.AbsolutePath);
            }

            // The file name comes from a fixed string resource, so each call overwrites the image
            // saved by the previous one.
            string path = file.AbsolutePath + Java.IO.File.Separator  + tituloVentana + ".jpg";

            using (FileStream fs = new FileStream(path, FileMode.Create))
            {
                // Quality 100 is the top of the 0 to 100 JPEG range; the bitmap is recycled only
                // after the stream has been closed.
                bmp.Compress(Bitmap.CompressFormat.Jpeg, 100, fs);
            }
            bmp.Recycle();

            // Since Android 7 a file:// Uri may not leave the app, so the file goes out through the FileProvider.
            var uri = FileProvider.GetUriForFile(_context, _context.PackageName + ".fileprovider", new Java.IO.File(path));


            // Share
            if (accion == "share")
            {
                var MimeType = "image/jpeg";
                var intent = new Intent(Android.Content.Intent.ActionSend);
                intent.SetType(MimeType);
                intent.PutExtra(Android.Content.Intent.ExtraStream, uri);
                // Grants the receiving app temporary read access to the content Uri.
                intent.AddFlags(ActivityFlags.GrantReadUriPermission);
                intent.PutExtra(Android.Content.Intent.ExtraText, message ?? string.Empty);
                intent.PutExtra(Android.Content.Intent.ExtraSubject, title ?? string.Empty);
                var chooserIntent = Intent.CreateChooser(intent, title ?? string.Empty);
                chooserIntent.SetFlags(ActivityFlags.ClearWhenTaskReset);
                chooserIntent.AddFlags(ActivityFlags.NewTask);
                _context.StartActivity(chooserIntent);
            }
            // Wallpaper
            if (accion == "wallpaper")
            {
                var MimeType = "image/jpeg";
                var intent = new Intent(Android.Content.Intent.ActionAttachData);
                intent.AddCategory(Intent.CategoryDefault);
                intent.SetDataAndType(uri, MimeType);
                intent.AddFlags(ActivityFlags.GrantReadUriPermission);
                var chooserIntent = Intent.CreateChooser(intent, title ?? string.Empty);
                chooserIntent.SetFlags(ActivityFlags.ClearWhenTaskReset);
                chooserIntent.AddFlags(ActivityFlags.NewTask);
                _context.StartActivity(chooserIntent);
            }

            // Any accion other than "share" or "wallpaper" still writes the file but opens no
            // chooser.
            return Task.FromResult(true);
        }
    }
}
