namespace OO4Service
{
    /// <summary>
    /// Request naming one customer by its Nr string, plus the inherited AccessKey.
    /// </summary>
    public class GetCustomerRequest : GenericRequest
    {
        public string Nr { get; set; }
    }
}
