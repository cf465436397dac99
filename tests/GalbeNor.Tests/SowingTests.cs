using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using GalbeNor.Enumerations;
using GalbeNor.Model;
using GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.MyCSEPageViewModels;
using Host;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xunit;

namespace GalbeNor.Tests
{
    /// <summary>
    /// Shared setup of the sowing tests, for the other data pages too: the participant's own calls,
    /// and a participant with a confirmed six-plot layout.
    /// </summary>
    public static class SowingSetup
    {
        public const string Email = "ada@example.org";

        public static readonly string[] Samples = { "S-001", "S-002", "S-003", "S-004", "S-005", "S-006" };

        /// <summary>A call of the participant's own (an account made with the default password), in the current round 2, its body written as the app writes it; answers the body.</summary>
        public static string Api(HttpClient server, string path, object body = null, string email = Email)
        {
            var login = server.PostAsync("/oauth/token", new FormUrlEncodedContent(new Dictionary<string, string> { ["username"] = email, ["password"] = "Beans-2024" })).Result;
            var request = new HttpRequestMessage(body == null ? HttpMethod.Get : HttpMethod.Post, "/prod/sowing/" + path + "?round=2");
            if (body != null)
                request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", login.Content.ReadFromJsonAsync<JsonElement>().Result.GetProperty("access_token").GetString());
            var response = server.SendAsync(request).Result;
            Assert.True(response.IsSuccessStatusCode, path);
            return response.Content.ReadAsStringAsync().Result;
        }

        /// <summary>The six samples assigned in round 2 (status FirstYear), as the organisers do.</summary>
        public static void Assigned(HttpClient server, string email = Email)
        {
            Assert.True(server.PostAsJsonAsync("/admin/assign", new { email, sampleIds = Samples }).Result.IsSuccessStatusCode);
            Assert.True(server.PostAsJsonAsync("/admin/status", new { email, status = "FirstYear" }).Result.IsSuccessStatusCode);
        }

        /// <summary>Assigned, then a six-plot layout with two plants per plot and plot N sown with sample N, posted as the app posts them (status LayoutConfirmed).</summary>
        public static void ConfirmedSixPlotLayout(HttpClient server, string email = Email)
        {
            Assigned(server, email);
            Api(server, "layout", new SowingLayout { Layout = PlotLayout.SixPlot, BeansPerPlot = 2 }, email);
            Api(server, "layout/assignments", new SowingLayout { Assignments = Samples.ToList() }, email);
        }
    }

    public class SowingTests : PhoneTest
    {
        const string Email = SowingSetup.Email;

        public SowingTests()
        {
            CreateAccount(Email);
        }

        string Api(string path, object body = null) => SowingSetup.Api(Server, path, body);

        /// <summary>From the start: signs in and opens an item of a My experiment menu.</summary>
        Phone Open(string menu, string item)
        {
            var phone = SignIn(Email);
            phone.Tap("menu_icon");
            phone.Tap("My experiment");
            phone.Tap(menu);
            phone.Tap(item);
            return phone;
        }

        /// <summary>The numbers of the items of a kind (and text), in screen order.</summary>
        static int[] Numbers(Phone phone, string kind, string text = null) =>
            phone.Items.Where(item => item.Kind == kind && (text == null || item.Text == text)).Select(item => item.Number).ToArray();

        static void Expect(Phone phone, string text)
        {
            Assert.Contains(text, phone.Dialog ?? "(no dialog)\n" + phone.Screen);
            phone.Answer("OK");
        }

        /// <summary>On the first layout page: six plots, two plants per plot; ends on the design page.</summary>
        static void ChooseSixPlots(Phone phone, string beans = "2 beans per plot")
        {
            phone.Tap("Six plots, one per variety");
            phone.Tap(">>>");
            phone.Tap(beans);
            Assert.Equal("DesignPage", phone.PageName);
        }

        /// <summary>On the design page: plot N gets sample N, for the first plots.</summary>
        static void Design(Phone phone, int plots)
        {
            for (int i = 0; i < plots; i++)
            {
                phone.Tap("(arrow)");
                phone.Answer(SowingSetup.Samples[i]);
            }
        }

        [Fact]
        public void ReadTheSowingGuidelines()
        {
            SowingSetup.Assigned(Server);
            var phone = Open("Sowing", "Read before sowing");

            Assert.Equal("SowingPage", phone.PageName);
            phone.Find("Sow after the last frost, when the soil is warm.", "label");
            phone.Tap("Website");
            Assert.Equal("WebViewPage", phone.PageName);
            phone.Find("https://tutorials.example/prod/sowing/tutorial/", "web");
        }

        [Fact]
        public void ChooseASixPlotLayoutWithTwoPlantsPerPlot()
        {
            SowingSetup.Assigned(Server);
            var phone = Open("Sowing", "Choose the layout");

            ChooseSixPlots(phone);

            Assert.Equal(6, Numbers(phone, "tap", "(arrow)").Length);
            Assert.Contains("\"layout\":0,\"beansPerPlot\":2,\"nPlot\":6", Api("layout"));
        }

        [Fact]
        public void ChooseLayout_AnAlreadyMadeLayoutTakesTheTappedArrangementOfTwelvePlots()
        {
            SowingSetup.Assigned(Server);
            var phone = Open("Sowing", "Choose the layout");

            phone.Tap(">>>");
            Assert.Equal("FirstLayoutChoosingPage", phone.PageName);
            phone.Tap("Twelve plots, two per variety");
            phone.Tap(">>>");
            phone.Tap("(ThreeXFour)");
            Assert.Equal("TwoPlotsPerVarietyPage", phone.PageName);
            phone.Tap("3 beans per plot");

            Assert.Equal(12, Numbers(phone, "tap", "(arrow)").Length);
            Assert.Contains("\"layout\":4,\"beansPerPlot\":3,\"nPlot\":12", Api("layout"));
        }

        [Fact]
        public void EnableBeansAsAReturningParticipant()
        {
            Post("/admin/assign", new { email = Email, sampleIds = new[] { "S-001", "S-002" }, round = 1 });
            Post("/admin/status", new { email = Email, status = "Done", round = 1 });
            SowingSetup.Assigned(Server);
            var phone = Open("Sowing", "Choose the layout");
            phone.Tap("Six plots, one per variety");
            phone.Tap(">>>");

            Assert.Equal("EnabledBeansPage", phone.PageName);
            var yes = Numbers(phone, "tap", "Yes");
            Assert.Equal(6, yes.Length);
            phone.Do($"tap {yes[1]}");
            phone.Do($"tap {yes[3]}");
            phone.Tap("Confirm");

            Assert.Equal("DesignPage", phone.PageName);
            phone.Tap("(arrow)");
            Assert.EndsWith("[S-001] [S-003] [S-005] [S-006] [Cancel]", phone.Dialog);
            // The sheet lists the enabled samples of the layout the server answers.
            Assert.Contains("\"beansPerPlot\":-1", Api("layout"));
        }

        [Fact]
        public void AssignABeanToEachPlot()
        {
            SowingSetup.Assigned(Server);
            var phone = Open("Sowing", "Choose the layout");
            ChooseSixPlots(phone);

            Design(phone, 6);
            phone.Tap("Send");

            Expect(phone, "Your data has been sent. Thank you!");
            Assert.Equal("MyCSEPage", phone.PageName);
            Assert.Contains("\"assignments\":[\"S-001\",\"S-002\",\"S-003\",\"S-004\",\"S-005\",\"S-006\"]", Api("layout"));
            // The sowing date follows the status LayoutConfirmed, which My experiment reads again.
            phone.Tap("Sowing");
            phone.Find("Sowing date", "tap");
        }

        [Fact]
        public void AssignBeans_RefusesAPlotLeftEmpty()
        {
            SowingSetup.Assigned(Server);
            var phone = Open("Sowing", "Choose the layout");
            ChooseSixPlots(phone);

            Design(phone, 5);
            phone.Tap("Send");

            Expect(phone, "Please fill in all the required fields.");
            Assert.Equal("DesignPage", phone.PageName);
            Assert.Contains("\"assignments\":[null,null,null,null,null,null]", Api("layout"));
        }

        [Fact]
        public void ViewAndRestartTheChosenLayout()
        {
            SowingSetup.ConfirmedSixPlotLayout(Server);
            var phone = Open("Sowing", "Choose the layout");

            Assert.Equal("ChangeChosenLayoutPage", phone.PageName);
            Assert.Equal(SowingSetup.Samples, phone.Items.Where(item => item.Text.StartsWith("S-")).Select(item => item.Text));
            Assert.Equal("SixPlot", phone.OnUiThread(() => ((FileImageSource)((ChangeChosenLayoutPageViewModel)((NavigationPage)((FlyoutPage)Application.Current.MainPage).Detail).CurrentPage.BindingContext).LayoutImage).File));
            phone.Tap("Change");
            Assert.Equal("FirstLayoutChoosingPage", phone.PageName);
            ChooseSixPlots(phone, "3 beans per plot");

            Assert.Contains("\"beansPerPlot\":3,\"nPlot\":6,\"assignments\":[null,null,null,null,null,null]", Api("layout"));
        }

        [Fact]
        public void RecordPreGerminationAndTransplantation()
        {
            SowingSetup.ConfirmedSixPlotLayout(Server);
            var phone = Open("Sowing", "Sowing conditions");

            phone.Tap("Yes, I pre-germinated them");
            Assert.Equal("TransplantationPage", phone.PageName);
            phone.Tap("Transplanted");

            Expect(phone, "Your data has been sent. Thank you!");
            Assert.Equal("MyCSEPage", phone.PageName);
            Assert.Contains("\"sowingPregermination\":true,\"sowingTransplantation\":true", Api("data"));
        }

        [Fact]
        public void RecordTheSowingDateAndSeedsForEachPlot()
        {
            SowingSetup.ConfirmedSixPlotLayout(Server);
            var phone = Open("Sowing", "Sowing date");

            for (int plot = 0; plot < 6; plot++)
            {
                phone.Do($"date {Numbers(phone, "datepick")[plot]} 2022-05-0{plot + 1}");
                phone.Do($"tap {Numbers(phone, "tap", "Tap to enter")[0]}");
                phone.Answer((plot + 1).ToString());
            }
            phone.Tap("Send");

            Expect(phone, "Your data has been sent. Thank you!");
            Assert.Equal("MyCSEPage", phone.PageName);
            var data = Api("data");
            Assert.Contains("\"sowingDates\":{\"1\":\"2022-05-01T00:00:00\",\"2\":\"2022-05-02T00:00:00\"", data);
            Assert.Contains("\"sowingSeeds\":{\"1\":1,\"2\":2,\"3\":3,\"4\":4,\"5\":5,\"6\":6}", data);
            phone.Tap("Sowing");
            phone.Tap("Sowing date");
            phone.Find("06/05/2022", "datepick");
        }

        [Fact]
        public void SowingDate_RefusesARowWithADateButNoSeedCountAndSkipsADeadPlot()
        {
            SowingSetup.ConfirmedSixPlotLayout(Server);
            Api("data", new SowingData { PlantDeathDead = new Dictionary<int, bool?> { [6] = true } });
            var phone = Open("Sowing", "Sowing date");

            // Plot 6 is greyed: neither its date nor its seeds can be touched.
            Assert.Equal(5, Numbers(phone, "datepick").Length);
            Assert.Equal(5, Numbers(phone, "tap", "Tap to enter").Length);
            for (int plot = 0; plot < 5; plot++)
            {
                phone.Do($"date {Numbers(phone, "datepick")[plot]} 2022-05-02");
                if (plot > 0)
                {
                    phone.Do($"tap {Numbers(phone, "tap", "Tap to enter")[0]}");
                    phone.Answer("2");
                }
            }
            phone.Tap("Send");

            Expect(phone, "Please fill in all the required fields.");
            Assert.Equal("SowingDatePage", phone.PageName);
            Assert.Contains("\"sowingDates\":{}", Api("data"));
        }

        [Fact]
        public void ReSowTwoPlotsWithTheirDates()
        {
            SowingSetup.ConfirmedSixPlotLayout(Server);
            var phone = Open("Sowing", "Re-sowing");
            phone.Tap("Pre-germinated first");
            Assert.Equal("ReSownPlotsPage", phone.PageName);
            phone.Do($"tap {Numbers(phone, "tap", "No")[1]}");
            phone.Do($"tap {Numbers(phone, "tap", "No")[3]}");
            phone.Tap("Send");

            Assert.Equal("ReSowingDatePage", phone.PageName);
            Assert.Equal(new[] { "2", "S-002", "5", "S-005" }, phone.Items.Where(item => item.Kind == "label").Skip(6).Select(item => item.Text));
            phone.Do($"date {Numbers(phone, "datepick")[0]} 2022-05-20");
            phone.Do($"pick {Numbers(phone, "numberpick")[0]} 2");
            phone.Do($"date {Numbers(phone, "datepick")[1]} 2022-05-21");
            phone.Tap("Send");
            Expect(phone, "Please fill in all the fields.");
            phone.Do($"pick {Numbers(phone, "numberpick")[1]} 3");
            phone.Tap("Send");

            Expect(phone, "Your data has been sent. Thank you!");
            Assert.Equal("MyCSEPage", phone.PageName);
            var data = Api("data");
            Assert.Contains("\"resowingDates\":{\"2\":\"2022-05-20T00:00:00\",\"5\":\"2022-05-21T00:00:00\"},\"resowingSeeds\":{\"2\":3,\"5\":4}", data);
            Assert.Contains("\"ResowingNeeded\":{\"1\":false,\"2\":true,\"3\":false,\"4\":false,\"5\":true,\"6\":false}", data);
            Assert.Contains("\"resowingPregermination\":true,\"resowingTransplantation\":false", data);
        }

        [Fact]
        public void RecordEmergence()
        {
            SowingSetup.ConfirmedSixPlotLayout(Server);
            var phone = Open("Emergence", "Emergence date");
            Assert.Equal("EmergencePage", phone.PageName);
            phone.Tap("Tutorial");
            phone.Find("https://tutorials.example/prod/sowing/data/tutorial/emergence/", "web");
            phone.Back();
            phone.Tap("Enter emergence dates");

            Assert.Equal("EmergenceDatePage", phone.PageName);
            foreach (int date in Numbers(phone, "datepick"))
                phone.Do($"date {date} 2022-05-15");
            phone.Tap("Send");

            Expect(phone, "Your data has been sent. Thank you!");
            Assert.Equal("MyCSEPage", phone.PageName);
            Assert.Contains("\"emergenceDates\":{\"1\":\"2022-05-15T00:00:00\",\"2\"", Api("data"));
        }

        [Fact]
        public void ReEmergence_OnlyTheReSownPlotsTakeADate()
        {
            SowingSetup.ConfirmedSixPlotLayout(Server);
            Api("data", new SowingData { ResowingDates = new Dictionary<int, DateTime?> { [2] = new DateTime(2022, 5, 20), [5] = new DateTime(2022, 5, 21) } });
            var phone = Open("Emergence", "Re-sown plots: emergence");

            Assert.Equal("ReEmergencePage", phone.PageName);
            var dates = Numbers(phone, "datepick");
            Assert.Equal(2, dates.Length);
            phone.Do($"date {dates[0]} 2022-05-28");
            phone.Do($"date {dates[1]} 2022-05-29");
            phone.Tap("Send");

            Expect(phone, "Your data has been sent. Thank you!");
            Assert.Contains("\"resowingEmergenceDates\":{\"2\":\"2022-05-28T00:00:00\",\"5\":\"2022-05-29T00:00:00\"}", Api("data"));
        }

        [Fact]
        public void SeedlingEstablishment_NeedsTheEmergedPlantsOfEveryPlot()
        {
            SowingSetup.ConfirmedSixPlotLayout(Server);
            Api("data", new SowingData { SeedlingPlants = Enumerable.Range(2, 5).ToDictionary(plot => plot, plot => (int?)2) });
            var phone = Open("Emergence", "Emerged plants");
            Assert.Equal("SeedlingEstablishmentPage", phone.PageName);

            phone.Tap("Send");
            Expect(phone, "Please fill in all the required fields.");
            phone.Tap("Tap to enter");
            Assert.Contains("prompt \"Plants\"", phone.Dialog);
            phone.Answer("4");
            phone.Tap("Send");

            Expect(phone, "Your data has been sent. Thank you!");
            Assert.Contains("\"seedlingPlants\":{\"2\":2,\"3\":2,\"4\":2,\"5\":2,\"6\":2,\"1\":4}", Api("data"));
        }
    }
}
