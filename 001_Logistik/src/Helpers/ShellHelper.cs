/*
 * Opens a file from the public Downloads folder as an Android package archive, and builds paths
 * inside a fixed app folder on external storage.
 */
using Android.Content;
using Android.Net;
using Android.OS;
using Java.IO;
using System;
using System.IO;


namespace Logistik.Helpers
{
    public class ShellHelper
    {
        public void ExecuteDownloadedFile(string docname,Context c)
        {
            string filename = Path.Combine(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads).AbsolutePath,docname);
           
            var intent = new Android.Content.Intent(Android.Content.Intent.ActionView);
            // The MIME type marks the file as an Android package archive, whatever docname's
            // extension is.
            intent.SetDataAndType(Android.Net.Uri.FromFile(new Java.IO.File(filename)), "application/vnd.android.package-archive");
            // NewTask is needed because the context passed in may not be an Activity.
            intent.SetFlags(ActivityFlags.NewTask);
            c.StartActivity(intent);             
        }

        public static string GetExternalStorageImagePath(string imageName)
        {
            string path = Path.Combine(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath, "se.belnolio.logistik");
            // File.Exists is false for a directory, so CreateDirectory runs on every call; it does
            // nothing when the folder already exists.
            if (!System.IO.File.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);
            }

            // Only the path is built; no image file is created or checked.
            var bitmap = Path.Combine(path, imageName);
                        
           return bitmap;            
        }

        public static String GetExternalStoragePath()
        {
            string path = Path.Combine(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath, "se.belnolio.logistik");
            if (!System.IO.File.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);
            }

            return path;
        }
    }
}
