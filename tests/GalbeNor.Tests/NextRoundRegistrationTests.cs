using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;
using Host;
using Xunit;

namespace GalbeNor.Tests
{
    /// <summary>Registering for the next round (round 2 of the start data): the hub and the pages behind it.</summary>
    public class NextRoundRegistrationTests : PhoneTest
    {
        const string Email = "ada@example.org";

        public NextRoundRegistrationTests() => CreateAccount(Email);

        /// <summary>A call to the app's api as the participant, with a token of the password grant.</summary>
        HttpResponseMessage Api(HttpMethod method, string path, object body = null)
        {
            var token = Server.PostAsync("/oauth/token", new FormUrlEncodedContent(new Dictionary<string, string> {
                ["grant_type"] = "password", ["username"] = Email, ["password"] = "Beans-2024" })).Result.Content.ReadFromJsonAsync<JsonElement>().Result;
            var request = new HttpRequestMessage(method, "/prod" + path) { Content = body == null ? null : JsonContent.Create(body) };
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token.GetProperty("access_token").GetString());
            return Server.Send(request);
        }

        string Get(string path) => Api(HttpMethod.Get, path).Content.ReadAsStringAsync().Result;

        int Status() => JsonDocument.Parse(Get("/register/status")).RootElement.GetProperty("status").GetInt32();

        JsonElement Registration() => JsonDocument.Parse(Get("/register")).RootElement;

        static string Fields(JsonElement json, params string[] keys) => string.Join(" ", keys.Select(key => json.GetProperty(key).GetString()));

        void RegisterOnServer() => Assert.True(Api(HttpMethod.Post, "/register?old=False&recover=False", new {
            firstName = "Ada", lastName = "Rossi", groundType = "Garden", groundTown = "Bologna", groundZip = "40100", groundCountry = "ITA",
            email = Email, fullAddress = "Via Zamboni 33", isSchool = false, language = "en", round = 2 }).IsSuccessStatusCode);

        /// <summary>Took part in round 1: accepted, confirmed the address in the app, sowed S-001 and S-002.</summary>
        void TookPartInRound1()
        {
            Post("/admin/accept", new { email = Email, round = 1 });
            Assert.True(Api(HttpMethod.Post, "/fao/confirm?round=1", new {
                firstName = "Ada", lastName = "Rossi", town = "Bologna", zip = "40100", country = "ITA", fullAddress = "Via Zamboni 33", language = "en" }).IsSuccessStatusCode);
            Post("/admin/assign", new { email = Email, sampleIds = new[] { "S-001", "S-002" }, round = 1 });
            Post("/admin/status", new { email = Email, status = "Done", round = 1 });
        }

        Phone Hub() => Experiment(SignIn(Email));

        static Phone Experiment(Phone phone)
        {
            phone.Tap("menu_icon");
            phone.Tap("Experiment");
            return phone;
        }

        static void Expect(Phone phone, string text)
        {
            Assert.Contains(text, phone.Dialog ?? "(no dialog)\n" + phone.Screen);
            phone.Answer("OK");
        }

        static void FillTheForm(Phone phone)
        {
            phone.Type("Town", "Parma");
            phone.Type("Postcode", "43121");
            phone.Pick("Country", 31);
            phone.Type("Full address", "Borgo Regale 2, Parma");
        }

        [Fact]
        public void OpenTheHub_WhileRegistrationIsOpen()
        {
            var phone = Hub();

            Assert.Equal("RegistrationCSE2Page", phone.PageName);
            phone.Find("I am a new participant", "tap");
            phone.Find("Check my registration", "tap");
            Assert.DoesNotContain("I took part before", phone.Screen);
            Assert.DoesNotContain("Leave the experiment", phone.Screen);
        }

        [Fact]
        public void OpenTheHub_WhileRegistrationIsClosed()
        {
            Post("/admin/registration", new { running = false });

            var phone = Hub();

            Assert.Equal("AlreadyRegisteredPage", phone.PageName);
            phone.Find("Registration for this round is closed.", "label");
            Assert.Null(phone.Dialog);
        }

        [Fact]
        public void Hub_AParticipantOfThisRoundIsAlreadyRegistered()
        {
            Post("/admin/status", new { email = Email, status = "Confirmed" });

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
            phone.Pick("Growing site", 1);
            FillTheForm(phone);
            phone.Pick("school", 1);
            phone.Tap("Send");

            Expect(phone, "Your data has been sent.");
            Assert.Equal("NewsPage", phone.PageName);
            Assert.Equal(2, Status());
            var registration = Registration();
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
            Expect(phone, "Please enter your town.");
            FillTheForm(phone);
            phone.Type("Contact email", "ada.example.org");
            phone.Tap("Send");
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
            phone.Tap("No");
            phone.Answer("Yes");
            phone.Tap("No");
            phone.Answer("Cancel");
            Assert.Contains("S-001\n7. [tap] Yes\n8. [label] S-002\n9. [tap] No", phone.Screen);
            phone.Tap("Continue registration");
            phone.Tap("Use my previous details");
            phone.Pick("Field", 3);
            phone.Tap("Send");

            Expect(phone, "Your data has been sent.");
            Assert.Equal("NewsPage", phone.PageName);
            Assert.Equal(3, Status());
            var registration = Registration();
            Assert.Equal("Terrace Bologna", Fields(registration, "groundType", "groundTown"));
            Assert.Equal("[{\"materialId\":\"M-01\",\"sampleId\":\"S-001\"}]", registration.GetProperty("leftover_samples").GetRawText());
            Assert.Contains("\"beanSamples\":[{\"sampleId\":\"S-001\",\"available\":true}]", Get("/exchange/sender"));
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
            Assert.Equal("Parma", Registration().GetProperty("groundTown").GetString());
        }

        [Fact]
        public void EditTheRegistration()
        {
            RegisterOnServer();
            var phone = Hub();
            phone.Tap("I am a new participant");
            Assert.Contains("[entry] Town \"Bologna\"", phone.Screen);
            Assert.Contains("[picker] Country \"Italy\"", phone.Screen);
            phone.Type("Town", "Modena");
            phone.Tap("Send");

            Expect(phone, "Your data has been sent.");
            Assert.Equal(2, Status());
            Assert.Equal("Modena Via Zamboni 33 Garden", Fields(Registration(), "groundTown", "fullAddress", "groundType"));
        }

        [Fact]
        public void CheckTheRegistrationStatus()
        {
            var phone = Hub();
            phone.Tap("Check my registration");
            phone.Find("You are not registered for this round.", "label");

            RegisterOnServer();
            phone.Back();
            Experiment(phone).Tap("Check my registration");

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
            Assert.Equal(HttpStatusCode.NotFound, Api(HttpMethod.Get, "/register").StatusCode);
            Experiment(phone);
            Assert.DoesNotContain("Leave the experiment", phone.Screen);
            phone.Tap("Check my registration");
            phone.Find("Your registration has been withdrawn.", "label");
        }
    }
}
