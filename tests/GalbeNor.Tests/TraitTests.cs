/*
 * Each test first stores any extra sowing data, then opens one trait page through MyExperiment,
 * fills its cells, sends, and reads the stored sowing data back as JSON text keyed by plot number
 * 1 to 6. The Enter overload here cycles through prompt titles so that one loop can fill several
 * columns. PhotoEachPlot sets the picture before any photo is taken. Send pairs the tap with the
 * expected message, which is the success text unless a refusal is being tested.
 */
using System;
using System.Linq;
using System.Text.Json;
using GalbeNor.Model;
using Host;
using SkiaSharp;
using Xunit;

namespace GalbeNor.Tests
{
    /// <summary>
    /// The per-plot trait observations and their tutorials, by a participant with a confirmed six-plot
    /// layout (plot N sown with sample N) at the expert level, which shows every trait.
    /// </summary>
    public class TraitTests : PhoneTest
    {
        public TraitTests()
        {
            // xUnit builds a fresh instance for each test, so every test starts from this account,
            // layout and level.
            CreateAccount(Ada);
            ConfirmedSixPlotLayout();
            Sowing("skill", new { skillLevel = 3 });
        }

        /// <summary>Fills count empty cells in turn: the i-th opens the prompt or sheet titled titles[i % titles.Length], answered answer(i).</summary>
        static void Enter(Phone phone, int count, Func<int, string> answer, params string[] titles)
        {
            // Titles cycle by index: with count 12 and the titles Standard and Wings, even i open
            // Standard and odd i open Wings.
            for (int i = 0; i < count; i++)
                Enter(phone, answer(i), titles[i % titles.Length]);
        }

        /// <summary>A photo of each plot, taken with the camera, whose picture is a tiny JPEG.</summary>
        void PhotoEachPlot(Phone phone)
        {
            // Set before the six taps so that every Take a photo answer carries this same picture.
            Environment.SetEnvironmentVariable("GALBENOR_PHOTO", Jpeg());
            for (int plot = 0; plot < 6; plot++)
            {
                phone.Tap("(add_photo)");
                phone.Answer("Take a photo");
            }
        }

        static void Send(Phone phone, string expected = "Your data has been sent. Thank you!")
        {
            phone.Tap("Send");
            Expect(phone, expected);
        }

        [Fact]
        public void RecordTheStartOfFloweringOfTwoPlots()
        {
            // The plants of plots 3 to 6 died: only plots 1 and 2 take a date.
            Sowing("data", new SowingData { PlantDeathDead = Enumerable.Range(3, 4).ToDictionary(plot => plot, plot => (bool?)true) });
            var phone = MyExperiment("Flowering", "Start of flowering", "Enter first flower dates");

            Assert.Equal("FloweringStartPage", phone.PageName);
            // Two date notations are typed; both are stored as midnight of that day, and
            // 2022-07-15 is shown back as 15/07/2022.
            Enter(phone, 2, i => new[] { "12/07/2022", "2022-07-15" }[i], "Date");
            phone.Find("15/07/2022", "tap");
            // No empty cell remains, because the dead plots 3 to 6 offer no date to fill.
            Assert.Empty(phone.Items.Where(item => item.Kind == "tap" && item.Text == "Tap to enter"));
            Send(phone);

            Assert.Equal("MyCSEPage", phone.PageName);
            Assert.Contains("\"floweringStartDates\":{\"1\":\"2022-07-12T00:00:00\",\"2\":\"2022-07-15T00:00:00\"}", Sowing("data"));
        }

        [Fact]
        public void RecordTheDeterminacyOfEachPlotWithAPhoto()
        {
            var phone = MyExperiment("Pod ripening", "Plant determinacy", "Record determinacy");

            PhotoEachPlot(phone);
            // i = 0 and 1 fill plots 1 and 2 with Indeterminate; the stored values are lower-case.
            Enter(phone, 6, i => i < 2 ? "Indeterminate" : "Determinate", "Determinacy type");
            Assert.Equal(2, phone.Items.Count(item => item.Text == "Indeterminate"));
            Send(phone);

            Assert.Equal("MyCSEPage", phone.PageName);
            var data = JsonDocument.Parse(Sowing("data")).RootElement;
            Assert.Equal("{\"1\":\"indeterminate\",\"2\":\"indeterminate\",\"3\":\"determinate\",\"4\":\"determinate\",\"5\":\"determinate\",\"6\":\"determinate\"}",
                data.GetProperty("determinacyTypes").GetRawText());
            var photos = data.GetProperty("determinacyImages").EnumerateObject().Select(photo => photo.Value.GetString()).ToList();
            Assert.Equal(6, photos.Count);
            // Each of the six stored photos is Base64 text that decodes to the 8-pixel-wide JPEG
            // set up by PhotoEachPlot.
            Assert.All(photos, photo => Assert.Equal(8, SKBitmap.Decode(Convert.FromBase64String(photo)).Width));
        }

        [Fact]
        public void RecordTheColoursOfTheStandardAndTheWings()
        {
            var phone = MyExperiment("Flowering", "Flower colour", "Record flower colours");

            PhotoEachPlot(phone);
            // Even i give White for the standard and odd i give Lilac i for the wings, so plot 1
            // gets Lilac 1 and plot 6 gets Lilac 11.
            Enter(phone, 12, i => i % 2 == 0 ? "White" : "Lilac " + i, "Standard", "Wings");
            phone.Find("Lilac 11", "tap");
            Send(phone);

            var data = Sowing("data");
            Assert.Contains("\"flowerColorStandards\":{\"1\":\"White\",\"2\":\"White\",\"3\":\"White\",\"4\":\"White\",\"5\":\"White\",\"6\":\"White\"}", data);
            Assert.Contains("\"flowerColorWings\":{\"1\":\"Lilac 1\",\"2\":\"Lilac 3\",\"3\":\"Lilac 5\",\"4\":\"Lilac 7\",\"5\":\"Lilac 9\",\"6\":\"Lilac 11\"}", data);
        }

        [Fact]
        public void RecordTheNumberOfPodsOfEachPlot()
        {
            var phone = MyExperiment("Pods after harvest", "Total number of pods", "Enter pod numbers");

            Assert.Equal("PodNumberPage", phone.PageName);
            // Plot k receives (k - 1) * 10, from 0 to 50; the counts are stored as JSON numbers,
            // not strings.
            Enter(phone, 6, i => (i * 10).ToString(), "Number of pods");
            phone.Find("50", "tap");
            Send(phone);

            Assert.Contains("\"harvestAmountPodNumbers\":{\"1\":0,\"2\":10,\"3\":20,\"4\":30,\"5\":40,\"6\":50}", Sowing("data"));
        }

        [Fact]
        public void RecordThatThePlantsOfAPlotDied()
        {
            // With no proceed label, this item leads straight to PlantDeathPage.
            var phone = MyExperiment("Plant growth", "Dead plants");
            Assert.Equal("PlantDeathPage", phone.PageName);

            for (int plot = 1; plot <= 6; plot++)
            {
                phone.Tap("Dead?");
                // Only plot 3 is marked dead, so the When and Why answers are stored under plot 3
                // alone.
                phone.Answer(plot == 3 ? "Yes" : "No");
            }
            TapNth(phone, "When", 2);
            phone.Answer("July");
            TapNth(phone, "Why", 2);
            phone.Answer("Drought");
            Send(phone);

            var data = Sowing("data");
            Assert.Contains("\"PlantDeathDead\":{\"1\":false,\"2\":false,\"3\":true,\"4\":false,\"5\":false,\"6\":false},\"PlantDeathWhen\":{\"3\":\"July\"},\"PlantDeathWhy\":{\"3\":\"Drought\"}", data);
            // Seen again as they were chosen.
            phone.Tap("Plant growth");
            phone.Tap("Dead plants");
            // When the page is reopened, the row starting at plot label 3 shows its sample S-003
            // and the three stored answers.
            Assert.Equal(new[] { "3", "S-003", "Yes", "July", "Drought" }, phone.Items.SkipWhile(item => item.Text != "3").Take(5).Select(item => item.Text));
        }

        [Fact]
        public void RecordTheSeedShapeScoreOfEachPlot()
        {
            var phone = MyExperiment("Seeds after harvest", "Seed shape", "Record seed shape");

            Assert.Equal("SeedShapePage", phone.PageName);
            // Scores 1 to 6 go to plots 1 to 6 and are stored as strings.
            Enter(phone, 6, i => (i + 1).ToString(), "Seed shape");
            Send(phone);

            Assert.Contains("\"seedShapeScores\":{\"1\":\"1\",\"2\":\"2\",\"3\":\"3\",\"4\":\"4\",\"5\":\"5\",\"6\":\"6\"}", Sowing("data"));
        }

        [Fact]
        public void SeedNumber_RefusesAPlotWithTheWeightOfFiftySeedsButNoNumber()
        {
            // Plots 2 to 6 already hold 200 seeds and 25 g per 50 seeds; plot 1 is empty.
            Sowing("data", new SowingData
            {
                HarvestAmountSeedNumbers = Enumerable.Range(2, 5).ToDictionary(plot => plot, plot => (int?)200),
                HarvestAmountSeedWeight50 = Enumerable.Range(2, 5).ToDictionary(plot => plot, plot => (double?)25)
            });
            var phone = MyExperiment("Seeds after harvest", "Number of seeds", "Enter seed numbers");

            // Plot 1 gets a weight with a decimal comma, 21,5, but no seed number, so sending is
            // refused and the stored numbers still begin with plot 2.
            Enter(phone, 1, i => "21,5", "Weight of 50 seeds (g)");
            Send(phone, "Please fill in all the required fields.");
            Assert.Equal("SeedNumberPage", phone.PageName);
            Assert.Contains("\"harvestAmountSeedNumbers\":{\"2\":200,", Sowing("data"));

            // Adding 180 seeds completes plot 1; the expected JSON puts plot 1 after the prefilled
            // plots and stores 21,5 as 21.5.
            Enter(phone, 1, i => "180", "Number of seeds");
            Send(phone);
            var data = Sowing("data");
            Assert.Contains("\"harvestAmountSeedWeight50\":{\"2\":25.0,\"3\":25.0,\"4\":25.0,\"5\":25.0,\"6\":25.0,\"1\":21.5}", data);
            Assert.Contains("\"harvestAmountSeedNumbers\":{\"2\":200,\"3\":200,\"4\":200,\"5\":200,\"6\":200,\"1\":180}", data);
        }

        [Fact]
        public void ReadATraitTutorialThenGoOnToItsPage()
        {
            // Without a proceed label, the test stops on the tutorial page and proceeds by hand.
            var phone = MyExperiment("Plant growth", "Leaf colour (purple)");

            Assert.Equal("LeafColorAnthocyaninTutorialPage", phone.PageName);
            phone.Find("Some varieties have purple shades on their leaves. Look at the upper side of fully grown leaves.", "label");
            phone.Tap("Tutorial");
            // The Tutorial tap shows a web item with the trait's tutorial address; Back returns to
            // the tutorial page.
            phone.Find("https://service.example/prod/sowing/data/tutorial/leafcoloranthocyanin/", "web");
            phone.Back();
            phone.Tap("Record purple shades");

            Assert.Equal("LeafColorAnthocyaninPage", phone.PageName);
            phone.Find("For each plot, choose how much purple you see on the leaves. Add a photo if you can.", "label");
            // There is one add-photo item per plot of the six-plot layout.
            Assert.Equal(6, phone.Items.Count(item => item.Text == "(add_photo)"));
        }
    }
}
