using Host;
using Xunit;

namespace GalbeNor.Tests
{
    public class MenuAndNewsTests : PhoneTest
    {
        /// <summary>
        /// The account must exist on the server before the login form can accept it. After signing
        /// in the app lands on NewsPage, as News_ListsTheFeedWithoutHtml checks.
        /// </summary>
        Phone SignedIn()
        {
            CreateAccount(Ada);
            return SignIn(Ada);
        }

        [Fact]
        public void Menu_GreetsTheUserAndOpensEachPage()
        {
            var phone = SignedIn();
            phone.Tap("menu_icon");
            // The greeting is the first name given at sign-up, which CreateAccount defaults to
            // Ada.
            phone.Find("Ada", "label");

            // Each pair is a menu text and the page name it must open. The menu is reopened after
            // every page so the next item can be tapped.
            foreach (var (item, page) in new[] { ("Photos", "PhotosPage"), ("Experiment", "RegistrationCSE2Page"), ("My experiment", "MyCSEPage"),
                ("Contact us", "ContactUsPage"), ("The project", "WebViewPage"), ("News", "NewsPage") })
            {
                phone.Tap(item);
                Assert.Equal(page, phone.PageName);
                phone.Tap("menu_icon");
            }
        }

        [Fact]
        public void Menu_LogOutEndsTheSession()
        {
            var phone = SignedIn();

            Menu(phone, "Log out");
            Assert.Equal("LoginPage", phone.PageName);

            // A new start of the app on the same device folder must not bring the session back.
            // After the intro is skipped with the empty tap, the login page shows again.
            StartApp().Tap("");
            Assert.Equal("LoginPage", Phone.PageName);
            Phone.Find("Log in", "tap");
        }

        [Fact]
        public void Menu_AGuestOnANewPhoneSeesNoExperimentItemsAndLogsOut()
        {
            var phone = StartApp();
            // There is no account on this phone: after the intro, the guest choice skips signing
            // in.
            phone.Tap("");
            phone.Tap("Continue as guest");
            phone.Tap("menu_icon");
            Assert.False(Shows(phone, "Experiment") || Shows(phone, "My experiment"));

            phone.Tap("Log out");
            Assert.Equal("LoginPage", phone.PageName);
        }

        [Fact]
        public void News_ListsTheFeedWithoutHtml()
        {
            var phone = SignedIn();

            Assert.Equal("NewsPage", phone.PageName);
            // Each feed entry is one item whose text joins the date, the title and the summary.
            phone.Find("Jan 10, 2022 Registration for the second round is open Registration for round 2 is open until the end of April. Read the conditions of participation before you sign up.", "item");
            phone.Find("How to measure your pods", "item");
            // No "<" anywhere on screen means the HTML of the feed was stripped before display.
            Assert.DoesNotContain("<", phone.Screen);
        }

        [Fact]
        public void News_AnArticleOpensItsLinksAndIsShared()
        {
            var phone = SignedIn();

            phone.Tap("How to measure your pods");
            Assert.Equal("DetailedNewsPage", phone.PageName);
            phone.Find("Measure ten dry pods per plot", "label");

            // Tap answers what the device was asked to do. A link in the article opens its target,
            // and sharing hands over the article's own address.
            Assert.Contains("device: open https://news.example/tutorials/pods", phone.Tap("pod tutorial"));
            Assert.Contains("device: share https://news.example/2021/08/measure-pods", phone.Tap("share_icon"));
        }

        [Fact]
        public void ContactUs_SendsTheMessageAndRefusesAnEmptyOne()
        {
            var phone = SignedIn();
            Menu(phone, "Contact us");

            phone.Tap("Send");
            // With both fields empty the form is refused with a dialog and nothing is sent.
            Expect(phone, "Please fill in all the fields.");

            phone.Type("Subject", "Seeds");
            phone.Type("Write your message here", "When do they arrive?");
            phone.Tap("Send");
            Assert.Contains("Your data has been sent.", phone.Dialog);
            // The stored message carries the signed-in user's email next to the typed subject and
            // text.
            Assert.Contains("\"userEmail\":\"ada@example.org\",\"subject\":\"Seeds\",\"message\":\"When do they arrive?\"",
                Server.GetStringAsync("/admin/messages").Result);
        }

        [Fact]
        public void ContactUs_OpensTheAccountDeletionPage()
        {
            var phone = SignedIn();
            Menu(phone, "Contact us");

            Assert.Contains("device: open https://api.example/prod/user/account_delete_page/", phone.Tap("Delete my account"));
        }

        [Fact]
        public void WebView_ShowsAPageFromTheMenu()
        {
            var phone = SignedIn();

            // The project item of the menu also opens WebViewPage. Here the About item must show
            // its title, its address and still offer the menu.
            Menu(phone, "About");

            Assert.Equal("WebViewPage", phone.PageName);
            phone.Find("About", "label");
            phone.Find("https://project.example/about", "web");
            phone.Find("menu_icon", "tap");
        }
    }
}
