/*
 * Exercises ScSettings through the same XmlSerializer round trip the program uses, via the Read
 * and Write helpers. The tests pin the XML shape: a ScorecardSettings root, settings held in
 * attributes, and repeated ColumnDetails and Columns elements. They also pin the defaults kept for
 * missing elements. The read-time rules are fixed too: an element without Value reads as false, a
 * nine-hole threshold of 7 turns into 14, an empty string counts as no value, and a size with one
 * zero dimension still counts as stored.
 */
using System.Drawing;
using System.Linq;
using Xunit;

namespace Scorecard.Serializable.Tests
{
    public class ScSettingsTests
    {
        [Fact]
        public void LoadReadsPresentElementsAndKeepsDefaultsForMissingOnes()
        {
            // Element names differ from property names here: RoundInfoWindow fills RoundInfo and
            // TeeColumn fills TeeColumnVisible, so these assertions pin the XML names rather than
            // the C# ones.
            ScSettings settings = Xml.Read<ScSettings>(
                "<ScorecardSettings>" +
                "<DisplayUnits Value=\"Meters\" />" +
                "<RoundInfoWindow Visible=\"true\"><Position X=\"40\" Y=\"50\" /></RoundInfoWindow>" +
                "<ListingSettings><TeeColumn Visible=\"false\" /></ListingSettings>" +
                "<MainFormSettings>" +
                "<ColumnDetails><CoursePk>3</CoursePk><Columns>Score</Columns><Columns>Putts</Columns></ColumnDetails>" +
                "<ColumnDetails><CoursePk>8</CoursePk><Columns>Date</Columns></ColumnDetails>" +
                "</MainFormSettings>" +
                "</ScorecardSettings>");

            Assert.Equal("Meters", settings.DisplayUnits.Value);
            Assert.True(settings.RoundInfo.Visible);
            Assert.Equal(new Point(40, 50), settings.RoundInfo.Position.AsPoint);
            Assert.False(settings.ListingSettings.TeeColumnVisible.Visible);
            // Repeated ColumnDetails elements become list entries in document order. Each repeated
            // Columns child becomes one string of its entry.
            Assert.Equal(2, settings.MainFormSettings.ColumnDetails.Count);
            Assert.Equal(3, settings.MainFormSettings.ColumnDetails[0].CoursePk);
            Assert.Equal(new[] { "Score", "Putts" }, settings.MainFormSettings.ColumnDetails[0].Columns.Cast<string>());
            Assert.Equal(8, settings.MainFormSettings.ColumnDetails[1].CoursePk);
            Assert.Equal(new[] { "Date" }, settings.MainFormSettings.ColumnDetails[1].Columns.Cast<string>());

            // None of these elements appear in the input, so each value here is the constructor
            // default that deserialization left untouched.
            Assert.True(settings.CheckForUpdates.Value);
            Assert.Equal(200, settings.MainFormSettings.SplitterDistance.Value);
            Assert.False(settings.ListingSettings.FirstPuttColumnVisible.Visible);
            Assert.Equal("Percentages", settings.StatsFormSettings.DisplayType.Value);
            Assert.Equal(2, settings.GraphSettings.SelectedStat1.Value);
        }

        [Fact]
        public void SavedSettingsReadBackUnchanged()
        {
            // Each changed value sits on a nested object the constructor already created, so the
            // test writes through those objects instead of replacing them.
            ScSettings settings = new ScSettings();
            settings.CheckForUpdates.Value = false;
            settings.RoundInfo.Visible = true;
            settings.SelectedCourse.Value = "12";
            settings.SCGNineHoleStatThreshold.Value = 10;
            settings.ListingSettings.UDColumnVisible.Visible = true;
            settings.WebExportLocation.Path = "/tmp/export";
            settings.MainFormSettings.IsMaximized = true;
            settings.MainFormSettings.SortColumn.Add("Date");
            ScSettings.ColumnDetails details = new ScSettings.ColumnDetails { CoursePk = 5 };
            details.Columns.Add("Score");
            settings.StatsFormSettings.ColumnDetails.Add(details);

            string xml = Xml.Write(settings);
            // Booleans are written in lowercase into the Value attribute. RoundInfo is written
            // under the RoundInfoWindow element with a Visible attribute.
            Assert.Contains("<CheckForUpdates Value=\"false\" />", xml);
            Assert.Contains("<RoundInfoWindow Visible=\"true\">", xml);

            ScSettings read = Xml.Read<ScSettings>(xml);
            Assert.False(read.CheckForUpdates.Value);
            Assert.True(read.RoundInfo.Visible);
            Assert.Equal("12", read.SelectedCourse.Value);
            Assert.Equal(10, read.SCGNineHoleStatThreshold.Value);
            Assert.True(read.ListingSettings.UDColumnVisible.Visible);
            Assert.Equal("/tmp/export", read.WebExportLocation.Path);
            Assert.True(read.MainFormSettings.IsMaximized);
            Assert.Equal(new[] { "Date" }, read.MainFormSettings.SortColumn.Cast<string>());
            Assert.Equal(5, Assert.Single(read.StatsFormSettings.ColumnDetails).CoursePk);
            Assert.Equal(new[] { "Score" }, read.StatsFormSettings.ColumnDetails[0].Columns.Cast<string>());
            // Writing the read-back copy must give exactly the same XML, so no read step may alter
            // a value that was written out; a threshold of 10, for instance, stays 10.
            Assert.Equal(xml, Xml.Write(read));
        }

        [Fact]
        public void WindowPlaceAndSizeRoundTripThroughSystemDrawing()
        {
            ScSettings settings = new ScSettings();
            // A new settings object has no stored window place, which is what lets the program
            // print "not saved".
            Assert.True(settings.MainFormSettings.Position.IsEmpty);
            Assert.True(settings.MainFormSettings.Size.IsEmpty);

            // AsPoint and AsSize only convert to and from System.Drawing types. The stored form is
            // the X/Y and Width/Height attributes, and the helper properties never reach the XML.
            settings.MainFormSettings.Position.AsPoint = new Point(120, 80);
            settings.MainFormSettings.Size.AsSize = new System.Drawing.Size(800, 600);
            string xml = Xml.Write(settings);
            Assert.Contains("<Position X=\"120\" Y=\"80\" />", xml);
            Assert.Contains("<Size Width=\"800\" Height=\"600\" />", xml);
            Assert.DoesNotContain("AsPoint", xml);
            Assert.DoesNotContain("IsEmpty", xml);

            ScSettings.SCMainFormSettings read = Xml.Read<ScSettings>(xml).MainFormSettings;
            Assert.False(read.Position.IsEmpty);
            Assert.False(read.Size.IsEmpty);
            Assert.Equal(new Point(120, 80), read.Position.AsPoint);
            Assert.Equal(new System.Drawing.Size(800, 600), read.Size.AsSize);
        }

        [Fact]
        public void CheckForUpdatesWithoutValueReadsFalseAndMissingKeepsTrue()
        {
            // An element present without Value reads as false rather than keeping the default
            // true. An absent element leaves the default in place.
            Assert.False(Xml.Read<ScSettings>("<ScorecardSettings><CheckForUpdates /></ScorecardSettings>").CheckForUpdates.Value);
            Assert.True(Xml.Read<ScSettings>("<ScorecardSettings />").CheckForUpdates.Value);
        }

        [Fact]
        public void NineHoleThresholdOfSevenBecomesFourteenOnlyWhenRead()
        {
            // A stored 7 is raised to 14 during reading, and Write then stores 14, so the change
            // is permanent after one save.
            ScSettings settings = Xml.Read<ScSettings>(
                "<ScorecardSettings><SCGNineHoleStatThreshold Value=\"7\" /></ScorecardSettings>");
            Assert.Equal(14, settings.SCGNineHoleStatThreshold.Value);
            Assert.Contains("<SCGNineHoleStatThreshold Value=\"14\" />", Xml.Write(settings));

            // The property setter changes the object it receives. The instance stays the same, but
            // its Value goes from 7 to 14 on assignment, so a caller holding seven sees the
            // change.
            ScSettings.IntegerAttributeSetting seven = new ScSettings.IntegerAttributeSetting(7);
            settings.SCGNineHoleStatThreshold = seven;
            Assert.Equal(7, seven.Value);
            Assert.Same(seven, settings.SCGNineHoleStatThreshold);
            Assert.Equal(14, seven.Value);
        }

        [Fact]
        public void StringSettingHasValueOnlyWhenNonEmpty()
        {
            // A missing Value and an empty Value both count as no selection; only a non-empty
            // string such as "4" sets HasValue.
            Assert.False(Xml.Read<ScSettings>("<ScorecardSettings><SelectedCourse /></ScorecardSettings>").SelectedCourse.HasValue);
            Assert.False(Xml.Read<ScSettings>("<ScorecardSettings><SelectedCourse Value=\"\" /></ScorecardSettings>").SelectedCourse.HasValue);
            Assert.True(Xml.Read<ScSettings>("<ScorecardSettings><SelectedCourse Value=\"4\" /></ScorecardSettings>").SelectedCourse.HasValue);
        }

        [Fact]
        public void SizeWithOneZeroDimensionIsNotEmpty()
        {
            // A width of 0 with a height of 600 still counts as stored, so a single zero dimension
            // does not make the size empty.
            ScSettings settings = Xml.Read<ScSettings>(
                "<ScorecardSettings><MainFormSettings><Size Width=\"0\" Height=\"600\" /></MainFormSettings></ScorecardSettings>");
            Assert.False(settings.MainFormSettings.Size.IsEmpty);
        }
    }
}
