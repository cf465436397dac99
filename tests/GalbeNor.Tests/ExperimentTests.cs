using System;
using Host;
using Xunit;

namespace GalbeNor.Tests
{
    public class ExperimentTests : PhoneTest
    {
        /// <summary>An account the organisers have moved on with their admin calls, signed in.</summary>
        Phone SignedIn(params (string path, object body)[] organisers)
        {
            CreateAccount(Ada);
            // The admin calls are posted in the order given and all before sign-in, so an assign
            // can be followed by a status change, and the app starts from the resulting state.
            foreach (var (path, body) in organisers)
                Post(path, body);
            return SignIn(Ada);
        }

        [Fact]
        public void Information_ReadsTheExperimentAndItsConditions()
        {
            var phone = SignedIn();

            Menu(phone, "Citizen science experiment");
            Assert.Equal("CSEPage", phone.PageName);
            // The information page's web view shows the tutorial address for part 1, with the
            // language code en at the end. The conditions page and the SMTA page show parts 2 and
            // 3.
            phone.Find("https://seeddata-api.example/prod/sowing/data/tutorial/cse_info_1/en", "web");

            phone.Tap("Conditions of participation");
            Assert.Equal("CSEConditionsPage", phone.PageName);
            phone.Find("https://seeddata-api.example/prod/sowing/data/tutorial/cse_info_2/en", "web");

            phone.Tap("SMTA");
            Assert.Equal("SMTAInformationPage", phone.PageName);
            phone.Find("The Standard Material Transfer Agreement (SMTA) sets the terms", "label");
            phone.Find("https://seeddata-api.example/prod/sowing/data/tutorial/cse_info_3/en", "web");
        }

        [Fact]
        public void RegisterForExperiment_RegistersForTheFirstRound()
        {
            // Registration is opened for round 1 before sign-in. The stored registration later
            // carries "round":1.
            Post("/admin/registration", new { round = 1 });
            var phone = SignedIn();

            Menu(phone, "Experiment");
            Assert.Equal("RegisterForExperimentPage", phone.PageName);
            phone.Type("Town", "Lyon");
            phone.Type("Postcode", "69001");
            Choose(phone, "Country", "France");
            phone.Tap("Send");
            Expect(phone, "Thank you! Your registration has been sent.");

            Assert.Equal("NewsPage", phone.PageName);
            var registration = Api(Ada, "/prod/register");
            // The country is chosen by name and stored as a three-letter code: France gives FRA
            // here, and Belgium gives BEL below.
            Assert.Contains("\"groundTown\":\"Lyon\",\"groundZip\":\"69001\",\"groundCountry\":\"FRA\"", registration);
            Assert.Contains("\"email\":\"ada@example.org\"", registration);
            Assert.Contains("\"round\":1", registration);

            // The same menu entry now leads to AlreadyRegisteredPage, because the account has a
            // registration.
            Menu(phone, "Experiment");
            Assert.Equal("AlreadyRegisteredPage", phone.PageName);
            phone.Find("You are already registered for the experiment.", "label");
        }

        [Fact]
        public void RegisterForExperiment_RefusesAnEmptyTownThenZipThenCountry()
        {
            Post("/admin/registration", new { round = 1 });
            var phone = SignedIn();
            Menu(phone, "Experiment");

            // Each Send stops at the first empty field in the order town, postcode, country. After
            // OK the test fills that field, so the next Send fails on the next field. The country
            // is never chosen, so the third Send still fails.
            foreach (var (entry, value, error) in new[] { ("Town", "Lyon", "Please enter your town."), ("Postcode", "69001", "Please enter your postcode."), (null, null, "Please choose a country from the list.") })
            {
                phone.Tap("Send");
                Assert.Equal($"!! alert \"Missing information\" \"{error}\" [OK]", phone.Dialog);
                phone.Answer("OK");
                if (entry != null)
                    phone.Type(entry, value);
            }
            // No registration was accepted, so the status is still 0.
            Assert.Contains("\"status\":0", Api(Ada, "/prod/register/status"));
        }

        [Fact]
        public void ConfirmInfo_ConfirmsTheDetailsOfAnAcceptedParticipant()
        {
            // After /admin/accept, the app shows "Confirm your details". Sending the form moves
            // the status from 1 to 2.
            var phone = SignedIn(("/admin/accept", new { email = Ada }));
            Expect(phone, "Confirm your details");

            Menu(phone, "Experiment");
            Assert.Equal("ConfirmInfoPage", phone.PageName);
            phone.Type("Town", "Gent");
            phone.Type("Postcode", "9000");
            Choose(phone, "Country", "Belgium");
            phone.Type("Full address", "Veldstraat 1, 9000 Gent");
            phone.Tap("Send");
            Expect(phone, "Your data has been updated.");

            Assert.Equal("NewsPage", phone.PageName);
            Assert.Contains("\"firstName\":\"Ada\",\"lastName\":\"Rossi\",\"town\":\"Gent\",\"zip\":\"9000\",\"country\":\"BEL\",\"fullAddress\":\"Veldstraat 1, 9000 Gent\",\"language\":\"en\",\"status\":2",
                Api(Ada, "/prod/fao?extended&current"));
        }

        [Fact]
        public void ConfirmInfo_ChecksEachFieldInTurnAndRefusesAnUnknownCountry()
        {
            var phone = SignedIn(("/admin/accept", new { email = Ada }));
            Expect(phone, "Confirm your details");
            Menu(phone, "Experiment");
            // The entries found by "Ada" and "Rossi" are emptied so that the checks begin with the
            // first name.
            phone.Type("Ada", "");
            phone.Type("Rossi", "");

            // Six checks in a fixed order. A null entry stands for the country, which is chosen in
            // the else branch rather than typed.
            foreach (var (entry, value, error) in new[] { ("Ada", "Ada", "Please enter your first name."), ("Rossi", "Rossi", "Please enter your last name."),
                ("Town", "Gent", "Please enter your town."), ("Postcode", "9000", "Please enter your postcode."), (null, null, "Please choose a country from the list."),
                ("Full address", "Veldstraat 1", "Please enter your full address.") })
            {
                phone.Tap("Send");
                Assert.Equal($"!! alert \"Missing information\" \"{error}\" [OK]", phone.Dialog);
                phone.Answer("OK");
                if (entry != null)
                    phone.Type(entry, value);
                else
                    Choose(phone, "Country", "Belgium");
            }
            // The last pass only fills the full address and Send is not tapped again, so nothing
            // is sent and the status stays 1.
            Assert.Contains("\"status\":1", Api(Ada, "/prod/fao?extended&current"));
        }

        [Fact]
        public void ConfirmSMTA_AcceptsTheSMTAAsAnAssignedParticipant()
        {
            // Two samples are assigned. The page then names the material M-01, M-02, not the
            // sample IDs.
            var phone = SignedIn(("/admin/assign", new { email = Ada, sampleIds = new[] { "S-001", "S-002" } }));
            Expect(phone, "Accept the SMTA");

            Menu(phone, "Experiment");
            Assert.Equal("ConfirmSMTAPage", phone.PageName);
            phone.Find("You receive the material M-01, M-02 for research and training only.", "label");
            // The tap's output holds the "device: open" line, which is printed when the full
            // agreement link opens.
            Assert.Contains("device: open https://news.example/smta", phone.Tap("full agreement"));
            phone.Tap("I accept the SMTA");
            Expect(phone, "\"Success\"");

            Assert.Equal("NewsPage", phone.PageName);
            // Accepting the SMTA moves the status to 5.
            Assert.Contains("\"status\":5", Api(Ada, "/prod/fao?extended&current"));
        }

        [Fact]
        public void ConfirmSMTA_AFailedLoadShowsTheErrorAndTakesTheSpinnerAway()
        {
            var phone = SignedIn(("/admin/assign", new { email = Ada, sampleIds = new[] { "S-001" } }));
            Expect(phone, "Accept the SMTA");
            // The status changes to Done after the home screen already asks for the SMTA, so the
            // SMTA page's later load fails.
            Post("/admin/status", new { email = Ada, status = "Done" });

            Menu(phone, "Experiment");

            Expect(phone, "Something went wrong.");
            // "[busy]" would mark a running activity indicator. After the failure, neither it nor
            // the accept button remains.
            Assert.DoesNotContain("[busy]", phone.Screen);
            Assert.DoesNotContain("I accept the SMTA", phone.Screen);
        }

        [Fact]
        public void StatusMessage_TellsAConfirmedParticipantTheVarietiesAreComing()
        {
            var phone = SignedIn(("/admin/status", new { email = Ada, status = "Confirmed" }));

            Menu(phone, "My experiment");

            Assert.Equal("StatusMessagePage", phone.PageName);
            phone.Find("Congratulations! Your participation has been confirmed. We will assign your bean varieties soon.", "label");
        }

        [Fact]
        public void Validation_ValidatesTheReceivedSeedPackage()
        {
            var phone = SignedIn(("/admin/assign", new { email = Ada, sampleIds = new[] { "S-001", "S-002" } }), ("/admin/status", new { email = Ada, status = "Done" }));
            // Both the capture and the pick return this JPEG, so every add-photo tap gets a photo.
            Environment.SetEnvironmentVariable("GALBENOR_PHOTO", Jpeg());

            Menu(phone, "Experiment");
            Assert.Equal("ValidationPage", phone.PageName);
            phone.Find("S-001", "label");
            // There is one add-photo button per sample, so indexes 0 and 1 cover S-001 and S-002.
            TapNth(phone, "(add_photo)", 0);
            TapNth(phone, "(add_photo)", 1);
            phone.Tap("The package arrived in good condition");
            // The only checkbox on the page is found by its empty text; "on" shows that the tap
            // checked it.
            Assert.Equal("on", phone.Find("", "check").Text);
            phone.Tap("Send");
            Expect(phone, "Your data has been sent. Thank you!");

            Assert.Equal("NewsPage", phone.PageName);
            // The assignment made without a round is read back here as round 2.
            Assert.Contains("\"validated\":true", Api(Ada, "/prod/sowing/status?round=2"));
        }

        [Fact]
        public void Validation_ChecksTheCurrentRoundWhicheverRoundMyExperimentShows()
        {
            var phone = SignedIn(("/admin/assign", new { email = Ada, sampleIds = new[] { "S-002", "S-004" }, round = 1 }), ("/admin/status", new { email = Ada, status = "Done", round = 1 }),
                ("/admin/assign", new { email = Ada, sampleIds = new[] { "S-005", "S-006" } }), ("/admin/status", new { email = Ada, status = "Done" }));
            // Round 1 is validated straight through the API, so only round 2 still waits for
            // validation.
            Api(Ada, "/prod/sowing/status?round=1", new { arrivedInGoodConditions = true, samplePhotos = new[] { new { sampleId = "S-002", samplePhotos = new[] { "photo" } } } });
            // My experiment is switched to Round 1 through the "Choose a round" dialog, yet
            // Experiment still opens round 2's package (S-005).
            Menu(phone, "My experiment", "Round 2");
            Expect(phone, "Choose a round", "Round 1");

            Menu(phone, "Experiment");

            Assert.Equal("ValidationPage", phone.PageName);
            phone.Find("S-005", "label");
        }

        [Fact]
        public void Validation_RefusesAPackageWithAPhotoMissing()
        {
            var phone = SignedIn(("/admin/assign", new { email = Ada, sampleIds = new[] { "S-001", "S-002" } }), ("/admin/status", new { email = Ada, status = "Done" }));
            Environment.SetEnvironmentVariable("GALBENOR_PHOTO", Jpeg());
            Menu(phone, "Experiment");
            TapNth(phone, "(add_photo)", 0);
            TapNth(phone, "(add_photo)", 1);
            // Deleting the second photo leaves S-002 without one, so Send must refuse.
            TapNth(phone, "(delete_photo)", 1);

            phone.Tap("Send");

            Assert.Equal("!! alert \"Missing information\" \"Please take a photo of every sample.\" [OK]", phone.Dialog);
            phone.Answer("OK");
            // Nothing was sent, so round 2 is still not validated.
            Assert.Contains("\"validated\":false", Api(Ada, "/prod/sowing/status?round=2"));
            // The back arrow returns from the validation page to MyCSEPage.
            phone.Tap("back_arrow_icon");
            Assert.Equal("MyCSEPage", phone.PageName);
        }

        [Fact]
        public void Validation_APackageAlreadyValidatedSaysSo()
        {
            var phone = SignedIn(("/admin/assign", new { email = Ada, sampleIds = new[] { "S-001" } }), ("/admin/status", new { email = Ada, status = "Done" }));
            // The package is validated through the API before the app opens, so the page only says
            // so.
            Api(Ada, "/prod/sowing/status?round=2", new { arrivedInGoodConditions = true, samplePhotos = new[] { new { sampleId = "S-001", samplePhotos = new[] { "photo" } } } });

            Menu(phone, "Experiment");

            Assert.Equal("AlreadyValidatedPage", phone.PageName);
            phone.Find("You have already validated your seed package. Thank you!", "label");
        }
    }
}
