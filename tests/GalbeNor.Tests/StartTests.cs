/*
 * Checks, through the phone driver inherited from PhoneTest, that the app opens on its video page
 * and reaches the login form both when the video is tapped and when it is left to end by itself.
 */
using System.Diagnostics;
using System.Threading;
using Xunit;

namespace GalbeNor.Tests
{
    public class StartTests : PhoneTest
    {
        [Fact]
        public void Start_TapOnTheVideoOpensTheLoginForm()
        {
            var phone = StartApp();
            Assert.Equal("VideoPage", phone.PageName);

            phone.Tap("");

            Assert.Equal("LoginPage", phone.PageName);
            phone.Find("Email", "entry");
            phone.Find("Password", "entry");
            phone.Find("Log in", "tap");
            phone.Find("Sign up", "tap");
            phone.Find("Forgot password?", "tap");
            phone.Find("Continue as guest", "tap");
        }

        [Fact]
        public void Start_TheVideosEndOpensTheLoginForm()
        {
            var phone = StartApp();
            Assert.Equal("VideoPage", phone.PageName);

            // Polls every 250 ms, calling Look between checks, until the page is no longer
            // VideoPage or 10 seconds pass, so the assertion below catches a video that never
            // hands over.
            var clock = Stopwatch.StartNew();
            while (phone.PageName == "VideoPage" && clock.Elapsed.TotalSeconds < 10)
            {
                Thread.Sleep(250);
                phone.Look();
            }

            Assert.Equal("LoginPage", phone.PageName);
            phone.Find("Log in", "tap");
        }
    }
}
