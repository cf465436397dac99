/*
 * Checks the town, zip code and country fields of an experiment registration. Each method passes
 * its value to the shared Validator's WordValidation. The ArgumentException that comes back is
 * turned into a field-specific exception, so the caller can tell which field failed. The class
 * itself is one lazily created instance.
 */
using GalbeNor.Exceptions.RegisterForExperimentExceptions;

namespace GalbeNor.Utilities.Validators
{
    // Singleton
    public sealed class RegisterForExperimentValidator
    {
        private static RegisterForExperimentValidator _instance;
        public static RegisterForExperimentValidator Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new RegisterForExperimentValidator();
                }
                return _instance;
            }
        }

        private readonly Validator _validator = Validator.Instance;
        private RegisterForExperimentValidator() { }

        public void TownValidation(string town)
        {
            try
            {
                _validator.WordValidation(town);
            }
            catch (System.ArgumentException)
            {
                throw new TownException();
            }
        }

        public void ZipCodeValidation(string zipCode)
        {
            try
            {
                // This only rejects null, empty or whitespace values; digits, length and format
                // are not checked.
                _validator.WordValidation(zipCode);
            }
            catch (System.ArgumentException)
            {
                throw new ZipCodeException();
            }
        }

        public void CountryValidation(string country)
        {
            try
            {
                _validator.WordValidation(country);
            }
            catch (System.ArgumentException)
            {
                throw new CountryException();
            }
        }
    }
}
