/*
 * Exercises the Use of the beans pages, where answers are given per variety rather than per plot,
 * and checks what each page stores in the sowing data. Each test seeds the layout, plant deaths or
 * rankings through Sowing before Open, which is a shortcut into MyExperiment for this section. It
 * then answers the cells one Enter call at a time, in page order. A refused send leaves the stored
 * data unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using GalbeNor.Model;
using Host;
using Xunit;

namespace GalbeNor.Tests
{
    /// <summary>Use of the beans: how each variety was used fresh and as seeds, and the ranking of traits and varieties.</summary>
    public class UseBeansTests : PhoneTest
    {
        /// <summary>A participant with a confirmed six-plot layout, at the basic level.</summary>
        public UseBeansTests()
        {
            CreateAccount(Ada);
            ConfirmedSixPlotLayout();
            // No rankings are stored yet, so they read back as [] until the trait ranks are
            // accepted.
            Sowing("skill", new { skillLevel = 1 });
        }

        /// <summary>From the start: an item of Use of the beans, its tutorial, then proceed.</summary>
        Phone Open(string item, string proceed) => MyExperiment("Use of the beans", item, proceed);

        [Fact]
        public void RecordHowBeansWereUsedFresh()
        {
            var phone = Open("Use as fresh pods", "Rate fresh pods");

            Assert.Equal("UseFreshPage", phone.PageName);
            for (int variety = 0; variety < 6; variety++)
            {
                // The first answer of each variety lands in the green-pod column and the second in
                // the yellow one; 1 (best) is stored as 1 and Not tried as not_tried.
                Enter(phone, variety == 0 ? "1 (best)" : "3");
                Enter(phone, variety == 0 ? "Not tried" : "4");
            }
            // After the first six items, row S-001 holds its two answers, followed by row S-002.
            Assert.Equal(new[] { "S-001", "1 (best)", "Not tried", "S-002", "3", "4" }, phone.Items.Skip(6).Take(6).Select(item => item.Text));
            phone.Tap("Send");

            Expect(phone, "Your data has been sent. Thank you!");
            Assert.Equal("MyCSEPage", phone.PageName);
            var data = Sowing("data");
            Assert.Contains("\"UsedAsFreshPodsGreen\":{\"1\":\"1\",\"2\":\"3\",\"3\":\"3\",\"4\":\"3\",\"5\":\"3\",\"6\":\"3\"}", data);
            Assert.Contains("\"UsedAsFreshPodsYellow\":{\"1\":\"not_tried\",\"2\":\"4\"", data);
        }

        [Fact]
        public void RecordHowBeansWereUsedAsSeeds()
        {
            // Two plots of each variety: a row per variety, keyed by its first plot.
            Sowing("layout/assignments", new SowingLayout { Assignments = new[] { "S-001", "S-002", "S-001", "S-003", "S-002", "S-003" }.ToList() });
            var phone = Open("Use as seeds", "Rate seeds");

            Assert.Equal("UseSeedsPage", phone.PageName);
            // There are three rows for six plots, since each variety fills two plots.
            Assert.Equal(new[] { "S-001", "S-002", "S-003" }, phone.Items.Where(item => item.Text.StartsWith("S-")).Select(item => item.Text));
            Enter(phone, "2");
            Enter(phone, "5 (worst)");
            Enter(phone, "Not tried");
            Enter(phone, "2");
            // These five answers cover S-001 and S-002 fully but leave the dry rating of S-003
            // empty.
            Enter(phone, "1 (best)");
            phone.Tap("Send");
            // Both values of every variety are required.
            Expect(phone, "Please fill in all the required fields.");
            Assert.Contains("\"UsedAsSeedsImmature\":{}", Sowing("data"));
            // This fills the missing dry rating of S-003.
            Enter(phone, "3");
            phone.Tap("Send");

            Expect(phone, "Your data has been sent. Thank you!");
            Assert.Equal("MyCSEPage", phone.PageName);
            // The first plot of S-003 is plot 4, so its ratings sit under key 4, next to keys 1
            // and 2 for S-001 and S-002.
            Assert.Contains("\"UsedAsSeedsImmature\":{\"1\":\"2\",\"2\":\"not_tried\",\"4\":\"1\"},\"UsedAsSeedsDry\":{\"1\":\"5\",\"2\":\"2\",\"4\":\"3\"}", Sowing("data"));
        }

        [Fact]
        public void AVarietyIsRatedWhileAnyOfItsPlotsIsAlive()
        {
            // Plot 1 of S-001 died and its plot 3 grew; both plots of S-003 died.
            Sowing("layout/assignments", new SowingLayout { Assignments = new[] { "S-001", "S-002", "S-001", "S-003", "S-002", "S-003" }.ToList() });
            Sowing("data", new SowingData { PlantDeathDead = new Dictionary<int, bool?> { [1] = true, [4] = true, [6] = true } });
            // Stored rankings let the Send on the traits page pass without ranking the traits
            // again.
            Sowing("rankings", new[] { 6, 5, 4, 3, 2, 1 });
            var phone = Open("Use as fresh pods", "Rate fresh pods");
            // Counts the empty cells still to fill on the current page.
            int Cells() => phone.Items.Count(item => item.Kind == "tap" && item.Text == "Tap to enter");
            // Back to the menu of the use of the beans, then its next item.
            void Next(params string[] taps)
            {
                phone.Back();
                phone.Back();
                foreach (string tap in taps)
                    phone.Tap(tap);
            }

            // S-001 lives on through plot 3 and S-002 lost no plot, while S-003 lost both; two
            // varieties with two ratings each give 4 cells.
            Assert.Equal(4, Cells());
            Next("Use as seeds", "Rate seeds");
            Assert.Equal(4, Cells());
            Next("My preferences", "Give my preferences", "Send");
            Assert.Equal("MyPreferencesVarietiesPage", phone.PageName);
            // There is one rank cell for each of the two living varieties.
            Assert.Equal(2, Cells());
        }

        [Fact]
        public void RankTheSixTraitsThenTheVarieties()
        {
            var phone = Open("My preferences", "Give my preferences");

            Assert.Equal("MyPreferencesTraitsPage", phone.PageName);
            // The fifth and sixth traits both get 6 and no trait gets 5, so the ranks are refused
            // and none are stored.
            foreach (string rank in new[] { "2", "1", "3", "4", "6", "6" })
                Enter(phone, rank);
            phone.Tap("Send");
            Expect(phone, "Give every trait a rank, and use each rank only once.");
            Assert.Equal("[]", Sowing("rankings"));
            // Taps the item just after the Earliness label, which is its rank cell, and changes
            // that fifth trait's duplicate 6 to 5, giving [2,1,3,4,5,6].
            phone.Do($"tap {phone.Find("Earliness", "label").Number + 1}");
            phone.Answer("5");
            phone.Tap("Send");

            Assert.Equal("MyPreferencesVarietiesPage", phone.PageName);
            Assert.Equal("[2,1,3,4,5,6]", Sowing("rankings"));
            foreach (string rank in new[] { "1 (best)", "2", "5 (worst)", "3", "4", "Not ranked" })
                Enter(phone, rank);
            // S-006 is left Not ranked, which is stored as na, while 5 (worst) is stored as 5.
            Assert.Equal("Not ranked", phone.Items[phone.Find("S-006", "label").Number].Text);
            phone.Tap("Send");

            Expect(phone, "Your data has been sent. Thank you!");
            Assert.Equal("MyCSEPage", phone.PageName);
            Assert.Contains("\"Rankings\":{\"1\":\"1\",\"2\":\"2\",\"3\":\"5\",\"4\":\"3\",\"5\":\"4\",\"6\":\"na\"}", Sowing("data"));
        }

        [Fact]
        public void RankTraits_RefusesAMissingRankAndShowsTheStoredRanks()
        {
            var phone = Open("My preferences", "Give my preferences");

            // A single rank leaves five traits without one, so Send is refused.
            Enter(phone, "1");
            phone.Tap("Send");
            Expect(phone, "Give every trait a rank, and use each rank only once.");
            Assert.Equal("MyPreferencesTraitsPage", phone.PageName);
            Assert.Equal("[]", Sowing("rankings"));

            Sowing("rankings", new[] { 6, 5, 4, 3, 2, 1 });
            phone.Back();
            phone.Tap("Give my preferences");
            // When the page is reopened after the rankings were stored, the first three traits
            // show 6, 5 and 4 in stored order.
            Assert.Equal(new[] { "Taste", "6", "Yield", "5", "Cooking time", "4" }, phone.Items.Skip(5).Take(6).Select(item => item.Text));
        }
    }
}
