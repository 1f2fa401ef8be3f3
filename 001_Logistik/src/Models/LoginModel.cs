/*
 * Holds one stored login as a SQLite row: user name, password, login time and user details, with
 * the RememberMe flag kept alongside them.
 */
using System;
using OO4Service;
using SQLite;
namespace Logistik.Models
{
    public class LoginModel
    {
        [AutoIncrement, PrimaryKey, NotNull]
        public int Id { get; set; }

        [MaxLength(50)]
        public string Username { get; set; }

        [MaxLength(50)]
        public string Password { get; set; }

        public DateTime LoginDate { get; set; }

        [MaxLength(70)]
        public string Email { get; set; }

        [MaxLength(10)]
        public string SalesMan { get; set; }

        [MaxLength(50)]
        public string OurRef { get; set; }

        public bool RememberMe { get; set; }
    }
}
