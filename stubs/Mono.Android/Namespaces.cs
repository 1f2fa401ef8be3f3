// Part of the Android host stand-in: namespaces the code names only in `using` directives.
namespace Android.Database { internal static class NamespaceAnchor { } }
namespace Android.Locations { internal static class NamespaceAnchor { } }
namespace Android.Media { internal static class NamespaceAnchor { } }
namespace Android.Net.Wifi { internal static class NamespaceAnchor { } }
namespace Android.Provider { internal static class NamespaceAnchor { } }
namespace Android.Renderscripts { internal static class NamespaceAnchor { } }
namespace Android.Support.V4.Content.Res { internal static class NamespaceAnchor { } }
namespace Android.Support.V4.Widget { internal static class NamespaceAnchor { } }
namespace Android.Webkit { internal static class NamespaceAnchor { } }
namespace Java.Lang.Reflect { internal static class NamespaceAnchor { } }
namespace Java.Net { internal static class NamespaceAnchor { } }
namespace Java.Sql { internal static class NamespaceAnchor { } }
namespace Java.Util { internal static class NamespaceAnchor { } }
