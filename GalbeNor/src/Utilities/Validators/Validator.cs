/*
 * Base field checks shared by the other validators, held in one lazily created instance.
 * WordValidation rejects null, empty or whitespace strings with a plain ArgumentException, which
 * callers translate into their own exceptions. EmailValidation relies on MailAddress parsing.
 * PasswordValidation reuses the blank check under its own exception type.
 */
using GalbeNor.Exceptions;
using System;
using System.Net.Mail;

namespace GalbeNor.Utilities.Validators
{
    // Singleton
    public sealed class Validator
    {
        private static Validator _instance;
        public static Validator Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new Validator();
                }
                return _instance;
            }
        }

        private Validator() { }

        public void WordValidation(string word)
        {
            if (string.IsNullOrWhiteSpace(word))
            {
                throw new ArgumentException();
            }
        }

        public void EmailValidation(string email)
        {
            try
            {
                // The MailAddress constructor throws on null, empty or malformed input; the object
                // is discarded, and any exception becomes EmailException.
                _ = new MailAddress(email);
            }
            catch (Exception)
            {
                throw new EmailException();
            }
        }

        public void PasswordValidation(string password)
        {
            try
            {
                WordValidation(password);
            }
            catch (ArgumentException)
            {
                throw new PasswordException();
            }
        }
    }
}
