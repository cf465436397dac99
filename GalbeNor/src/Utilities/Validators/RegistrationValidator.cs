/*
 * Checks the registration fields. First name, last name and confirmation password must not be
 * blank; the shared Validator's ArgumentException is turned into an exception named for the field.
 * RegistrationPasswordValidation then checks that the password and its confirmation match. The
 * blank checks and the match check are separate calls, so the caller decides which to run and in
 * what order.
 */
using GalbeNor.Exceptions;

namespace GalbeNor.Utilities.Validators
{
    // Singleton
    public sealed class RegistrationValidator
    {
        private static RegistrationValidator _instance;
        public static RegistrationValidator Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new RegistrationValidator();
                }
                return _instance;
            }
        }

        private readonly Validator _validator = Validator.Instance;
        private RegistrationValidator() { }

        public void FirstNameValidation(string firstName)
        {
            try
            {
                _validator.WordValidation(firstName);
            }
            catch (System.ArgumentException)
            {
                throw new FirstNameException();
            }
        }

        public void LastNameValidation(string lastName)
        {
            try
            {
                _validator.WordValidation(lastName);
            }
            catch (System.ArgumentException)
            {
                throw new LastNameException();
            }
        }

        public void ConfPasswordValidation(string confPassword)
        {
            try
            {
                _validator.WordValidation(confPassword);
            }
            catch (System.ArgumentException)
            {
                throw new ConfPasswordException();
            }
        }

        /// <summary>
        /// Nothing here checks for blank values; two empty strings match and pass.
        /// </summary>
        public void RegistrationPasswordValidation(string password, string confPassword)
        {
            try
            {
                // String equality is ordinal and case-sensitive. Two nulls compare equal and pass,
                // while "abc" against "ABC" fails.
                if (password != confPassword)
                {
                    // Caught at once by the handler below, so for the caller a mismatch always
                    // surfaces as RegistrationPasswordException.
                    throw new CustomException();
                }
            }
            catch (CustomException)
            {
                throw new RegistrationPasswordException();
            }
        }
    }
}
