namespace Logistik.Activities.OrderEntry.ModalView
{
    public static class AppSetting
    {
        /// <summary>
        /// Display settings; a member's value is the setting, e.g. the list font size.
        /// </summary>
        public enum Settings
        {
            Font_size = 8,
        }
    }
}
