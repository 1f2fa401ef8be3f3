/*
 * Kolli default values, all held as strings, including default_length, default_width and
 * default_height, which TKolli stores as doubles. It also has a hidekollidialog flag and two mode
 * values for showing dispatcher and way-of-delivery changes. Exposed as kollidefaultvalues.
 */
namespace Logistik
{
    public class TKolliSettings
    {
        public string quantity { get; set; }
        public string packagecode { get; set; }
        public string grossweight { get; set; }
        public string grossvolume { get; set; }
        public string netweight { get; set; }
        public string netvolume { get; set; }
        public string m2 { get; set; }
        public string default_length { get; set; }
        public string default_width { get; set; }
        public string default_height { get; set; }
        public bool hidekollidialog { get; set; }
        public TShowChangeDispatcherModes ShowChangeDispatcher { get; set; }
        public TShowChangeWayOfDeliveryModes ShowChangeWayOfDelivery { get; set; }
    }
}
