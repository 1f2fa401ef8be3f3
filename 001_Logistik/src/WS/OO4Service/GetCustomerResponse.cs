namespace OO4Service
{
    /// <summary>
    /// Single-customer reply with exactly the fields of a customer search item.
    /// </summary>
    public class GetCustomerResponse : SearchCustomerResponseItem
    {
    }
}
