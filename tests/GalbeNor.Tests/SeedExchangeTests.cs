/*
 * Tests the seed exchange between participants: senders offer samples they kept, receivers browse
 * and filter the list of senders and request seeds, and senders accept or refuse. The constructor
 * signs up Sam and then Rita and confirms both for the SeedExchange procedure. The PIDs the tests
 * expect (GN0001, GN0002, and GN0003 for Lea) depend on that sign-up order. Each test arranges
 * state through API calls (Offers, select, accept, refuse, SMTA confirm) and then checks it twice:
 * on a phone opened with As, and through the exchange endpoints. Request status reads 1 after a
 * request, 2 after acceptance and 0 after a refusal.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using Host;
using Xunit;

namespace GalbeNor.Tests
{
    public class SeedExchangeTests : PhoneTest
    {
        // Signed up in this order: Sam is GN0001 (Italy), Rita GN0002 (Spain).
        const string Sam = "sam@example.org", Rita = "rita@example.org", Lea = "lea@example.org";

        public SeedExchangeTests()
        {
            Participant(Sam, "ITA");
            Participant(Rita, "ESP");
        }

        /// <summary>A participant of round 2 who takes part through the seed exchange.</summary>
        void Participant(string email, string country)
        {
            // Every participant gets the same password and names. This is why the contact details
            // that Sam sees for Rita read "Ann Bell".
            Post("/dbconnections/signup", new { email, password = "Beans-2024", given_name = "Ann", family_name = "Bell", country });
            // Round status Confirmed with procedure SeedExchange is what these tests rely on to
            // open the exchange screens.
            Post("/admin/status", new { email, status = "Confirmed", procedure = "SeedExchange" });
        }

        /// <summary>The samples a participant keeps from an earlier round, offered or not.</summary>
        void Offers(string email, bool available, params string[] samples) =>
            Api(email, "/prod/exchange/sender", new { availableForExchange = available, beanSamples = samples.Select(sampleId => new { sampleId, available }) }, HttpMethod.Put);

        /// <summary>
        /// Looks up a sender's server id by PID in Rita's view of the sender list. First throws if
        /// the PID is not listed, so the sender must currently be offering seeds.
        /// </summary>
        string SenderId(string pid) => JsonDocument.Parse(Api(Rita, "/prod/exchange/users")).RootElement.EnumerateArray()
            .First(sender => sender.GetProperty("pid").GetString() == pid).GetProperty("id").GetString();

        /// <summary>From the program's start on a phone of this participant's own (a fresh device folder).</summary>
        Phone As(string email)
        {
            // Each phone gets its own new folder, named by a GUID in "N" format (32 hex digits, no
            // dashes). Nothing saved by an earlier phone in the same test carries over.
            Environment.SetEnvironmentVariable("GALBENOR_DATA", Path.Combine(DataFolder, Guid.NewGuid().ToString("N")));
            return SignIn(email);
        }

        /// <summary>
        /// Prefixes every path with the two menu steps that lead to the exchange, then appends the
        /// given taps.
        /// </summary>
        static Phone Open(Phone phone, params string[] taps) => Menu(phone, new[] { "My experiment", "Seed exchange" }.Concat(taps).ToArray());

        /// <summary>
        /// Asserts that the filter page is open before the change runs and that the senders list is
        /// back after Apply. A change that navigates elsewhere fails the test.
        /// </summary>
        static void Filter(Phone phone, Action<Phone> change)
        {
            phone.Tap("filter_icon");
            Assert.Equal("FilterSendersPage", phone.PageName);
            change(phone);
            phone.Tap("Apply");
            Assert.Equal("SendersPage", phone.PageName);
        }

        /// <summary>Rita asks Sam for seeds through the app and ends on the news.</summary>
        Phone RitaRequestsFromSam()
        {
            // A sender row reads PID, number of seeds and country code, so "GN0001 1 ITA" is Sam
            // offering one sample.
            var phone = Open(As(Rita), "Receive seeds", "List of senders", "GN0001 1 ITA", "Request seeds");
            Expect(phone, "Do you want to request seeds from this participant?", "Yes");
            Expect(phone, "Your data has been sent. Thank you!");
            Assert.Equal("NewsPage", phone.PageName);
            return phone;
        }

        [Fact]
        public void OfferSeeds_SharesTheMarkedSamplesAndNeedsOneAvailable()
        {
            // Both samples are listed but none is available, so the first Confirm must be refused.
            Offers(Sam, false, "S-001", "S-003");
            var phone = Open(As(Sam), "Send seeds", "Update my samples", "Start sending seeds");
            Assert.Equal("UpdateSeedExchangePage", phone.PageName);
            phone.Tap("Confirm");
            Expect(phone, "Mark at least one sample as available before you confirm.");

            // Tapping the first "No" marks the first sample (S-001) as available. S-003 stays
            // unavailable, as the stored JSON below shows.
            phone.Tap("No");
            phone.Tap("Confirm");
            Expect(phone, "Do you want to share the samples you marked as available?", "Yes");
            Expect(phone, "Your data has been updated.");

            Assert.Equal("SendingSeedsPage", phone.PageName);
            Assert.Contains("\"availableForExchange\":true,\"beanSamples\":[{\"sampleId\":\"S-001\",\"available\":true},{\"sampleId\":\"S-003\",\"available\":false}]", Api(Sam, "/prod/exchange/sender"));
            // numberOfSeeds counts only the available sample, so it is 1 even though two samples
            // are listed.
            Assert.Contains("\"pid\":\"GN0001\",\"growthTypes\":[\"B\"],\"numberOfSeeds\":1", Api(Rita, "/prod/exchange/users"));
        }

        [Fact]
        public void StopOffering_TakesTheSenderOffTheList()
        {
            Offers(Sam, true, "S-001");
            var phone = Open(As(Sam), "Send seeds", "Update my samples", "Stop sending");
            Expect(phone, "Do you want to stop sending seeds?", "Yes");
            Expect(phone, "Your data has been updated.");

            Assert.Equal("SendingSeedsPage", phone.PageName);
            Assert.Contains("\"availableForExchange\":false", Api(Sam, "/prod/exchange/sender"));
            // Sam was the only sender, so stopping empties the list.
            Assert.Equal("[]", Api(Rita, "/prod/exchange/users"));
        }

        [Fact]
        public void ListAndFilterSenders_ByCountry()
        {
            // Lea signs up third and so becomes GN0003.
            Participant(Lea, "ESP");
            Offers(Sam, true, "S-001", "S-002");
            Offers(Lea, true, "S-003");
            var phone = Open(As(Rita), "Receive seeds", "List of senders");
            // Sam's row shows 2 because he offers two available samples.
            Assert.True(Shows(phone, "GN0001 2 ITA", "GN0003 1 ESP"));

            Filter(phone, filter => Choose(filter, "Country", "Spain"));

            Assert.True(Shows(phone, "GN0003 1 ESP") && !Shows(phone, "GN0001 2 ITA"));
        }

        [Fact]
        public void FilterSenders_TrimsThePidAndTheNumberMatchesGrowthTypesAndResets()
        {
            var phone = Open(As(Rita), "Receive seeds", "List of senders");
            // Before anyone offers, the list is empty. The test goes back and reopens it after the
            // offers so the list is loaded again.
            Assert.True(Shows(phone, "No senders found."));
            phone.Back();
            Participant(Lea, "ESP");
            Offers(Sam, true, "S-001", "S-002");
            Offers(Lea, true, "S-003");
            phone.Tap("List of senders");

            // The PID is typed in lower case with surrounding spaces and still matches GN0001.
            Filter(phone, filter => filter.Type("PID", " gn0001 "));
            Assert.True(Shows(phone, "GN0001 2 ITA") && !Shows(phone, "GN0003 1 ESP"));

            Filter(phone, filter => {
                // Reopening the filter shows the PID in its stored trimmed, upper-case form.
                Assert.True(Shows(filter, "PID \"GN0001\""));
                filter.Tap("Reset");
                filter.Type("Seeds", "abc");
                // Typing non-digits leaves the Seeds field empty.
                Assert.True(Shows(filter, "Seeds \"\""));
                // " 1, " is accepted as the count 1, which after Reset matches only Lea, who
                // offers one sample.
                filter.Type("Seeds", " 1, ");
            });
            Assert.True(Shows(phone, "GN0003 1 ESP") && !Shows(phone, "GN0001 2 ITA"));

            Filter(phone, filter => Choose(filter, "Choose a growth type", "Bush"));
            // With the Bush growth type chosen, no sender is left in the list.
            Assert.True(Shows(phone, "No senders found.") && !Shows(phone, "GN0003 1 ESP"));
        }

        [Fact]
        public void RequestSeeds_FromASender()
        {
            Offers(Sam, true, "S-001");
            RitaRequestsFromSam();

            // The pending request that Sam sees names the requester and the materials requested.
            var request = Api(Sam, "/prod/exchange/pending/sender");
            Assert.Contains("\"pid\":\"GN0002\"", request);
            // The materials are the samples Sam offered.
            Assert.Contains("\"materials\":[\"S-001\"]", request);
        }

        [Fact]
        public void RequestSeeds_NoSendsNothingAndASecondRequestIsRefused()
        {
            Offers(Sam, true, "S-001");
            var phone = Open(As(Rita), "Receive seeds", "List of senders", "GN0001 1 ITA");
            Assert.True(Shows(phone, "GN0001", "S-001", "Bush"));
            phone.Tap("Request seeds");
            Expect(phone, "Do you want to request seeds from this participant?", "No");
            // 204 No Content from the pending endpoint means no request exists, so answering "No"
            // sent nothing.
            Assert.Equal(HttpStatusCode.NoContent, Call(Sam, HttpMethod.Get, "/prod/exchange/pending/sender").StatusCode);

            // Meanwhile Rita asked Sam from another phone.
            Api(Rita, "/prod/exchange/select", new { id = SenderId("GN0001") });
            // Rita's request made through the API is already open, so the phone's attempt is
            // refused.
            phone.Tap("Request seeds");
            phone.Answer("Yes");
            Expect(phone, "You already have an open seed request.");

            Assert.Equal("DetailedSenderPage", phone.PageName);
            // Status 1 is left by the API request and is not changed by the refused one.
            Assert.Contains("\"status\":1", Api(Rita, "/prod/exchange/status"));
        }

        [Fact]
        public void RequestSeeds_FromASenderWhoStoppedMeanwhileAsksNothing()
        {
            Offers(Sam, true, "S-001");
            var phone = Open(As(Rita), "Receive seeds", "List of senders");
            // Sam withdraws after Rita's list has loaded, so her list still shows him.
            Offers(Sam, false, "S-001");
            phone.Tap("GN0001 1 ITA");
            // Opening his detail fails because he is no longer offering.
            Expect(phone, "Something went wrong.");

            phone.Tap("Request seeds");
            // After that failure, Request seeds opens no dialog and sends nothing.
            Assert.Null(phone.Dialog);
            Assert.Equal("DetailedSenderPage", phone.PageName);
            Assert.Equal(HttpStatusCode.NoContent, Call(Sam, HttpMethod.Get, "/prod/exchange/pending/sender").StatusCode);
        }

        [Fact]
        public void SeeTheRequest_AsTheReceiver()
        {
            Offers(Sam, true, "S-001", "S-003");
            // With an open request, the Receive seeds entry goes straight to the waiting page
            // instead of the list of senders.
            Api(Rita, "/prod/exchange/select", new { id = SenderId("GN0001") });
            var phone = Open(As(Rita), "Receive seeds");

            Assert.Equal("SeedRequestReceiverPage", phone.PageName);
            Assert.True(Shows(phone, "Your request has been sent. Please wait for the sender to accept it.", "GN0001", "Italy", "S-001", "S-003"));
        }

        [Fact]
        public void AcceptTheRequest_AsTheSenderOnTheNextSignIn()
        {
            Offers(Sam, true, "S-001");
            RitaRequestsFromSam();

            // Signing in alone lands Sam on the requests page because a request is pending. The
            // menu icon marks it as the top page.
            var phone = As(Sam);
            Assert.Equal("SeedExchangeRequestsPage", phone.PageName);
            Assert.True(Shows(phone, "GN0002", "Spain", "S-001", "(menu_icon)"));
            phone.Tap("Accept");
            Expect(phone, "Do you want to accept this request and send the seeds?", "Yes");
            Expect(phone, "You accepted the request.");
            Expect(phone, "Remember to update which samples you can still share.");

            Assert.Equal("UpdateSeedExchangePage", phone.PageName);
            Assert.Contains("\"status\":2", Api(Rita, "/prod/exchange/status"));
        }

        [Fact]
        public void RefuseTheRequest_FromMyCseAfterNotNow()
        {
            Offers(Sam, true, "S-001");
            Api(Rita, "/prod/exchange/select", new { id = SenderId("GN0001") });
            // Reached through My experiment instead, the same page shows a back arrow and no menu
            // icon.
            var phone = Open(As(Sam));
            Assert.Equal("SeedExchangeRequestsPage", phone.PageName);
            Assert.True(Shows(phone, "(back_arrow_icon)") && !Shows(phone, "(menu_icon)"));

            phone.Tap("Accept");
            Expect(phone, "Do you want to accept this request", "No");
            // Answering "No" to accepting leaves the request open (status 1).
            Assert.Contains("\"status\":1", Api(Rita, "/prod/exchange/status"));
            phone.Tap("Refuse");
            Expect(phone, "Do you want to refuse this request?", "Yes");
            Expect(phone, "You refused the request.");
            Expect(phone, "Remember to update which samples you can still share.");

            Assert.Equal("UpdateSeedExchangePage", phone.PageName);
            // A refusal sets status 0 and clears the pending request.
            Assert.Contains("\"status\":0", Api(Rita, "/prod/exchange/status"));
            Assert.Equal(HttpStatusCode.NoContent, Call(Sam, HttpMethod.Get, "/prod/exchange/pending/sender").StatusCode);
        }

        [Fact]
        public void AnswerTheRequest_AlreadyAnsweredFromAnotherPhoneIsReported()
        {
            Offers(Sam, true, "S-001");
            Api(Rita, "/prod/exchange/select", new { id = SenderId("GN0001") });
            var phone = As(Sam);
            // The request is refused through the API after Sam's phone has loaded it, so accepting
            // on the phone fails.
            Api(Sam, "/prod/exchange/refuse", method: HttpMethod.Post);

            phone.Tap("Accept");
            phone.Answer("Yes");
            Expect(phone, "Something went wrong.");

            Assert.Equal("SeedExchangeRequestsPage", phone.PageName);
            // The refusal made through the API stands (status 0), and the phone stays on the
            // requests page.
            Assert.Contains("\"status\":0", Api(Rita, "/prod/exchange/status"));
        }

        [Fact]
        public void SeeAcceptedRequests_NoneYetThenTheDetailOfOne_WithTheContactOnceTheSmtaIsAccepted()
        {
            Offers(Sam, true, "S-001");
            var phone = Open(As(Sam), "Send seeds", "Requests received");
            Assert.True(Shows(phone, "You have no accepted requests yet."));

            Api(Rita, "/prod/exchange/select", new { id = SenderId("GN0001") });
            // Rita's request is accepted through the API, so the page must be reopened to show it.
            Api(Sam, "/prod/exchange/accept", method: HttpMethod.Post);
            phone.Back();
            phone.Tap("Requests received");
            // The row's last field reads "No" until the requester accepts the SMTA.
            Assert.True(Shows(phone, "Tap a request to see its details.", "GN0002 ESP No"));
            phone.Tap("GN0002 ESP No");
            Assert.Equal("DetailedSeedRequestPage", phone.PageName);
            Assert.True(Shows(phone, "You accepted the request. Waiting for the requester to accept the SMTA.", "GN0002", "Spain", "S-001"));
            // Contact details stay hidden until the SMTA is accepted.
            Assert.False(Shows(phone, "Contact details"));

            // Rita confirms the current SMTA by posting the body "M-01" as plain text.
            Api(Rita, "/prod/smta/confirm?current", new StringContent("M-01", Encoding.UTF8, "text/plain"));
            // Going back twice and reopening reloads the list, where the row now ends in "Yes".
            phone.Back();
            phone.Back();
            phone.Tap("Requests received");
            phone.Tap("GN0002 ESP Yes");

            // Once the SMTA is accepted, the sender sees the requester's name and email as the
            // shipping contact.
            Assert.True(Shows(phone, "The requester accepted the SMTA. Please send the seeds to the address below.", "Contact details", "Ann Bell", Rita));
        }
    }
}
