/*
 * Holds the application's persisted settings as one object graph that XmlSerializer reads and
 * writes under a ScorecardSettings root. Each field is created with its default in its
 * initializer, so a loaded file that lacks an element keeps that default rather than a null.
 * Simple values sit in small wrapper classes whose data is one Value or Visible attribute, while
 * per-window state nests Position and Size objects and column lists. The nested classes are
 * public, as XmlSerializer requires of the types it handles. Callers read and change the tree
 * through the properties, and one getter rewrites a legacy value as it is read.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Scorecard.Serializable
{
    /// <summary>
    /// The serializer builds an instance with the implicit parameterless constructor, so the field
    /// initializers below run first and act as defaults for any element missing from the file.
    /// </summary>
    [XmlRoot(ElementName = "ScorecardSettings", IsNullable = false)]
    public class ScSettings
    {
        #region Member Variables

        /// <summary>
        /// Left with a null Value, so the serializer writes no Value attribute for it until
        /// something assigns one; HasValue reports this unset state.
        /// </summary>
        private StringAttributeSetting _applicationVersion = new StringAttributeSetting();
        /// <summary>
        /// Boolean defaults come through the constructor: false for export, true for update checks,
        /// course info and the sync server. They hold only when the element is absent; a present
        /// element without a Value attribute loads as false, because the serializer fills a fresh
        /// wrapper made by the parameterless constructor.
        /// </summary>
        private BooleanValueAttributeSetting _automaticExport = new BooleanValueAttributeSetting(false);
        private BooleanValueAttributeSetting _checkForUpdates = new BooleanValueAttributeSetting(true);
        private BooleanValueAttributeSetting _courseInfoShown = new BooleanValueAttributeSetting(true);
        /// <summary>
        /// Defaults to "Yards"; nothing here limits the string to a fixed set of unit names.
        /// </summary>
        private StringAttributeSetting _displayUnits = new StringAttributeSetting("Yards");
        private StringAttributeSetting _ignoreVersion = new StringAttributeSetting();
        private BooleanValueAttributeSetting _enableSyncServer = new BooleanValueAttributeSetting(true);
        /// <summary>
        /// Starts at 14; the property getter below decides what happens to a stored 7.
        /// </summary>
        private IntegerAttributeSetting _sCGNineHoleStatThreshold = new IntegerAttributeSetting(14);
        /// <summary>
        /// Nested groups are created eagerly, so on a fresh instance a caller can reach, for
        /// example, MainFormSettings.Size.Width without null checks.
        /// </summary>
        private SCListingSettings _listingSettings = new SCListingSettings();
        private SCRoundInfo _roundInfo = new SCRoundInfo();
        private SCMainFormSettings _mainFormSettings = new SCMainFormSettings();
        private SCScorecardFormSettings _scorecardFormSettings = new SCScorecardFormSettings();
        private StringAttributeSetting _selectedCourse = new StringAttributeSetting();
        private SCStatsFormSettings _statsFormSettings = new SCStatsFormSettings();
        private SCWebExportLocation _webExportLocation = new SCWebExportLocation();
        private SCGraphSettings _graphSettings = new SCGraphSettings();

        #endregion

        #region Properties

        /// <summary>
        /// Each property hands out the wrapper object itself, so a change made through
        /// EnableSyncServer.Value is seen by every holder of this ScSettings instance.
        /// </summary>
        [XmlElement("EnableSyncServer")]
        public BooleanValueAttributeSetting EnableSyncServer
        {
            get { return _enableSyncServer; }
            set { _enableSyncServer = value; }
        }

        [XmlElement("CheckForUpdates")]
        public BooleanValueAttributeSetting CheckForUpdates
        {
            get { return _checkForUpdates; }
            set { _checkForUpdates = value; }
        }

        [XmlElement("IgnoreVersion")]
        public StringAttributeSetting IgnoreVersion
        {
            get { return _ignoreVersion; }
            set { _ignoreVersion = value; }
        }

        [XmlElement("ApplicationVersion")]
        public StringAttributeSetting ApplicationVersion
        {
            get { return _applicationVersion; }
            set { _applicationVersion = value; }
        }

        [XmlElement("SCGNineHoleStatThreshold")]
        public IntegerAttributeSetting SCGNineHoleStatThreshold
        {
            // The serializer also reads through this getter when saving, so a stored 7 is written
            // back as 14 and a 7 cannot reach the file through this property. Worked case: a file
            // with Value="7" loads as 7, the first read changes the shared object to 14 and
            // returns it, while 13 or 15 pass through unchanged. The field must be non-null here,
            // since its Value is read before returning.
            get
            {
                // Updating old 7-hole to 14-hole settings on use
                if (_sCGNineHoleStatThreshold.Value == 7)
                    _sCGNineHoleStatThreshold.Value = 14;

                return _sCGNineHoleStatThreshold;
            }
            // Stores the object as given with no rewrite, so a 7 assigned here turns into 14 on
            // the next read.
            set { _sCGNineHoleStatThreshold = value; }
        }

        [XmlElement("DisplayUnits")]
        public StringAttributeSetting DisplayUnits
        {
            get { return _displayUnits; }
            set { _displayUnits = value; }
        }
 
        [XmlElement("WebExportLocation")]
        public SCWebExportLocation WebExportLocation
        {
            get { return _webExportLocation; }
            set { _webExportLocation = value; }
        }

        [XmlElement("AutomaticExport")]
        public BooleanValueAttributeSetting AutomaticExport
        {
            get { return _automaticExport; }
            set { _automaticExport = value; }
        }

        [XmlElement("CourseInfoShown")]
        public BooleanValueAttributeSetting CourseInfoShown
        {
            get { return _courseInfoShown; }
            set { _courseInfoShown = value; }
        }

        /// <summary>
        /// Stored under the element name RoundInfoWindow, which differs from the property name; an
        /// existing file is matched by the element name.
        /// </summary>
        [XmlElement("RoundInfoWindow")]
        public SCRoundInfo RoundInfo
        {
            get { return _roundInfo; }
            set { _roundInfo = value; }
        }

        [XmlElement("SelectedCourse")]
        public StringAttributeSetting SelectedCourse
        {
            get { return _selectedCourse; }
            set { _selectedCourse = value; }
        }

        [XmlElement("ListingSettings")]
        public SCListingSettings ListingSettings
        {
            get { return _listingSettings; }
            set { _listingSettings = value; }
        }

        [XmlElement("MainFormSettings")]
        public SCMainFormSettings MainFormSettings
        {
            get { return _mainFormSettings; }
            set { _mainFormSettings = value; }
        }

        [XmlElement("StatsFormSettings")]
        public SCStatsFormSettings StatsFormSettings
        {
            get { return _statsFormSettings; }
            set { _statsFormSettings = value; }
        }

        [XmlElement("ScorecardFormSettings")]
        public SCScorecardFormSettings ScorecardFormSettings
        {
            get { return _scorecardFormSettings; }
            set { _scorecardFormSettings = value; }
        }

        [XmlElement("GraphSettings")]
        public SCGraphSettings GraphSettings
        {
            get { return _graphSettings; }
            set { _graphSettings = value; }
        }

        #endregion

        #region Helper Classes

        /// <summary>
        /// Window location kept as two integer attributes, so it serializes as X and Y on one
        /// element instead of as a System.Drawing.Point.
        /// </summary>
        public class Position
        {
            #region Member Variables
            private int _x;
            private int _y;
            #endregion

            #region Properties

            [XmlAttribute("X")]
            public int X
            {
                get { return _x; }
                set { _x = value; }
            }

            [XmlAttribute("Y")]
            public int Y
            {
                get { return _y; }
                set { _y = value; }
            }

            /// <summary>
            /// XmlIgnore keeps this derived flag out of the file. A new Position is (0, 0) and
            /// reports empty, and a window saved exactly at the origin reads as empty just like an
            /// unset one.
            /// </summary>
            [XmlIgnore]
            public bool IsEmpty
            {
                get { return (_x == 0 && _y == 0); }
            }

            /// <summary>
            /// Point is a value type, so editing the returned Point does not change this object;
            /// assigning AsPoint copies X and Y in.
            /// </summary>
            [XmlIgnore]
            public Point AsPoint
            {
                get { return new Point(_x, _y); }
                set
                {
                    _x = value.X;
                    _y = value.Y;
                }
            }
            #endregion
        }

        /// <summary>
        /// Inside ScSettings this class hides System.Drawing.Size, so the name Size here and in the
        /// form-settings classes means this class, and the drawing type has to be written fully
        /// qualified.
        /// </summary>
        public class Size
        {
            #region Member Variables
            private int _height;
            private int _width;
            #endregion

            #region Properties

            [XmlAttribute("Width")]
            public int Width
            {
                get { return _width; }
                set { _width = value; }
            }

            [XmlAttribute("Height")]
            public int Height
            {
                get { return _height; }
                set { _height = value; }
            }

            /// <summary>
            /// Empty only when both sides are zero; Width 800 with Height 0 is not empty.
            /// </summary>
            [XmlIgnore]
            public bool IsEmpty
            {
                get { return (_width == 0 && _height == 0); }
            }

            /// <summary>
            /// Converts to and from System.Drawing.Size by copying width and height; XmlIgnore
            /// keeps it out of the file, so only the two attributes are stored.
            /// </summary>
            [XmlIgnore]
            public System.Drawing.Size AsSize
            {
                get { return new System.Drawing.Size(_width, _height); }
                set
                {
                    _width = value.Width;
                    _height = value.Height;
                }
            }

            #endregion
        }

        // for boolean settings
        public class BooleanValueAttributeSetting
        {
            #region Member Variables
            private bool _value;
            #endregion

            #region Constructors
            /// <summary>
            /// The parameterless form is the one the serializer calls and leaves Value false; the
            /// other lets a field initializer supply a default.
            /// </summary>
            public BooleanValueAttributeSetting() {}
            public BooleanValueAttributeSetting(bool value)
            {
                _value = value;
            }
            #endregion

            #region Properties
            [XmlAttribute("Value")]
            public bool Value
            {
                get { return _value; }
                set { _value = value; }
            }
            #endregion

            #region Methods
            /// <summary>
            /// Gives the bool's text, "True" or "False".
            /// </summary>
            public override string ToString()
            {
                return _value.ToString();
            }
            #endregion
        }

        // for integer settings
        public class IntegerAttributeSetting
        {
            #region Member Variables
            private int _value;
            #endregion

            #region Constructors
            /// <summary>
            /// The parameterless form leaves Value at 0, which is what a present element without a
            /// Value attribute loads as.
            /// </summary>
            public IntegerAttributeSetting() { }
            public IntegerAttributeSetting(int value)
            {
                _value = value;
            }
            #endregion

            #region Properties
            [XmlAttribute("Value")]
            public int Value
            {
                get { return _value; }
                set { _value = value; }
            }
            #endregion

            #region Methods
            public override string ToString()
            {
                return _value.ToString();
            }
            #endregion
        }

        // for string setttings
        public class StringAttributeSetting
        {
            #region Member Variables
            private string _value;
            #endregion

            #region Constructors
            /// <summary>
            /// The parameterless form leaves Value null.
            /// </summary>
            public StringAttributeSetting() { }
            public StringAttributeSetting(string value)
            {
                _value = value;
            }
            #endregion

            #region Properties
            [XmlAttribute("Value")]
            public string Value
            {
                get { return _value; }
                set { _value = value; }
            }

            /// <summary>
            /// False for both null and the empty string, so an unset setting and one saved as
            /// Value="" are treated alike. It has no setter, so the serializer does not write it.
            /// </summary>
            public bool HasValue
            {
                get { return !string.IsNullOrEmpty(_value); }
            }
            #endregion

            #region Methods
            /// <summary>
            /// Returns the raw value, which may be null when nothing was set.
            /// </summary>
            public override string ToString()
            {
                return _value;
            }
            #endregion
        }

        /// <summary>
        /// Same pattern as the value wrappers, but the flag is kept in a Visible attribute.
        /// </summary>
        public class BooleanVisibleAttributeSetting
        {
            #region Member Variables
            private bool _visible;
            #endregion

            #region Constructors
            public BooleanVisibleAttributeSetting() { }
            public BooleanVisibleAttributeSetting(bool visible)
            {
                this._visible = visible;
            }
            #endregion

            #region Properties
            [XmlAttribute("Visible")]
            public bool Visible
            {
                get { return this._visible; }
                set { this._visible = value; }
            }
            #endregion

            #region Methods
            public override string ToString()
            {
                return _visible.ToString();
            }
            #endregion
        }

        /// <summary>
        /// Forms hold a list of these, so several column name lists, each tagged with a CoursePk,
        /// can be stored side by side.
        /// </summary>
        public class ColumnDetails
        {
            #region Member Variables
            /// <summary>
            /// With XmlElement on the StringCollection, each entry is written as its own Columns
            /// element directly under ColumnDetails, in list order.
            /// </summary>
            private StringCollection _columns = new StringCollection();
            #endregion

            #region Properties
            /// <summary>
            /// Written as an int element and loads as 0 when absent.
            /// </summary>
            [XmlElement("CoursePk")]
            public int CoursePk { get; set; }

            [XmlElement("Columns")]
            public StringCollection Columns
            {
                get { return _columns; }
                set { _columns = value; }
            }
            #endregion
        };

        /// <summary>
        /// Each column flag is its own element carrying a Visible attribute, for example
        /// &lt;DateColumn Visible="true" /&gt;.
        /// </summary>
        public class SCListingSettings
        {
            #region Member Variables
            private BooleanVisibleAttributeSetting _dateColumnVisible = new BooleanVisibleAttributeSetting(true);
            private BooleanVisibleAttributeSetting _fairwaysColumnVisible = new BooleanVisibleAttributeSetting(true);
            /// <summary>
            /// The first-putt and UD columns start hidden; the others start visible.
            /// </summary>
            private BooleanVisibleAttributeSetting _firstPuttColumnVisible = new BooleanVisibleAttributeSetting(false);
            private BooleanVisibleAttributeSetting _gIRColumnVisible = new BooleanVisibleAttributeSetting(true);
            private BooleanVisibleAttributeSetting _penaltiesColumnVisible = new BooleanVisibleAttributeSetting(true);
            private BooleanVisibleAttributeSetting _puttsColumnVisible = new BooleanVisibleAttributeSetting(true);
            private BooleanVisibleAttributeSetting _scoreColumnVisible = new BooleanVisibleAttributeSetting(true);
            private BooleanVisibleAttributeSetting _teeColumnVisible = new BooleanVisibleAttributeSetting(true);
            private BooleanVisibleAttributeSetting _uDColumnVisible = new BooleanVisibleAttributeSetting(false);
            #endregion

            #region Properties
            [XmlElement("DateColumn")]
            public BooleanVisibleAttributeSetting DateColumnVisible
            {
                get { return _dateColumnVisible; }
                set { _dateColumnVisible = value; }
            }

            [XmlElement("FairwaysColumn")]
            public BooleanVisibleAttributeSetting FairwaysColumnVisible
            {
                get { return _fairwaysColumnVisible; }
                set { _fairwaysColumnVisible = value; }
            }

            [XmlElement("FirstPuttColumn")]
            public BooleanVisibleAttributeSetting FirstPuttColumnVisible
            {
                get { return _firstPuttColumnVisible; }
                set { _firstPuttColumnVisible = value; }
            }

            [XmlElement("GIRColumn")]
            public BooleanVisibleAttributeSetting GIRColumnVisible
            {
                get { return _gIRColumnVisible; }
                set { _gIRColumnVisible = value; }
            }

            [XmlElement("PenaltiesColumn")]
            public BooleanVisibleAttributeSetting PenaltiesColumnVisible
            {
                get { return _penaltiesColumnVisible; }
                set { _penaltiesColumnVisible = value; }
            }

            [XmlElement("PuttsColumn")]
            public BooleanVisibleAttributeSetting PuttsColumnVisible
            {
                get { return _puttsColumnVisible; }
                set { _puttsColumnVisible = value; }
            }

            [XmlElement("ScoreColumn")]
            public BooleanVisibleAttributeSetting ScoreColumnVisible
            {
                get { return _scoreColumnVisible; }
                set { _scoreColumnVisible = value; }
            }

            [XmlElement("TeeColumn")]
            public BooleanVisibleAttributeSetting TeeColumnVisible
            {
                get { return _teeColumnVisible; }
                set { _teeColumnVisible = value; }
            }

            [XmlElement("UDColumn")]
            public BooleanVisibleAttributeSetting UDColumnVisible
            {
                get { return _uDColumnVisible; }
                set { _uDColumnVisible = value; }
            }
            #endregion
        }

        public class SCWebExportLocation
        {
            #region Member Variables
            /// <summary>
            /// Whether the element or only its Path attribute is missing, Path stays empty rather
            /// than null, because this initializer runs in every new instance, including the one
            /// the serializer creates.
            /// </summary>
            private string _path = string.Empty;
            #endregion

            #region Properties
            [XmlAttribute("Path")]
            public string Path
            {
                get { return _path; }
                set { _path = value; }
            }
            #endregion

            #region Methods
            public override string ToString()
            {
                return _path;
            }
            #endregion
        };

        public class SCMainFormSettings
        {
            #region Member Variables
            private Position _formPosition = new Position();
            private Size _formSize = new Size();
            /// <summary>
            /// Splitter distance defaults to 200.
            /// </summary>
            private IntegerAttributeSetting _mainFormSplitterDistance = new IntegerAttributeSetting(200);
            /// <summary>
            /// With XmlElement on the collection, each sort entry is written as its own SortColumn
            /// element in list order, with no wrapper element.
            /// </summary>
            private StringCollection _sortColumn = new StringCollection();
            /// <summary>
            /// Each ColumnDetails item becomes a sibling ColumnDetails element under
            /// MainFormSettings; the list starts empty, so a file without such elements yields an
            /// empty list, not null.
            /// </summary>
            private List<ColumnDetails> _columnDetails = new List<ColumnDetails>();
            #endregion

            #region Properties
            [XmlElement("SplitterDistance")]
            public IntegerAttributeSetting SplitterDistance
            {
                get { return _mainFormSplitterDistance; }
                set { _mainFormSplitterDistance = value; }
            }

            [XmlElement("ColumnDetails")]
            public List<ColumnDetails> ColumnDetails
            {
                get { return _columnDetails; }
                set { _columnDetails = value; }
            }

            [XmlElement("SortColumn")]
            public StringCollection SortColumn
            {
                get { return _sortColumn; }
                set { _sortColumn = value; }
            }

            [XmlElement("Size")]
            public Size Size
            {
                get { return _formSize; }
                set { _formSize = value; }
            }

            /// <summary>
            /// Written as element text and false unless set.
            /// </summary>
            [XmlElement("IsMaximized")]
            public bool IsMaximized { get; set; }

            [XmlElement("Position")]
            public Position Position
            {
                get { return _formPosition; }
                set { _formPosition = value; }
            }
            #endregion
        };

        public class SCRoundInfo
        {
            /// <summary>
            /// This class uses auto-properties, so the constructor creates Position to keep it
            /// non-null on a fresh instance.
            /// </summary>
            public SCRoundInfo()
            {
                Position = new Position();
            }

            /// <summary>
            /// Visible is an attribute on the RoundInfoWindow element, while Position is a child
            /// element; Visible starts false.
            /// </summary>
            [XmlAttribute("Visible")]
            public bool Visible { get; set; }

            [XmlElement("Position")]
            public Position Position { get; set; }
        }

        /// <summary>
        /// Size and Position start at zero, so IsEmpty on either reports true until a value is
        /// stored.
        /// </summary>
        public class SCScorecardFormSettings
        {
            #region Member Variables
            private Position _formPosition = new Position();
            private Size _formSize = new Size();
            #endregion

            #region Properties
            [XmlElement("Size")]
            public Size Size
            {
                get { return _formSize; }
                set { _formSize = value; }
            }

            [XmlElement("Position")]
            public Position Position
            {
                get { return _formPosition; }
                set { _formPosition = value; }
            }
            #endregion
        };

        /// <summary>
        /// Keeps its own column lists, separate from the main form's, along with window placement
        /// and a display type string.
        /// </summary>
        public class SCStatsFormSettings
        {
            #region Member Variables
            private List<ColumnDetails> _columnDetails = new List<ColumnDetails>();
            private Position _formPosition = new Position();
            private Size _formSize = new Size();
            /// <summary>
            /// Defaults to "Percentages"; the string is not checked against any set of modes here.
            /// </summary>
            private StringAttributeSetting _displayType = new StringAttributeSetting("Percentages");
            #endregion

            #region Properties
            /// <summary>A column detailing list</summary>
            [XmlElement("ColumnDetails")]
            public List<ColumnDetails> ColumnDetails
            {
                get { return _columnDetails; }
                set { _columnDetails = value; }
            }

            [XmlElement("DisplayType")]
            public StringAttributeSetting DisplayType
            {
                get { return _displayType; }
                set { _displayType = value; }
            }

            [XmlElement("Size")]
            public Size Size
            {
                get { return _formSize; }
                set { _formSize = value; }
            }

            [XmlElement("IsMaximized")]
            public bool IsMaximized { get; set; }

            [XmlElement("Position")]
            public Position Position
            {
                get { return _formPosition; }
                set { _formPosition = value; }
            }
            #endregion
        };

        public class SCGraphSettings
        {
            #region Member Variables
            /// <summary>
            /// Three integer selections starting at 2, 0 and 0; each is written as its own element
            /// with a Value attribute.
            /// </summary>
            private IntegerAttributeSetting _selectedStat1 = new IntegerAttributeSetting(2);
            private IntegerAttributeSetting _selectedStat2 = new IntegerAttributeSetting(0);
            private IntegerAttributeSetting _selectedStat3 = new IntegerAttributeSetting(0);
            #endregion

            #region Properties
            [XmlElement("SelectedStat1")]
            public IntegerAttributeSetting SelectedStat1
            {
                get { return _selectedStat1; }
                set { _selectedStat1 = value; }
            }

            [XmlElement("SelectedStat2")]
            public IntegerAttributeSetting SelectedStat2
            {
                get { return _selectedStat2; }
                set { _selectedStat2 = value; }
            }

            [XmlElement("SelectedStat3")]
            public IntegerAttributeSetting SelectedStat3
            {
                get { return _selectedStat3; }
                set { _selectedStat3 = value; }
            }
            #endregion
        };
        #endregion
    }
}
