/*
 * Tests of the My experiment page across rounds: the items shown for each status and procedure,
 * switching rounds, choosing the skill level, starting a round with old seeds, and the phenology
 * and sowing menus. The constructor makes Ada's account. Each test then sets her round statuses
 * through the admin endpoints before it opens the page; tests that change a status afterwards
 * reopen the page to see the change. The helpers wrap the round dialog and the skill-level pages,
 * and results are read back through the sowing api.
 */
using Host;
using Xunit;

namespace GalbeNor.Tests
{
    public class MyCseTests : PhoneTest
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts with Ada's account and
        /// nothing else.
        /// </summary>
        public MyCseTests()
        {
            CreateAccount(Ada);
        }

        /// <summary>The organisers set the participant's status (and procedure) in a round.</summary>
        void InRound(int round, string status, string procedure = "None") => Post("/admin/status", new { email = Ada, status, procedure, round });

        /// <summary>
        /// Signs in as Ada unless a phone is passed in, opens My experiment from the menu and
        /// checks that the page opened. A passed phone must already be signed in.
        /// </summary>
        Phone OpenMyCse(Phone phone = null)
        {
            phone = Menu(phone ?? SignIn(Ada), "My experiment");
            Assert.Equal("MyCSEPage", phone.PageName);
            return phone;
        }

        /// <summary>
        /// Tapping the label of the current round opens a "Choose a round" dialog that is answered
        /// with the target. For example ChooseRound(phone, "Round 2", "Round 1") moves from the
        /// newest round to round 1.
        /// </summary>
        static void ChooseRound(Phone phone, string from, string to)
        {
            phone.Tap(from);
            Expect(phone, "Choose a round", to);
        }

        /// <summary>
        /// pages is the number of "&gt;&gt;&gt;" taps needed to reach the chooser. From the intro
        /// page that is 4, and from SkillLevelBasicPage after Change it is 3. Tapping a level sends
        /// it and must end back on MyCSEPage.
        /// </summary>
        static void ChooseLevel(Phone phone, int pages, string level)
        {
            for (int i = 0; i < pages; i++)
                phone.Tap(">>>");
            Assert.Equal("SkillLevelChoosePage", phone.PageName);
            phone.Tap(level);
            Expect(phone, "Your data has been sent.");
            Assert.Equal("MyCSEPage", phone.PageName);
        }

        [Fact]
        public void OpenMyCse_SwitchesBetweenTwoRounds()
        {
            InRound(1, "Done");
            InRound(2, "Confirmed", "SeedExchange");
            var phone = OpenMyCse();
            // Round 2, Confirmed with SeedExchange, offers the old-seed start and the exchange but
            // no sowing yet.
            Assert.True(Shows(phone, "Start with my old seeds", "Seed exchange") && !Shows(phone, "Sowing"));

            // The page opens on the newest round, so "Round 2" is the label to tap.
            ChooseRound(phone, "Round 2", "Round 1");

            // Round 1 is Done, so it shows the level and bean-use items and none of the exchange
            // items.
            Assert.True(Shows(phone, "Round 1", "Choose your level", "Use of the beans"));
            Assert.False(Shows(phone, "Start with my old seeds") || Shows(phone, "Seed exchange"));
        }

        [Fact]
        public void OpenMyCse_AfterALogOutTheNextParticipantStartsOnTheNewestRound()
        {
            const string eve = "eve@example.org";
            InRound(1, "Done");
            InRound(2, "Confirmed", "SeedExchange");
            CreateAccount(eve, firstName: "Eve");
            // InRound only sets Ada, so Eve's round 2 status is posted directly.
            Post("/admin/status", new { email = eve, status = "Confirmed", procedure = "SeedExchange", round = 2 });
            var phone = OpenMyCse();
            // Ada leaves the page on round 1 before logging out; the check at the end is that this
            // choice does not pass to Eve.
            ChooseRound(phone, "Round 2", "Round 1");

            Menu(phone, "Log out");
            phone.Type("Email", eve);
            // The password is CreateAccount's default.
            phone.Type("Password", "Beans-2024");
            phone.Tap("Log in");
            OpenMyCse(phone);

            Assert.True(Shows(phone, "Round 2", "Start with my old seeds", "Seed exchange"));
        }

        [Fact]
        public void ChooseSkillLevel_StoresTheLevel()
        {
            InRound(2, "Done");
            var phone = OpenMyCse();

            phone.Tap("Choose your level");
            Assert.Equal("SkillLevelIntroPage", phone.PageName);
            ChooseLevel(phone, 4, "Expert");

            // The level Expert is stored as skillLevel 3; Basic is stored as 1, as the tests below
            // show.
            Assert.Contains("\"skillLevel\":3", Sowing("skill"));
        }

        [Fact]
        public void ChooseSkillLevel_WhenTheRoundsFailedToLoadStoresItForTheUsersRound()
        {
            InRound(2, "Done");
            var phone = SignIn(Ada);
            // While this path is dropped the list of rounds cannot load and the page reports no
            // connection. Clearing it afterwards lets the level call reach the server.
            Dropped = "/prod/fao/allrounds";
            Menu(phone, "My experiment");
            Expect(phone, "No internet connection");
            Dropped = null;

            phone.Tap("Choose your level");
            ChooseLevel(phone, 4, "Basic");

            // Even without the round list, the level lands in round 2, the round Ada's status is
            // in.
            Assert.Contains("\"skillLevel\":1", Sowing("skill"));
        }

        [Fact]
        public void ChangeSkillLevel_ReplacesTheChosenLevel()
        {
            InRound(2, "Done");
            // With a level already stored, "Choose your level" opens ChangeSkillLevelPage instead
            // of the intro.
            Sowing("skill", new { skillLevel = 3 });
            var phone = OpenMyCse();

            phone.Tap("Choose your level");
            Assert.Equal("ChangeSkillLevelPage", phone.PageName);
            phone.Find("You can change your level at any time.", "label");
            phone.Tap("Change");
            Assert.Equal("SkillLevelBasicPage", phone.PageName);
            ChooseLevel(phone, 3, "Basic");

            Assert.Contains("\"skillLevel\":1", Sowing("skill"));
        }

        [Fact]
        public void StartWithOldMaterials_AfterTheConfirmationStartsTheRound()
        {
            // The round-1 samples give the materials that the new round starts from.
            Post("/admin/assign", new { email = Ada, sampleIds = new[] { "S-001", "S-002" }, round = 1 });
            InRound(1, "Done");
            InRound(2, "Confirmed", "SeedExchange");
            var phone = OpenMyCse();

            phone.Tap("Start with my old seeds");
            Expect(phone, "Do you want to start this round with the seeds you kept from the previous round?", "Start");

            Assert.True(Shows(phone, "Sowing") && !Shows(phone, "Start with my old seeds"));
            var state = Api(Ada, "/prod/fao/state?extended&round=2");
            // After the start, round 2 has status 5 and carries the materials of the round-1
            // samples joined by ", ": S-001 and S-002 give "M-01, M-02".
            Assert.Contains("\"status\":5", state);
            Assert.Contains("\"assignedMaterial\":\"M-01, M-02\"", state);
        }

        [Fact]
        public void StartWithOldMaterials_NotNowChangesNothingAndARefusalIsReported()
        {
            InRound(2, "Confirmed", "SeedExchange");
            var phone = OpenMyCse();

            phone.Tap("Start with my old seeds");
            // Not now sends nothing, so the round 2 status stays at 2.
            phone.Answer("Not now");
            Assert.Contains("\"status\":2", Api(Ada, "/prod/fao/state?extended&round=2"));

            // No earlier round with samples: the server refuses.
            phone.Tap("Start with my old seeds");
            phone.Answer("Start");
            // The refusal shows an error dialog, and the start item stays on offer.
            Expect(phone, "Something went wrong.");
            Assert.True(Shows(phone, "Start with my old seeds"));
        }

        [Fact]
        public void PhenologyMenu_AnExpertSeesTraitsABasicParticipantDoesNot()
        {
            InRound(2, "Done");
            Sowing("skill", new { skillLevel = 1 });
            var phone = OpenMyCse();
            phone.Tap("Emergence");
            // At skillLevel 1 only the date is asked, and at 3 the trait is added.
            Assert.True(Shows(phone, "Emergence date") && !Shows(phone, "Hypocotyl colour"));

            // The level is changed on the server, then the page is reopened so the menu is built
            // again with it.
            phone.Back();
            Sowing("skill", new { skillLevel = 3 });
            OpenMyCse(phone).Tap("Emergence");

            Assert.Equal("EmergenceMenuPage", phone.PageName);
            Assert.True(Shows(phone, "Emergence date", "Hypocotyl colour"));
        }

        [Fact]
        public void SowingMenu_TheSowingDataWaitForAConfirmedLayout()
        {
            // Round 1 has a confirmed layout and round 2 is only Done. Round 2, shown first,
            // offers the layout steps but none of the sowing data.
            InRound(1, "LayoutConfirmed");
            InRound(2, "Done");
            var phone = OpenMyCse();
            phone.Tap("Sowing");
            Assert.True(Shows(phone, "Read before sowing", "Choose the layout"));
            Assert.False(Shows(phone, "Sowing conditions") || Shows(phone, "Sowing date") || Shows(phone, "Re-sowing"));

            phone.Back();
            ChooseRound(phone, "Round 2", "Round 1");
            phone.Tap("Sowing");

            Assert.True(Shows(phone, "Sowing conditions", "Sowing date", "Re-sowing"));
        }

        [Fact]
        public void MyCse_ShowsThePhenologyFromFirstYearOnAndSendsAWaitingParticipantToTheStatusMessage()
        {
            InRound(1, "Confirmed");
            InRound(2, "Accepted");
            var phone = SignIn(Ada);
            // With a round in Accepted, signing in first asks for the details to be confirmed.
            Expect(phone, "Confirm your details");
            OpenMyCse(phone);
            // While round 2 is Accepted, none of the round items are shown.
            Assert.False(Shows(phone, "Choose your level") || Shows(phone, "Sowing") || Shows(phone, "Start with my old seeds"));

            // From FirstYear on, the level and the sowing menu appear.
            InRound(2, "FirstYear");
            OpenMyCse(phone);
            Assert.True(Shows(phone, "Choose your level", "Sowing"));

            ChooseRound(phone, "Round 2", "Round 1");
            // Round 1 is still only Confirmed, so choosing it leads to the status message page
            // instead of the items.
            Assert.Equal("StatusMessagePage", phone.PageName);
        }
    }
}
