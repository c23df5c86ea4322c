/*
 * Carries the e-mail and password of a sign-in; both are marked required.
 */
using System.ComponentModel.DataAnnotations;

namespace DashBoard.models
{
    public class LoginModel
    {
        [Required]
        public string Email { get; set; } = string.Empty;
        [Required]
        public string Password { get; set; } = string.Empty;
    }
}
