namespace AuthService
{
    /// <summary>
    /// A Username and Password pair for AuthService authorization.
    /// </summary>
    public class AuthorizeRequest
    {
        public string Username { get; set; }
        public string Password { get; set; }
    }
}
