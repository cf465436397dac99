/*
 * Contract for basic user identity: name, country and email, all settable.
 */
namespace GalbeNor.Interfaces
{
    public interface IUser
    {
        string FirstName { set; get; }
        string LastName { set; get; }
        string Country { set; get; }
        string Email { set; get; }
    }
}
