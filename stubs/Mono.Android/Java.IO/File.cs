// Part of the Android host stand-in: java.io.File over a plain path.
using System;

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        readonly string path;
        public File(string pathname) { path = pathname; }
        public virtual string AbsolutePath => System.IO.Path.GetFullPath(path);
        public override string ToString() => path;
    }
}
