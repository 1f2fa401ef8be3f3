// Part of the Android host stand-in: android.R resource ids (values as on a phone).
namespace Android
{
    public sealed partial class Resource : Java.Lang.Object
    {
        public sealed partial class Id : Java.Lang.Object
        {
            public const int Home = 16908332;
            public const int Text1 = 16908308;
        }

        public sealed partial class Layout : Java.Lang.Object
        {
            public const int SimpleListItem1 = 17367043;
            public const int SimpleSpinnerItem = 17367048;
        }
    }
}
