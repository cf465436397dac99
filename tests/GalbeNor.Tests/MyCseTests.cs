using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;
using Host;
using Xunit;

namespace GalbeNor.Tests
{
    public class MyCseTests : PhoneTest
    {
        const string Email = "ada@example.org";

        public MyCseTests()
        {
            CreateAccount(Email);
        }

        /// <summary>The organisers set the participant's status (and procedure) in a round.</summary>
        void InRound(int round, string status, string procedure = "None") => Post("/admin/status", new { email = Email, status, procedure, round });

        /// <summary>A call of the participant's own, with a token of theirs; answers the body.</summary>
        string Api(string path, object body = null)
        {
            var login = Server.PostAsync("/oauth/token", new FormUrlEncodedContent(new Dictionary<string, string> { ["username"] = Email, ["password"] = "Beans-2024" })).Result;
            var request = new HttpRequestMessage(body == null ? HttpMethod.Get : HttpMethod.Post, path) { Content = body == null ? null : JsonContent.Create(body) };
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", login.Content.ReadFromJsonAsync<JsonElement>().Result.GetProperty("access_token").GetString());
            var response = Server.SendAsync(request).Result;
            Assert.True(response.IsSuccessStatusCode, path);
            return response.Content.ReadAsStringAsync().Result;
        }

        Phone OpenMyCse(Phone phone = null)
        {
            phone ??= SignIn(Email);
            phone.Tap("menu_icon");
            phone.Tap("My experiment");
            Assert.Equal("MyCSEPage", phone.PageName);
            return phone;
        }

        static bool Shows(Phone phone, string text) => phone.Items.Any(item => item.Text == text);

        static void ChooseRound(Phone phone, string from, string to)
        {
            phone.Tap(from);
            Assert.Contains("Choose a round", phone.Dialog);
            phone.Answer(to);
        }

        static void ChooseLevel(Phone phone, int pages, string level)
        {
            for (int i = 0; i < pages; i++)
                phone.Tap(">>>");
            Assert.Equal("SkillLevelChoosePage", phone.PageName);
            phone.Tap(level);
            Assert.Contains("Your data has been sent.", phone.Dialog);
            phone.Answer("OK");
            Assert.Equal("MyCSEPage", phone.PageName);
        }

        [Fact]
        public void OpenMyCse_SwitchesBetweenTwoRounds()
        {
            InRound(1, "Done");
            InRound(2, "Confirmed", "SeedExchange");
            var phone = OpenMyCse();
            Assert.True(Shows(phone, "Start with my old seeds") && Shows(phone, "Seed exchange") && !Shows(phone, "Sowing"));

            ChooseRound(phone, "Round 2", "Round 1");

            Assert.True(Shows(phone, "Round 1") && Shows(phone, "Choose your level") && Shows(phone, "Use of the beans"));
            Assert.False(Shows(phone, "Start with my old seeds") || Shows(phone, "Seed exchange"));
        }

        [Fact]
        public void ChooseSkillLevel_StoresTheLevel()
        {
            InRound(2, "Done");
            var phone = OpenMyCse();

            phone.Tap("Choose your level");
            Assert.Equal("SkillLevelIntroPage", phone.PageName);
            ChooseLevel(phone, 4, "Expert");

            Assert.Contains("\"skillLevel\":3", Api("/prod/sowing/skill?round=2"));
        }

        [Fact]
        public void ChangeSkillLevel_ReplacesTheChosenLevel()
        {
            InRound(2, "Done");
            Api("/prod/sowing/skill?round=2", new { skillLevel = 3 });
            var phone = OpenMyCse();

            phone.Tap("Choose your level");
            Assert.Equal("ChangeSkillLevelPage", phone.PageName);
            phone.Find("You can change your level at any time.", "label");
            phone.Tap("Change");
            Assert.Equal("SkillLevelBasicPage", phone.PageName);
            ChooseLevel(phone, 3, "Basic");

            Assert.Contains("\"skillLevel\":1", Api("/prod/sowing/skill?round=2"));
        }

        [Fact]
        public void StartWithOldMaterials_AfterTheConfirmationStartsTheRound()
        {
            Post("/admin/assign", new { email = Email, sampleIds = new[] { "S-001", "S-002" }, round = 1 });
            InRound(1, "Done");
            InRound(2, "Confirmed", "SeedExchange");
            var phone = OpenMyCse();

            phone.Tap("Start with my old seeds");
            Assert.Contains("Do you want to start this round with the seeds you kept from the previous round?", phone.Dialog);
            phone.Answer("Start");

            Assert.True(Shows(phone, "Sowing") && !Shows(phone, "Start with my old seeds"));
            var state = Api("/prod/fao/state?extended&round=2");
            Assert.Contains("\"status\":5", state);
            Assert.Contains("\"assignedMaterial\":\"M-01, M-02\"", state);
        }

        [Fact]
        public void StartWithOldMaterials_NotNowChangesNothingAndARefusalIsReported()
        {
            InRound(2, "Confirmed", "SeedExchange");
            var phone = OpenMyCse();

            phone.Tap("Start with my old seeds");
            phone.Answer("Not now");
            Assert.Contains("\"status\":2", Api("/prod/fao/state?extended&round=2"));

            // No earlier round with samples: the server refuses.
            phone.Tap("Start with my old seeds");
            phone.Answer("Start");
            Assert.Contains("Something went wrong.", phone.Dialog);
            phone.Answer("OK");
            Assert.True(Shows(phone, "Start with my old seeds"));
        }

        [Fact]
        public void PhenologyMenu_AnExpertSeesTraitsABasicParticipantDoesNot()
        {
            InRound(2, "Done");
            Api("/prod/sowing/skill?round=2", new { skillLevel = 1 });
            var phone = OpenMyCse();
            phone.Tap("Emergence");
            Assert.True(Shows(phone, "Emergence date") && !Shows(phone, "Hypocotyl colour"));

            phone.Back();
            Api("/prod/sowing/skill?round=2", new { skillLevel = 3 });
            OpenMyCse(phone).Tap("Emergence");

            Assert.Equal("EmergenceMenuPage", phone.PageName);
            Assert.True(Shows(phone, "Emergence date") && Shows(phone, "Hypocotyl colour"));
        }

        [Fact]
        public void SowingMenu_TheSowingDataWaitForAConfirmedLayout()
        {
            InRound(1, "LayoutConfirmed");
            InRound(2, "Done");
            var phone = OpenMyCse();
            phone.Tap("Sowing");
            Assert.True(Shows(phone, "Read before sowing") && Shows(phone, "Choose the layout"));
            Assert.False(Shows(phone, "Sowing conditions") || Shows(phone, "Sowing date") || Shows(phone, "Re-sowing"));

            phone.Back();
            ChooseRound(phone, "Round 2", "Round 1");
            phone.Tap("Sowing");

            Assert.True(Shows(phone, "Sowing conditions") && Shows(phone, "Sowing date") && Shows(phone, "Re-sowing"));
        }

        [Fact]
        public void MyCse_ShowsThePhenologyFromFirstYearOnAndSendsAWaitingParticipantToTheStatusMessage()
        {
            InRound(1, "Confirmed");
            InRound(2, "Accepted");
            var phone = SignIn(Email);
            phone.Answer("OK");
            OpenMyCse(phone);
            Assert.False(Shows(phone, "Choose your level") || Shows(phone, "Sowing") || Shows(phone, "Start with my old seeds"));

            InRound(2, "FirstYear");
            OpenMyCse(phone);
            Assert.True(Shows(phone, "Choose your level") && Shows(phone, "Sowing"));

            ChooseRound(phone, "Round 2", "Round 1");
            Assert.Equal("StatusMessagePage", phone.PageName);
        }
    }
}
