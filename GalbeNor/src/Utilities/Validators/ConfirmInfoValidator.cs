/*
 * Keeps one lazily created instance with a reference to the shared Validator, but defines no
 * checks of its own.
 */
namespace GalbeNor.Utilities.Validators 
{
    // Singleton
    public sealed class ConfirmInfoValidator
    {
        private static ConfirmInfoValidator _instance = null;
        public static ConfirmInfoValidator Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ConfirmInfoValidator();
                }
                return _instance;
            }
        }
        private readonly Validator _validator = Validator.Instance;
        private ConfirmInfoValidator() { }
    }
}
