/*
 * Reads a settings file through XmlSerializer, or starts from a fresh ScSettings when the file is
 * absent, then prints a summary of the values. It writes the same object back over that path. It
 * then deserializes an update feed from the second argument and prints its first item and
 * enclosure. One serializer instance serves both the load and the save, so the file is written
 * with the element layout it was read with.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Scorecard.Serializable;

namespace Scorecard.Serializable.Example
{
    /// <summary>
    /// Does the caller's part: loads the settings file with XmlSerializer, prints it, saves it back,
    /// then reads an update feed.
    /// </summary>
    public static class Program
    {
        #region Methods

        public static int Main(string[] args)
        {
            // Both paths are required. Any other count prints usage and returns exit code 1 before
            // any file is opened.
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: dotnet run --project example -- SETTINGS.xml FEED.xml");
                return 1;
            }

            // Reused for the save below, so reading and writing share one mapping of ScSettings to
            // XML.
            XmlSerializer settingsSerializer = new XmlSerializer(typeof(ScSettings));
            ScSettings settings;
            // A file that does not exist yet starts from the defaults, as on a first start.
            if (File.Exists(args[0]))
            {
                // The reader is disposed before the save, which matters because the same path is
                // opened for writing further down.
                using (StreamReader reader = new StreamReader(args[0]))
                    settings = (ScSettings)settingsSerializer.Deserialize(reader);
            }
            else
                settings = new ScSettings();

            Console.WriteLine("Display units: " + settings.DisplayUnits);
            Console.WriteLine("Nine-hole stat threshold: " + settings.SCGNineHoleStatThreshold);
            Console.WriteLine("Check for updates: " + settings.CheckForUpdates);
            // HasValue is false both when the element is missing and when its Value is empty, so
            // either case prints the fallback text.
            Console.WriteLine("Selected course: " + (settings.SelectedCourse.HasValue ? settings.SelectedCourse.ToString() : "none chosen"));

            ScSettings.SCMainFormSettings mainForm = settings.MainFormSettings;
            // A fresh ScSettings has empty Position and Size, so these lines print "not saved"
            // until a window place has been stored.
            Console.WriteLine("Main window position: " + (mainForm.Position.IsEmpty ? "not saved" : mainForm.Position.AsPoint.ToString()));
            Console.WriteLine("Main window size: " + (mainForm.Size.IsEmpty ? "not saved" : mainForm.Size.AsSize.ToString()));

            ScSettings.SCListingSettings listing = settings.ListingSettings;
            Console.WriteLine("Listing columns shown:" +
                (listing.DateColumnVisible.Visible ? " Date" : "") +
                (listing.TeeColumnVisible.Visible ? " Tee" : "") +
                (listing.ScoreColumnVisible.Visible ? " Score" : "") +
                (listing.PuttsColumnVisible.Visible ? " Putts" : "") +
                (listing.FirstPuttColumnVisible.Visible ? " FirstPutt" : "") +
                (listing.FairwaysColumnVisible.Visible ? " Fairways" : "") +
                (listing.GIRColumnVisible.Visible ? " GIR" : "") +
                (listing.UDColumnVisible.Visible ? " UD" : "") +
                (listing.PenaltiesColumnVisible.Visible ? " Penalties" : ""));

            // Columns is copied into an array so string.Join can take it. For example, CoursePk 3
            // with columns Score and Putts prints "Course 3 columns: Score, Putts".
            foreach (ScSettings.ColumnDetails details in mainForm.ColumnDetails)
            {
                string[] columns = new string[details.Columns.Count];
                details.Columns.CopyTo(columns, 0);
                Console.WriteLine("Course " + details.CoursePk + " columns: " + string.Join(", ", columns));
            }

            // StreamWriter creates or truncates the file, so a first run writes the defaults here.
            // Changes made while reading are also stored, such as a nine-hole threshold of 7 read
            // back as 14.
            using (StreamWriter writer = new StreamWriter(args[0]))
                settingsSerializer.Serialize(writer, settings);
            Console.WriteLine("Saved " + args[0]);

            SparkleXml feed;
            // The feed is read only after the settings are saved, so a bad feed throws without
            // undoing that write.
            using (StreamReader reader = new StreamReader(args[1]))
                feed = (SparkleXml)new XmlSerializer(typeof(SparkleXml)).Deserialize(reader);

            // Item holds only the first item element of the channel, so "Newest" is whichever item
            // the feed lists first.
            Item item = feed.Channel.Item;
            Console.WriteLine("Feed: " + feed.Channel.Title);
            Console.WriteLine("Newest: " + item.Title + ", published " + item.Pubdate.ToString("s"));
            Console.WriteLine("Version: " + item.Enclosure.SparkleVersion + " (" + item.Enclosure.SparkleShortVersionString + ")");
            Console.WriteLine("Download: " + item.Enclosure.Url + " [" + item.Enclosure.EnclosingType + "]");
            // Exit code 0 is reached only after both files were read and the settings written; an
            // exception from any of those ends the program first.
            return 0;
        }

        #endregion
    }
}
