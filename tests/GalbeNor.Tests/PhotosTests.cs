/*
 * Drives the photo gallery end to end. Each test seeds photos through the server API as one of two
 * accounts, steers a simulated phone with taps, typed text and dialog answers, and then checks
 * both the rows on screen and the JSON that `/prod` returns. The constructor creates both accounts
 * before every test. PostPhoto makes the same three calls the app makes: it gets an upload URL,
 * PUTs the JPEG bytes there, and posts the photo record with that URL stripped of its query
 * string. Rows removes today's date from each listed item, so titles can be compared exactly.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Text.RegularExpressions;
using Host;
using SkiaSharp;
using Xunit;

namespace GalbeNor.Tests
{
    public class PhotosTests : PhoneTest
    {
        const string Bruno = "bruno@example.org";

        /// <summary>
        /// Computed once, in UTC, in the format the list rows are expected to show. Rows can strip
        /// the suffix only when the app prints exactly this text.
        /// </summary>
        static readonly string Today = DateTime.UtcNow.ToString("MMM d, yyyy");

        public PhotosTests()
        {
            // Ada comes from the base class and gets the default names; Bruno's first name is
            // given so the two accounts differ.
            CreateAccount(Ada);
            CreateAccount(Bruno, firstName: "Bruno");
        }

        /// <summary>Ada, signed in, on the photos page (the menu's item).</summary>
        Phone OnPhotos() => Menu(SignIn(Ada), "Photos");

        /// <summary>The titles of the listed photos (each row shows today's date too).</summary>
        static string[] Rows(Phone phone) =>
            phone.Items.Where(item => item.Kind == "item").Select(item => item.Text.Replace(" " + Today, "")).ToArray();

        /// <summary>A photo posted as another phone's app does: the image uploaded, then the photo.</summary>
        void PostPhoto(string email, string title, string[] tags, string[] meta = null)
        {
            // A call with only a path returns the response body, and this body is used as the
            // address the image is PUT to.
            string url = Api(email, "/prod/upload/");
            // The image must be uploaded before the record is posted, because the record only
            // points at the uploaded object.
            Api(email, url, new ByteArrayContent(File.ReadAllBytes(Jpeg())), HttpMethod.Put);
            // `Split('?')[0]` keeps the text before the first '?', so "a/b.jpg?k=v" is stored as
            // "a/b.jpg". The description defaults to "Notes on " plus the title, which ViewPhoto
            // later expects to see.
            Api(email, "/prod", new { title, url = url.Split('?')[0], tags, meta, description = "Notes on " + title });
        }

        /// <summary>
        /// Reads the server's list as Ada and parses it into a JSON array. The tests use it to see
        /// what was really stored, independent of the screen.
        /// </summary>
        JsonElement[] Photos() => JsonSerializer.Deserialize<JsonElement[]>(Api(Ada, "/prod"));

        /// <summary>
        /// GetProperty throws when the key is absent and EnumerateArray throws when the value is
        /// not an array, so a missing tags or meta field fails the test here.
        /// </summary>
        static string[] Strings(JsonElement photo, string key) => photo.GetProperty(key).EnumerateArray().Select(e => e.GetString()).ToArray();

        [Fact]
        public void BrowsePhotos_TheMenuListsEveryonesPhotos()
        {
            PostPhoto(Bruno, "Climbing beans", new[] { "Plant" });
            PostPhoto(Ada, "First pods", new[] { "Pod" });

            var phone = OnPhotos();

            Assert.Equal("PhotosPage", phone.PageName);
            // Ada's photo was posted second yet is listed first, so the list runs newest first.
            Assert.Equal(new[] { "First pods", "Climbing beans" }, Rows(phone));
        }

        [Fact]
        public void FilterPhotos_OnlyMineThenByTagThenReset()
        {
            PostPhoto(Bruno, "Climbing beans", new[] { "Plant" });
            PostPhoto(Bruno, "Pod rot", new[] { "Pod", "Disease" });
            PostPhoto(Ada, "First pods", new[] { "Pod" });
            var phone = OnPhotos();

            phone.Tap("filter_icon");
            phone.Tap("Only my photos");
            phone.Tap("Apply");
            // "Only my photos" hides Bruno's two photos and leaves Ada's single one.
            Assert.Equal(new[] { "First pods" }, Rows(phone));

            phone.Tap("filter_icon");
            // Reopening the filter must show the switch still on. Tapping it again turns it off,
            // so the tag choice alone decides the next result.
            phone.Find("on", "check");
            phone.Tap("Only my photos");
            phone.Pick("Leaf", 3);
            phone.Tap("Apply");
            // The picker choice keeps the two photos tagged Pod, from both users, still newest
            // first.
            Assert.Equal(new[] { "First pods", "Pod rot" }, Rows(phone));

            phone.Tap("filter_icon");
            phone.Tap("Reset");
            // Reset clears every filter, so all three posted photos come back.
            Assert.Equal(3, Rows(phone).Length);
        }

        [Fact]
        public void FilterPhotos_ByTheDescription()
        {
            // The meta array is the description chain that the filter pickers match against.
            PostPhoto(Bruno, "Pod rot", new[] { "Pod" }, new[] { "Problem", "Disease", "Mould" });
            PostPhoto(Bruno, "Aphids", new[] { "Pest" }, new[] { "Problem", "Pests", "Aphids" });
            var phone = OnPhotos();

            phone.Tap("filter_icon");
            phone.Pick("Plant part", 3);
            phone.Pick("Pests", 0);
            phone.Tap("Apply");

            // The two picker choices match the chain of the mould photo and exclude the one whose
            // chain goes through Pests.
            Assert.Equal(new[] { "Pod rot" }, Rows(phone));
        }

        [Fact]
        public void AddPhoto_WithATitleAndATag()
        {
            // GALBENOR_PHOTO names the image file the app's picker hands back. Here it is a
            // 1600×1200 JPEG.
            Environment.SetEnvironmentVariable("GALBENOR_PHOTO", Jpeg(1600, 1200));
            var phone = OnPhotos();

            phone.Tap("+");
            Expect(phone, "Add a photo", "Choose from gallery");
            Assert.Equal("AddPhotoPage", phone.PageName);
            phone.Type("Title", "My beans");
            phone.Tap("Add tag");
            phone.Answer("Flower");
            phone.Tap("Send");
            Expect(phone, "Your photo has been uploaded.");

            Assert.Equal(new[] { "My beans" }, Rows(phone));
            var photo = Photos().Single();
            Assert.Equal("My beans", photo.GetProperty("title").GetString());
            Assert.Equal(new[] { "Flower" }, Strings(photo, "tags"));
            using var image = SKBitmap.Decode(Server.GetByteArrayAsync(photo.GetProperty("url").GetString()).Result);
            // The stored image is scaled to 1024×768. Both sides are multiplied by 0.64
            // (1600×0.64=1024, 1200×0.64=768), so the 4:3 aspect ratio is kept.
            Assert.Equal((1024, 768), (image.Width, image.Height));
        }

        [Fact]
        public void AddPhoto_WithNoPhotoPickedNothingIsSent()
        {
            var phone = OnPhotos();

            phone.Tap("+");
            // Choosing a source without any image coming back must leave the user on the list,
            // with no dialog open and nothing posted.
            phone.Answer("Take a photo");

            Assert.Equal("PhotosPage", phone.PageName);
            Assert.Null(phone.Dialog);
            Assert.Empty(Photos());
        }

        [Fact]
        public void AddPhoto_SendsACustomTagTheDescriptionAndNotes_ATappedTagIsRemoved()
        {
            Environment.SetEnvironmentVariable("GALBENOR_PHOTO", Jpeg());
            var phone = OnPhotos();
            phone.Tap("+");
            phone.Answer("Take a photo");

            phone.Tap("Add tag");
            phone.Answer("Pod");
            phone.Tap("Add tag");
            phone.Answer("Custom tag");
            Expect(phone, "Write your own tag", "Runner beans");
            // Tapping "Pod X" removes the Pod tag added first, so only the custom tag "Runner
            // beans" reaches the server.
            phone.Tap("Pod X");
            // These picks build the description chain Plant part → Flower → Pink that is sent as
            // meta.
            phone.Pick("Plant part", 1);
            phone.Pick("Seed", 1);
            phone.Tap("Pink");
            phone.Type("Write a note", "By the fence");
            phone.Tap("Send");
            // "OK" closes the upload confirmation before the server state is read.
            phone.Answer("OK");

            var photo = Photos().Single();
            Assert.Equal(new[] { "Runner beans" }, Strings(photo, "tags"));
            Assert.Equal(new[] { "Plant part", "Flower", "Pink" }, Strings(photo, "meta"));
            // The typed note is sent as the description field.
            Assert.Equal("By the fence", photo.GetProperty("description").GetString());
        }

        [Fact]
        public void ViewPhoto_ShowsItsDetailsAndSharesIt()
        {
            PostPhoto(Bruno, "Pod rot", new[] { "Pod", "Disease" }, new[] { "Problem", "Disease", "Mould" });
            var phone = OnPhotos();

            // Ada opens a photo that Bruno posted.
            phone.Tap("Pod rot");

            Assert.Equal("DetailedPhotoPage", phone.PageName);
            // Tags and meta are each shown as one label, joined with ", ".
            phone.Find("Pod, Disease", "label");
            phone.Find("Problem, Disease, Mould", "label");
            phone.Find("Notes on Pod rot", "label");
            // Neither the edit icon nor the delete icon is shown to a user who does not own the
            // photo.
            Assert.DoesNotContain("edit_icon", phone.Screen);
            Assert.DoesNotContain("delete_icon", phone.Screen);
            // Tap returns the device output. The regex captures the path that follows "device:
            // share " and ends in SharedImage.jpg, and the shared file must exist on disk. The
            // screen is printed if the check fails.
            var shared = Regex.Match(phone.Tap("share_icon"), "device: share (.*SharedImage.jpg)");
            Assert.True(shared.Success && File.Exists(shared.Groups[1].Value), phone.Screen);
        }

        [Fact]
        public void ModifyPhoto_ChangesItsTitleAndKeepsItsDescription_AlsoAfterTheTokenExpired()
        {
            PostPhoto(Ada, "First pods", new[] { "Pod" }, new[] { "Plant part", "Flower", "White" });
            var phone = OnPhotos();
            phone.Tap("First pods");

            phone.Tap("edit_icon");
            Assert.Equal("ModifyPhotoPage", phone.PageName);
            // The edit form is prefilled from the stored meta chain: the first two levels show as
            // picker values and the third as a switch.
            phone.Find("\"Plant part\"", "picker");
            phone.Find("\"Flower\"", "picker");
            // The Number that Find returns is used as an index into Items, and the "White"
            // option's item must read "on".
            Assert.Equal("on", phone.Items[phone.Find("White", "tap").Number].Text);
            // Overwrites the stored token with an unusable value before Send, so the save must
            // still succeed with it in place.
            Xamarin.Essentials.SecureStorage.SetAsync("jwt", "expired").Wait();
            phone.Type("Title", "Ripe pods");
            phone.Tap("Send");
            Expect(phone, "Your changes have been saved.");

            Assert.Equal("DetailedPhotoPage", phone.PageName);
            phone.Find("Ripe pods", "label");
            var photo = Photos().Single();
            Assert.Equal("Ripe pods", photo.GetProperty("title").GetString());
            // Changing only the title leaves the tags and the meta chain exactly as posted.
            Assert.Equal(new[] { "Pod" }, Strings(photo, "tags"));
            Assert.Equal(new[] { "Plant part", "Flower", "White" }, Strings(photo, "meta"));
            phone.Tap("back_arrow_icon");
            // The list shown after going back reflects the new title.
            Assert.Equal(new[] { "Ripe pods" }, Rows(phone));
        }

        [Fact]
        public void DeletePhoto_AfterTheConfirmation()
        {
            PostPhoto(Ada, "First pods", new[] { "Pod" });
            var phone = OnPhotos();
            phone.Tap("First pods");

            phone.Tap("delete_icon");
            Expect(phone, "Do you really want to delete this photo?", "No");
            // Answering "No" in the confirmation keeps the photo on the server.
            Assert.Single(Photos());
            phone.Tap("delete_icon");
            phone.Answer("Yes");

            Assert.Equal("PhotosPage", phone.PageName);
            Assert.Empty(Rows(phone));
            Assert.Empty(Photos());
        }

        [Fact]
        public void DeletePhoto_APhotoAlreadyGoneIsReported()
        {
            PostPhoto(Ada, "First pods", new[] { "Pod" });
            var phone = OnPhotos();
            phone.Tap("First pods");
            // Deletes the photo directly through the API while its detail page is still open, so
            // the app's own delete targets a photo that no longer exists.
            Api(Ada, "/prod/" + Photos().Single().GetProperty("id").GetString(), method: HttpMethod.Delete);

            phone.Tap("delete_icon");
            phone.Answer("Yes");

            // The missing photo is reported and the app returns to the list, which is now empty.
            Expect(phone, "The photo could not be found.");
            Assert.Equal("PhotosPage", phone.PageName);
            Assert.Empty(Rows(phone));
        }
    }
}
