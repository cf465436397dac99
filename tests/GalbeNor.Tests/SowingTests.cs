/*
 * Tests the sowing and emergence screens under My experiment: choosing a plot layout, enabling
 * samples for a returning participant, assigning samples to plots, and recording sowing,
 * re-sowing, emergence and seedling data. Each test first arranges server state with Assigned or
 * ConfirmedSixPlotLayout, sometimes also passing a SowingData to Sowing to preset fields. It then
 * drives the phone and reads Sowing("layout") or Sowing("data") back as JSON text. Numbers lists
 * item numbers in screen order, so raw Do commands such as "tap N", "date N yyyy-mm-dd" and "pick
 * N v" can address one particular row. Plot keys in the stored dictionaries start at 1.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using GalbeNor.Model;
using GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.MyCSEPageViewModels;
using Host;
using Xamarin.Forms;
using Xunit;

namespace GalbeNor.Tests
{
    public class SowingTests : PhoneTest
    {
        public SowingTests()
        {
            // Only Ada is needed. Each test arranges her sowing state itself.
            CreateAccount(Ada);
        }

        /// <summary>The numbers of the items of a kind (and text), in screen order.</summary>
        static int[] Numbers(Phone phone, string kind, string text = null) =>
            phone.Items.Where(item => item.Kind == kind && (text == null || item.Text == text)).Select(item => item.Number).ToArray();

        /// <summary>On the first layout page: six plots, two plants per plot; ends on the design page.</summary>
        static void ChooseSixPlots(Phone phone, string beans = "2 beans per plot")
        {
            // The choice must be tapped before ">>>", which moves on to the choice of beans per
            // plot.
            phone.Tap("Six plots, one per variety");
            phone.Tap(">>>");
            phone.Tap(beans);
            // Asserts the design page is open, so callers can start assigning plots straight away.
            Assert.Equal("DesignPage", phone.PageName);
        }

        /// <summary>On the design page: plot N gets sample N, for the first plots.</summary>
        static void Design(Phone phone, int plots)
        {
            // Each pass taps "(arrow)" and answers Samples[i]. AssignABeanToEachPlot shows the
            // result: plots 1 to 6 get S-001 to S-006 in order. plots must not exceed the number
            // of Samples.
            for (int i = 0; i < plots; i++)
            {
                phone.Tap("(arrow)");
                phone.Answer(Samples[i]);
            }
        }

        [Fact]
        public void ReadTheSowingGuidelines()
        {
            Assigned();
            var phone = MyExperiment("Sowing", "Read before sowing");

            Assert.Equal("SowingPage", phone.PageName);
            phone.Find("Sow after the last frost, when the soil is warm.", "label");
            phone.Tap("Website");
            Assert.Equal("WebViewPage", phone.PageName);
            phone.Find("https://tutorials.example/prod/sowing/tutorial/", "web");
        }

        [Fact]
        public void ChooseASixPlotLayoutWithTwoPlantsPerPlot()
        {
            Assigned();
            var phone = MyExperiment("Sowing", "Choose the layout");

            ChooseSixPlots(phone);

            // One arrow per plot, so six arrows.
            Assert.Equal(6, Numbers(phone, "tap", "(arrow)").Length);
            // The six-plot layout is stored as layout 0, with 2 beans per plot and 6 plots.
            Assert.Contains("\"layout\":0,\"beansPerPlot\":2,\"nPlot\":6", Sowing("layout"));
        }

        [Fact]
        public void ChooseLayout_AnAlreadyMadeLayoutTakesTheTappedArrangementOfTwelvePlots()
        {
            Assigned();
            var phone = MyExperiment("Sowing", "Choose the layout");

            // Pressing ">>>" without a choice opens the first layout-choosing page.
            phone.Tap(">>>");
            Assert.Equal("FirstLayoutChoosingPage", phone.PageName);
            phone.Tap("Twelve plots, two per variety");
            phone.Tap(">>>");
            // Tapping the 3×4 picture selects the already-made arrangement, stored as layout 4.
            phone.Tap("(ThreeXFour)");
            Assert.Equal("TwoPlotsPerVarietyPage", phone.PageName);
            phone.Tap("3 beans per plot");

            Assert.Equal(12, Numbers(phone, "tap", "(arrow)").Length);
            Assert.Contains("\"layout\":4,\"beansPerPlot\":3,\"nPlot\":12", Sowing("layout"));
        }

        [Fact]
        public void EnableBeansAsAReturningParticipant()
        {
            // A round-1 assignment marked Done makes Ada a returning participant, so an extra page
            // for enabling samples appears after the layout choice.
            Post("/admin/assign", new { email = Ada, sampleIds = new[] { "S-001", "S-002" }, round = 1 });
            Post("/admin/status", new { email = Ada, status = "Done", round = 1 });
            Assigned();
            var phone = MyExperiment("Sowing", "Choose the layout");
            phone.Tap("Six plots, one per variety");
            phone.Tap(">>>");

            Assert.Equal("EnabledBeansPage", phone.PageName);
            // There are six Yes toggles, one per sample.
            var yes = Numbers(phone, "tap", "Yes");
            Assert.Equal(6, yes.Length);
            // Tapping the 2nd and 4th toggles disables S-002 and S-004, so the sheet lists S-001,
            // S-003, S-005 and S-006.
            phone.Do($"tap {yes[1]}");
            phone.Do($"tap {yes[3]}");
            phone.Tap("Confirm");

            Assert.Equal("DesignPage", phone.PageName);
            phone.Tap("(arrow)");
            Assert.EndsWith("[S-001] [S-003] [S-005] [S-006] [Cancel]", phone.Dialog);
            // The sheet lists the enabled samples of the layout the server answers.
            Assert.Contains("\"beansPerPlot\":-1", Sowing("layout"));
        }

        [Fact]
        public void EnableBeans_WithTheListFailedToLoadConfirmSendsNothing()
        {
            Post("/admin/assign", new { email = Ada, sampleIds = new[] { "S-007", "S-008" }, round = 1 });
            Post("/admin/status", new { email = Ada, status = "Done", round = 1 });
            Assigned();
            var phone = MyExperiment("Sowing", "Choose the layout");
            // Makes the request for the bean list fail, which the app reports as a lost
            // connection.
            Dropped = "/prod/sowing/beans/all";
            phone.Tap("Six plots, one per variety");
            phone.Tap(">>>");
            Expect(phone, "No internet connection");

            // With no list loaded, Confirm must neither leave the page nor leave a busy indicator
            // behind.
            phone.Tap("Confirm");

            Assert.Equal("EnabledBeansPage", phone.PageName);
            Assert.DoesNotContain("[busy]", phone.Screen);
        }

        [Fact]
        public void AssignABeanToEachPlot()
        {
            Assigned();
            var phone = MyExperiment("Sowing", "Choose the layout");
            ChooseSixPlots(phone);

            // All six plots are filled before Send.
            Design(phone, 6);
            phone.Tap("Send");

            Expect(phone, "Your data has been sent. Thank you!");
            Assert.Equal("MyCSEPage", phone.PageName);
            Assert.Contains("\"assignments\":[\"S-001\",\"S-002\",\"S-003\",\"S-004\",\"S-005\",\"S-006\"]", Sowing("layout"));
            // The sowing date follows the status LayoutConfirmed, which My experiment reads again.
            phone.Tap("Sowing");
            // Find fails if the Sowing date entry is not there, so this checks that the menu was
            // refreshed.
            phone.Find("Sowing date", "tap");
        }

        [Fact]
        public void AssignBeans_RefusesAPlotLeftEmpty()
        {
            Assigned();
            var phone = MyExperiment("Sowing", "Choose the layout");
            ChooseSixPlots(phone);

            // Plot 6 is left empty.
            Design(phone, 5);
            phone.Tap("Send");

            Expect(phone, "Please fill in all the required fields.");
            Assert.Equal("DesignPage", phone.PageName);
            // The refusal stores nothing. Even the five filled plots stay null on the server.
            Assert.Contains("\"assignments\":[null,null,null,null,null,null]", Sowing("layout"));
        }

        [Fact]
        public void ViewAndRestartTheChosenLayout()
        {
            ConfirmedSixPlotLayout();
            var phone = MyExperiment("Sowing", "Choose the layout");

            Assert.Equal("ChangeChosenLayoutPage", phone.PageName);
            // The sample labels on the page equal Samples, in order.
            Assert.Equal(Samples, phone.Items.Where(item => item.Text.StartsWith("S-")).Select(item => item.Text));
            // Reads the current page's view model on the UI thread. The cast chain expects
            // MainPage to be a FlyoutPage whose Detail is a NavigationPage, and throws if the page
            // structure differs. The layout image must be the SixPlot file.
            Assert.Equal("SixPlot", phone.OnUiThread(() => ((FileImageSource)((ChangeChosenLayoutPageViewModel)((NavigationPage)((FlyoutPage)Application.Current.MainPage).Detail).CurrentPage.BindingContext).LayoutImage).File));
            phone.Tap("Change");
            Assert.Equal("FirstLayoutChoosingPage", phone.PageName);
            // Choosing the layout again with 3 beans per plot starts over.
            ChooseSixPlots(phone, "3 beans per plot");

            // Starting over clears every assignment back to null.
            Assert.Contains("\"beansPerPlot\":3,\"nPlot\":6,\"assignments\":[null,null,null,null,null,null]", Sowing("layout"));
        }

        [Fact]
        public void RecordPreGerminationAndTransplantation()
        {
            ConfirmedSixPlotLayout();
            var phone = MyExperiment("Sowing", "Sowing conditions");

            // Saying yes to pre-germination leads to the transplantation question.
            phone.Tap("Yes, I pre-germinated them");
            Assert.Equal("TransplantationPage", phone.PageName);
            phone.Tap("Transplanted");

            Expect(phone, "Your data has been sent. Thank you!");
            Assert.Equal("MyCSEPage", phone.PageName);
            Assert.Contains("\"sowingPregermination\":true,\"sowingTransplantation\":true", Sowing("data"));
        }

        [Fact]
        public void RecordTheSowingDateAndSeedsForEachPlot()
        {
            ConfirmedSixPlotLayout();
            var phone = MyExperiment("Sowing", "Sowing date");

            // For 0-based index p, the row gets day p+1 of the month and p+1 seeds, so plot 1 has
            // 1 seed and plot 6 has 6.
            for (int plot = 0; plot < 6; plot++)
            {
                phone.Do($"date {Numbers(phone, "datepick")[plot]} 2022-05-0{plot + 1}");
                Enter(phone, (plot + 1).ToString());
            }
            phone.Tap("Send");

            Expect(phone, "Your data has been sent. Thank you!");
            Assert.Equal("MyCSEPage", phone.PageName);
            var data = Sowing("data");
            // Dates are keyed by the 1-based plot number and stored at midnight.
            Assert.Contains("\"sowingDates\":{\"1\":\"2022-05-01T00:00:00\",\"2\":\"2022-05-02T00:00:00\"", data);
            Assert.Contains("\"sowingSeeds\":{\"1\":1,\"2\":2,\"3\":3,\"4\":4,\"5\":5,\"6\":6}", data);
            phone.Tap("Sowing");
            phone.Tap("Sowing date");
            // Reopening shows the saved date of the last plot in day/month/year order.
            phone.Find("06/05/2022", "datepick");
        }

        [Fact]
        public void SowingDate_RefusesARowWithADateButNoSeedCountAndSkipsADeadPlot()
        {
            ConfirmedSixPlotLayout();
            // Plot 6 is preset as dead.
            Sowing("data", new SowingData { PlantDeathDead = new Dictionary<int, bool?> { [6] = true } });
            var phone = MyExperiment("Sowing", "Sowing date");

            // Plot 6 is greyed: neither its date nor its seeds can be touched.
            Assert.Equal(5, Numbers(phone, "datepick").Length);
            Assert.Equal(5, Numbers(phone, "tap", "Tap to enter").Length);
            // Every live plot gets a date, but plot 1 (p=0) gets no seed count.
            for (int plot = 0; plot < 5; plot++)
            {
                phone.Do($"date {Numbers(phone, "datepick")[plot]} 2022-05-02");
                if (plot > 0)
                {
                    Enter(phone, "2");
                }
            }
            phone.Tap("Send");

            Expect(phone, "Please fill in all the required fields.");
            Assert.Equal("SowingDatePage", phone.PageName);
            // The refused send stores no dates at all, not even the complete rows.
            Assert.Contains("\"sowingDates\":{}", Sowing("data"));
        }

        [Fact]
        public void ReSowTwoPlotsWithTheirDates()
        {
            ConfirmedSixPlotLayout();
            var phone = MyExperiment("Sowing", "Re-sowing");
            phone.Tap("Pre-germinated first");
            Assert.Equal("ReSownPlotsPage", phone.PageName);
            // Both taps use the index among the remaining "No" buttons. Index 1 flips plot 2; the
            // remaining Nos are then plots 1, 3, 4, 5 and 6, so index 3 flips plot 5.
            TapNth(phone, "No", 1);
            TapNth(phone, "No", 3);
            phone.Tap("Send");

            Assert.Equal("ReSowingDatePage", phone.PageName);
            // The labels after the first six give the plot number and the sample of each plot to
            // re-sow.
            Assert.Equal(new[] { "2", "S-002", "5", "S-005" }, phone.Items.Where(item => item.Kind == "label").Skip(6).Select(item => item.Text));
            phone.Do($"date {Numbers(phone, "datepick")[0]} 2022-05-20");
            // Picked values 2 and 3 are stored as 3 and 4 seeds, as the assertion below shows.
            phone.Do($"pick {Numbers(phone, "numberpick")[0]} 2");
            phone.Do($"date {Numbers(phone, "datepick")[1]} 2022-05-21");
            phone.Tap("Send");
            // The second plot has a date but no seed pick yet, so the send is refused.
            Expect(phone, "Please fill in all the fields.");
            phone.Do($"pick {Numbers(phone, "numberpick")[1]} 3");
            phone.Tap("Send");

            Expect(phone, "Your data has been sent. Thank you!");
            Assert.Equal("MyCSEPage", phone.PageName);
            var data = Sowing("data");
            Assert.Contains("\"resowingDates\":{\"2\":\"2022-05-20T00:00:00\",\"5\":\"2022-05-21T00:00:00\"},\"resowingSeeds\":{\"2\":3,\"5\":4}", data);
            Assert.Contains("\"ResowingNeeded\":{\"1\":false,\"2\":true,\"3\":false,\"4\":false,\"5\":true,\"6\":false}", data);
            // "Pre-germinated first" is stored as pre-germination true with no transplantation.
            Assert.Contains("\"resowingPregermination\":true,\"resowingTransplantation\":false", data);
        }

        [Fact]
        public void RecordEmergence()
        {
            ConfirmedSixPlotLayout();
            var phone = MyExperiment("Emergence", "Emergence date");
            Assert.Equal("EmergencePage", phone.PageName);
            phone.Tap("Tutorial");
            phone.Find("https://tutorials.example/prod/sowing/data/tutorial/emergence/", "web");
            phone.Back();
            phone.Tap("Enter emergence dates");

            Assert.Equal("EmergenceDatePage", phone.PageName);
            // Every plot's date picker gets the same day.
            foreach (int date in Numbers(phone, "datepick"))
                phone.Do($"date {date} 2022-05-15");
            phone.Tap("Send");

            Expect(phone, "Your data has been sent. Thank you!");
            Assert.Equal("MyCSEPage", phone.PageName);
            Assert.Contains("\"emergenceDates\":{\"1\":\"2022-05-15T00:00:00\",\"2\"", Sowing("data"));
        }

        [Fact]
        public void RecordEmergence_APhotoReachesTheServerAsThePictureAndShowsAgainWithoutThePhonesFile()
        {
            ConfirmedSixPlotLayout();
            Environment.SetEnvironmentVariable("GALBENOR_PHOTO", Jpeg());
            // Where PhotoManager saves the pictures it makes.
            var saved = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "photos");
            // Snapshot of the folder before the test, so the picture made during the test can be
            // found as the single new file.
            var before = Directory.Exists(saved) ? Directory.GetFiles(saved) : new string[0];
            var phone = MyExperiment("Emergence", "Emergence date", "Enter emergence dates");
            phone.Tap("(add_photo)");
            phone.Answer("Take a photo");
            foreach (int date in Numbers(phone, "datepick"))
                phone.Do($"date {date} 2022-05-15");
            phone.Tap("Send");
            Expect(phone, "Your data has been sent. Thank you!");

            // Single fails unless exactly one new file was created.
            var made = Directory.GetFiles(saved).Except(before).Single();
            var picture = JsonDocument.Parse(Sowing("data")).RootElement.GetProperty("emergenceImages").GetProperty("1").GetString();
            // The server stores the first plot's picture as the base64 of exactly the saved file's
            // bytes.
            Assert.Equal(File.ReadAllBytes(made), Convert.FromBase64String(picture));
            // With the local file deleted, the reopened page must still show the picture.
            File.Delete(made);
            phone.Tap("Emergence");
            phone.Tap("Emergence date");
            phone.Tap("Enter emergence dates");
            // Plot 1 shows a picture loaded from the stream instead of an add-photo button, so
            // only five buttons remain.
            Assert.Equal(5, Numbers(phone, "tap", "(add_photo)").Length);
            phone.Find("(stream)", "tap");
        }

        [Fact]
        public void ReEmergence_OnlyTheReSownPlotsTakeADate()
        {
            ConfirmedSixPlotLayout();
            // Only plots 2 and 5 have re-sowing dates, so only they get a date picker.
            Sowing("data", new SowingData { ResowingDates = new Dictionary<int, DateTime?> { [2] = new DateTime(2022, 5, 20), [5] = new DateTime(2022, 5, 21) } });
            var phone = MyExperiment("Emergence", "Re-sown plots: emergence");

            Assert.Equal("ReEmergencePage", phone.PageName);
            var dates = Numbers(phone, "datepick");
            Assert.Equal(2, dates.Length);
            phone.Do($"date {dates[0]} 2022-05-28");
            phone.Do($"date {dates[1]} 2022-05-29");
            phone.Tap("Send");

            Expect(phone, "Your data has been sent. Thank you!");
            Assert.Contains("\"resowingEmergenceDates\":{\"2\":\"2022-05-28T00:00:00\",\"5\":\"2022-05-29T00:00:00\"}", Sowing("data"));
        }

        [Fact]
        public void SeedlingEstablishment_NeedsTheEmergedPlantsOfEveryPlot()
        {
            ConfirmedSixPlotLayout();
            // Range(2, 5) gives plots 2 to 6 two plants each and leaves plot 1 without a count.
            Sowing("data", new SowingData { SeedlingPlants = Enumerable.Range(2, 5).ToDictionary(plot => plot, plot => (int?)2) });
            var phone = MyExperiment("Emergence", "Emerged plants");
            Assert.Equal("SeedlingEstablishmentPage", phone.PageName);

            phone.Tap("Send");
            // The missing count for plot 1 makes the first send fail.
            Expect(phone, "Please fill in all the required fields.");
            // The only "Tap to enter" left belongs to plot 1.
            phone.Tap("Tap to enter");
            Expect(phone, "prompt \"Plants\"", "4");
            phone.Tap("Send");

            Expect(phone, "Your data has been sent. Thank you!");
            // Plot 1's count is added after the preset keys, so it comes last in the stored
            // dictionary.
            Assert.Contains("\"seedlingPlants\":{\"2\":2,\"3\":2,\"4\":2,\"5\":2,\"6\":2,\"1\":4}", Sowing("data"));
        }
    }
}
