namespace OO4Service
{
    public class CreateCustomerResponse
    {
    }
}
