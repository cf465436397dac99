/*
 * Tests of registration for round 2 through the Experiment hub. They cover which page the hub
 * opens when registration is open, closed or already confirmed, registering as new, re-registering
 * after round 1 with old or new details and leftover samples, editing, checking the status and
 * leaving. The app is driven on the phone. Server state is set up through admin calls or through
 * api calls made as the app would make them from another phone, and outcomes are read back as Ada
 * through Status and Registration.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using Host;
using Xunit;

namespace GalbeNor.Tests
{
    /// <summary>Registering for the next round (round 2 of the start data): the hub and the pages behind it.</summary>
    public class NextRoundRegistrationTests : PhoneTest
    {
        public NextRoundRegistrationTests() => CreateAccount(Ada);

        /// <summary>
        /// The tests here see 0 when nothing is stored, 2 after a new registration, 3 after
        /// re-registering and 4 after leaving.
        /// </summary>
        int Status() => JsonDocument.Parse(Api(Ada, "/prod/register/status")).RootElement.GetProperty("status").GetInt32();

        JsonElement Registration() => JsonDocument.Parse(Api(Ada, "/prod/register")).RootElement;

        /// <summary>
        /// Joins the string values of keys with single spaces; for example groundType and
        /// groundTown give "Terrace Bologna". A missing key or a non-string value throws.
        /// </summary>
        static string Fields(JsonElement json, params string[] keys) => string.Join(" ", keys.Select(key => json.GetProperty(key).GetString()));

        /// <summary>
        /// Stores a new-participant registration for round 2 in Garden, Bologna, with isSchool
        /// false. The hub then treats Ada as registered.
        /// </summary>
        void RegisterOnServer() => Api(Ada, "/prod/register?old=False&recover=False", new {
            firstName = "Ada", lastName = "Rossi", groundType = "Garden", groundTown = "Bologna", groundZip = "40100", groundCountry = "ITA",
            email = Ada, fullAddress = "Via Zamboni 33", isSchool = false, language = "en", round = 2 });

        /// <summary>Took part in round 1: accepted, confirmed the address in the app, sowed S-001 and S-002.</summary>
        void TookPartInRound1()
        {
            // Accepted, then address confirmed through the api, then samples assigned, then Done.
            // Together these make round 1 count as taken part in.
            Post("/admin/accept", new { email = Ada, round = 1 });
            Api(Ada, "/prod/fao/confirm?round=1", new {
                firstName = "Ada", lastName = "Rossi", town = "Bologna", zip = "40100", country = "ITA", fullAddress = "Via Zamboni 33", language = "en" });
            Post("/admin/assign", new { email = Ada, sampleIds = new[] { "S-001", "S-002" }, round = 1 });
            Post("/admin/status", new { email = Ada, status = "Done", round = 1 });
        }

        /// <summary>
        /// Signs in as Ada and opens the hub from the menu.
        /// </summary>
        Phone Hub() => Menu(SignIn(Ada), "Experiment");

        static void FillTheForm(Phone phone)
        {
            phone.Type("Town", "Parma");
            phone.Type("Postcode", "43121");
            // Choose looks the option up by name, and the server stores Italy as ITA.
            Choose(phone, "Country", "Italy");
            phone.Type("Full address", "Borgo Regale 2, Parma");
        }

        [Fact]
        public void OpenTheHub_WhileRegistrationIsOpen()
        {
            var phone = Hub();

            Assert.Equal("RegistrationCSE2Page", phone.PageName);
            phone.Find("I am a new participant", "tap");
            phone.Find("Check my registration", "tap");
            // For someone not registered, the hub offers only the new-participant and check
            // choices.
            Assert.DoesNotContain("I took part before", phone.Screen);
            Assert.DoesNotContain("Leave the experiment", phone.Screen);
        }

        [Fact]
        public void OpenTheHub_WhileRegistrationIsClosed()
        {
            // With registration closed, the hub sends even an unregistered user to
            // AlreadyRegisteredPage with a label and no dialog.
            Post("/admin/registration", new { running = false });

            var phone = Hub();

            Assert.Equal("AlreadyRegisteredPage", phone.PageName);
            phone.Find("Registration for this round is closed.", "label");
            Assert.Null(phone.Dialog);
        }

        [Fact]
        public void Hub_AParticipantOfThisRoundIsAlreadyRegistered()
        {
            // A participant already Confirmed is sent to AlreadyRegisteredPage instead of the hub.
            Post("/admin/status", new { email = Ada, status = "Confirmed" });

            var phone = Hub();

            Assert.Equal("AlreadyRegisteredPage", phone.PageName);
            phone.Find("You are already registered for the experiment.", "label");
        }

        [Fact]
        public void RegisterAsANewParticipant()
        {
            var phone = Hub();
            phone.Tap("I am a new participant");
            phone.Tap("Register");
            phone.Type("First name", "Ada");
            phone.Type("Last name", "Rossi");
            // Option 1 of the growing site is stored as Garden, and option 1 of school sets
            // isSchool true.
            phone.Pick("Growing site", 1);
            FillTheForm(phone);
            phone.Pick("school", 1);
            phone.Tap("Send");

            Expect(phone, "Your data has been sent.");
            Assert.Equal("NewsPage", phone.PageName);
            Assert.Equal(2, Status());
            var registration = Registration();
            // The email comes from the account and was not typed into the form.
            Assert.Equal("Garden Parma 43121 ITA Borgo Regale 2, Parma ada@example.org Rossi",
                Fields(registration, "groundType", "groundTown", "groundZip", "groundCountry", "fullAddress", "email", "lastName"));
            Assert.True(registration.GetProperty("isSchool").GetBoolean());
        }

        [Fact]
        public void RegisterAsANewParticipant_RefusesAnEmptyTownAndAMalformedEmail()
        {
            var phone = Hub();
            phone.Tap("I am a new participant");
            phone.Tap("Register");
            phone.Tap("Send");
            // With every field empty, the first one reported is the town.
            Expect(phone, "Please enter your town.");
            FillTheForm(phone);
            phone.Type("Contact email", "ada.example.org");
            phone.Tap("Send");
            // An email without "@" is refused too. The form stays open, and status 0 shows nothing
            // was stored.
            Expect(phone, "Please enter a valid email address.");

            Assert.Equal("RegistrationPage", phone.PageName);
            Assert.Equal(0, Status());
        }

        [Fact]
        public void ReRegister_WithTheOldAddressOfferingALeftoverSample()
        {
            TookPartInRound1();
            var phone = Hub();
            phone.Tap("I took part before");
            phone.Tap("Continue");
            phone.Tap("I have seeds to share");
            phone.Find("S-002", "label");
            // Tapping a sample's No and confirming with Yes offers it, so its button then reads
            // Yes. The next No belongs to S-002, and Cancel leaves it not offered, which is what
            // the screen check shows.
            phone.Tap("No");
            phone.Answer("Yes");
            phone.Tap("No");
            phone.Answer("Cancel");
            Assert.Contains("S-001\n7. [tap] Yes\n8. [label] S-002\n9. [tap] No", phone.Screen);
            phone.Tap("Continue registration");
            phone.Tap("Use my previous details");
            // Option 3 of the site is stored as Terrace, while the town stays Bologna from the
            // round-1 confirmation.
            phone.Pick("Field", 3);
            phone.Tap("Send");

            Expect(phone, "Your data has been sent.");
            Assert.Equal("NewsPage", phone.PageName);
            Assert.Equal(3, Status());
            var registration = Registration();
            Assert.Equal("Terrace Bologna", Fields(registration, "groundType", "groundTown"));
            // Only the offered sample is listed as leftover, paired with its material, and the
            // exchange lists it as available.
            Assert.Equal("[{\"materialId\":\"M-01\",\"sampleId\":\"S-001\"}]", registration.GetProperty("leftover_samples").GetRawText());
            Assert.Contains("\"beanSamples\":[{\"sampleId\":\"S-001\",\"available\":true}]", Api(Ada, "/prod/exchange/sender"));
        }

        [Fact]
        public void ReRegister_WithANewAddress()
        {
            TookPartInRound1();
            var phone = Hub();
            phone.Tap("I took part before");
            phone.Tap("Continue");
            phone.Tap("No seeds to share");
            phone.Tap("Enter new details");
            FillTheForm(phone);
            phone.Tap("Send");

            Expect(phone, "Your data has been sent.");
            Assert.Equal(3, Status());
            // New details replace the round-1 town with the typed Parma.
            Assert.Equal("Parma", Registration().GetProperty("groundTown").GetString());
        }

        [Fact]
        public void EditTheRegistration()
        {
            RegisterOnServer();
            var phone = Hub();
            phone.Tap("I am a new participant");
            // With a registration stored, the new-participant choice opens the form filled with
            // the stored values.
            Assert.Contains("[entry] Town \"Bologna\"", phone.Screen);
            Assert.Contains("[picker] Country \"Italy\"", phone.Screen);
            phone.Type("Town", "Modena");
            phone.Tap("Send");

            Expect(phone, "Your data has been sent.");
            Assert.Equal(2, Status());
            // Only the town changes; the address and ground type are kept, and the status stays 2.
            Assert.Equal("Modena Via Zamboni 33 Garden", Fields(Registration(), "groundTown", "fullAddress", "groundType"));
        }

        [Fact]
        public void CheckTheRegistrationStatus()
        {
            var phone = Hub();
            phone.Tap("Check my registration");
            phone.Find("You are not registered for this round.", "label");

            RegisterOnServer();
            // The hub is reopened so the check runs again after the server-side registration.
            phone.Back();
            Menu(phone, "Experiment").Tap("Check my registration");

            Assert.Equal("StatusRegistrationPage", phone.PageName);
            phone.Find("You are registered as a new participant. Your registration is being reviewed.", "label");
        }

        [Fact]
        public void Unregister()
        {
            RegisterOnServer();
            var phone = Hub();
            phone.Tap("Leave the experiment");
            phone.Tap("Unregister");

            Expect(phone, "You have left the experiment.");
            Assert.Equal("NewsPage", phone.PageName);
            Assert.Equal(4, Status());
            // Leaving deletes the registration, so reading it answers 404.
            Assert.Equal(HttpStatusCode.NotFound, Call(Ada, HttpMethod.Get, "/prod/register").StatusCode);
            Menu(phone, "Experiment");
            // The hub no longer offers leaving, and the check reports the withdrawal.
            Assert.DoesNotContain("Leave the experiment", phone.Screen);
            phone.Tap("Check my registration");
            phone.Find("Your registration has been withdrawn.", "label");
        }
    }
}
