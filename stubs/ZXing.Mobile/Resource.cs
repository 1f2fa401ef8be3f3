// Stand-in for ZXing.Mobile.Resource (ZXing.Net.Mobile's generated resource ids); the app's Resource.UpdateIdValues assigns them.
namespace ZXing.Mobile
{
    public partial class Resource
    {
        public partial class Id
        {
            public static int contentFrame;
        }

        public partial class Layout
        {
            public static int zxingscanneractivitylayout;
            public static int zxingscannerfragmentlayout;
        }
    }
}
