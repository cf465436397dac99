/*
 * Tests sign-in, the refusal of bad credentials, session resume, guest access, account creation
 * and password reset by tapping and typing through the app. Each test then checks the page shown,
 * the dialogs and what the server recorded. After StartApp, every test taps the control with empty
 * text before it uses the login screen.
 */
using System.Text.Json;
using System.Threading.Tasks;
using GalbeNor.Views.VideoPageViews.LoginPageViews;
using Host;
using StandIn.Server;
using Xunit;

namespace GalbeNor.Tests
{
    public class LoginTests : PhoneTest
    {
        /// <summary>The news page, as the detail of the side-menu page.</summary>
        static void AssertOnNews(Phone phone)
        {
            Assert.Equal("NewsPage", phone.PageName);
            // The news page must also be the detail of a MenuPage set as the application's main
            // page. That check runs on the UI thread.
            Assert.True(phone.OnUiThread(() => Xamarin.Forms.Application.Current.MainPage is MenuPage));
        }

        [Fact]
        public void SignIn_WithEmailAndPasswordOpensTheNews()
        {
            CreateAccount(Ada);
            AssertOnNews(SignIn(Ada));
        }

        [Fact]
        public void SignIn_RefusesAMissingOrMalformedEmailAMissingPasswordAndWrongOnesUntilTooManyAttempts()
        {
            CreateAccount(Ada);
            var phone = StartApp();
            phone.Tap("");
            phone.Tap("Log in");
            Expect(phone, "Please enter a valid email address.");
            phone.Type("Email", "ada.example.org");
            phone.Tap("Log in");
            Expect(phone, "Please enter a valid email address.");
            phone.Type("Email", Ada);
            phone.Tap("Log in");
            Expect(phone, "Please enter your password.");
            phone.Type("Password", "Beans-2023");
            // The loop runs FailuresBeforeBlock − 1 times. With 5, for example, four taps give
            // "Wrong email or password." and the fifth tap below is blocked. The earlier refusals
            // for the email and password checks do not count.
            for (int i = 1; i < Auth.FailuresBeforeBlock; i++)
            {
                phone.Tap("Log in");
                Expect(phone, "Wrong email or password.");
                Assert.Equal("LoginPage", phone.PageName);
            }
            phone.Tap("Log in");
            Expect(phone, "You have tried to log in too many times.");
        }

        [Fact]
        public void ResumeSession_AfterARestartTheStoredTokenSignsIn()
        {
            CreateAccount(Ada);
            SignIn(Ada);
            // A second app start on the same data folder signs in with the token kept by the first
            // sign-in, with no credentials typed.
            var phone = StartApp();
            phone.Tap("");
            AssertOnNews(phone);
        }

        [Fact]
        public void ContinueAsGuest_OpensTheNewsWithoutAnAccount()
        {
            var phone = StartApp();
            phone.Tap("");
            phone.Tap("Continue as guest");
            AssertOnNews(phone);
        }

        [Fact]
        public void CreateAccount_WithADateOfBirthThenSignInWithIt()
        {
            var phone = StartApp();
            phone.Tap("");
            phone.Tap("Sign up");
            // The hidden date picker's dialog: closing it lets the cell open it again.
            phone.Tap("Date of birth");
            // The picker opens at 1900-01-01 and is answered with 1990-05-17. The cell then reads
            // the date as day/month/year, and opening it again starts from the chosen date.
            Expect(phone, "date \"1900-01-01\"", "1990-05-17");
            phone.Tap("Date of birth 17/05/1990");
            Expect(phone, "date \"1990-05-17\"", "Cancel");
            phone.Type("Last name", "Rossi");
            phone.Type("Email", Ada);
            phone.Type("Password", "Beans-2024");
            // The confirmation differs only in the case of its first letter. It is still refused,
            // but only after the first-name check, which comes first.
            phone.Type("Confirm password", "beans-2024");
            phone.Tap("Send");
            Expect(phone, "Please enter your first name.");
            phone.Type("First name", "Ada");
            phone.Tap("Send");
            Expect(phone, "The two passwords do not match.");
            phone.Type("Confirm password", "Beans-2024");
            phone.Tap("Send");
            Expect(phone, "Your account has been created.");

            Assert.Equal("LoginPage", phone.PageName);
            phone.Type("Email", Ada);
            phone.Type("Password", "Beans-2024");
            phone.Tap("Log in");
            AssertOnNews(phone);
            // The server keeps the date of birth as midnight of the chosen day.
            Assert.Contains("\"BirthDate\":\"1990-05-17T00:00:00\"", Api(Ada, "/userinfo"));
        }

        [Fact]
        public async Task ResetPassword_ForAKnownEmailIsRecorded()
        {
            CreateAccount(Ada);
            var phone = StartApp();
            phone.Tap("");
            phone.Tap("Forgot password?");
            phone.Type("Email", "ada.example.org");
            phone.Tap("Reset password");
            Expect(phone, "Please enter a valid email address.");
            phone.Type("Email", Ada);
            phone.Tap("Reset password");
            Expect(phone, "We have sent you an email with a link to reset your password.");

            Assert.Equal("LoginPage", phone.PageName);
            var messages = JsonDocument.Parse(await Server.GetStringAsync("/admin/messages")).RootElement;
            // Only the well-formed address reached the server. The malformed one was refused in
            // the app, so the list holds Ada's email alone.
            Assert.Equal($"[\"{Ada}\"]", messages.GetProperty("passwordResets").GetRawText());
        }
    }
}
