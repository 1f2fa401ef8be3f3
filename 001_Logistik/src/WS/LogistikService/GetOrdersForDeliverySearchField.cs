/*
 * Declares the search-field enum for delivery orders; it has no named members.
 */
namespace LogistikService
{
    public enum GetOrdersForDeliverySearchField
    {
    }
}
