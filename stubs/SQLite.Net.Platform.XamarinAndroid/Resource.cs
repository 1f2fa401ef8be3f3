// Stand-in for SQLite.Net.Platform.XamarinAndroid.Resource (the library's generated resource ids); the app's Resource.UpdateIdValues assigns them.
namespace SQLite.Net.Platform.XamarinAndroid
{
    public partial class Resource
    {
        public partial class String
        {
            public static int ApplicationName;
            public static int Hello;
        }
    }
}
