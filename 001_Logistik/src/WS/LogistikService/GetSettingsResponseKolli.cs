/*
 * Holds the Kolli settings: a set of default values, a dialog mode, and two integer modes for
 * changing the dispatcher and the way of delivery.
 */
namespace LogistikService
{
    public class GetSettingsResponseKolli
    {
        public GetSettingsResponseKolliDefaults Defaults { get; set; }
        public int DialogMode { get; set; }
        public int ShowChangeDispatcherModes { get; set; }
        public int ShowChangeWayOfDelivery { get; set; }
    }
}
