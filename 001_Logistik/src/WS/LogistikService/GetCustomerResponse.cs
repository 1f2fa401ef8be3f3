/*
 * Declares a response type with no members, so it carries no data.
 */
namespace LogistikService
{
    public class GetCustomerResponse
    {
    }
}
