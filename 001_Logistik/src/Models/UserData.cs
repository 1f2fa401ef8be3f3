/*
 * Holds a user's name, email, salesman, reference and password as plain settable strings, with no
 * logic.
 */
namespace Logistik.Models
{
    public class UserData
    {
        public UserData()
        {

        }

        public string Username { get; set; }

        public string Email { get; set; }

        public string Salesman { get; set; }

        public string Ourref { get; set; }

        public string Password { get; set; }
    }
}
