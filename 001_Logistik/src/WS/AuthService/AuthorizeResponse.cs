namespace AuthService
{
    /// <summary>
    /// An int State with Email, Salesman and Ourref strings.
    /// </summary>
    public class AuthorizeResponse
    {
        public int State { get; set; }
        public string Email { get; set; }
        public string Salesman { get; set; }
        public string Ourref { get; set; }
    }
}
