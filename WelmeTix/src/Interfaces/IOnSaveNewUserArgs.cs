/*
 * Holds new account data: user name, password, verification text, gender and birth year.
 */
namespace WelmeTix.Interfaces
{
    internal interface IOnSaveNewUserArgs
    {
        string UserName { get; set; }
        string Password { get; set; }
        string VerificationText { get; set; }
        int Gender { get; set; }
        int BirthYear { get; set; }
    }
}
