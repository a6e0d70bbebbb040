/*
 * Reads a tagged text plot format one line at a time: each CodeClass subclass owns a short prefix
 * code, and its Read checks the line starts with that code, strips it, splits the rest on commas
 * and stores the typed fields. Problems found while reading go into a per-instance error list
 * exposed through Errors rather than being thrown, though some parse failures still throw. CHead
 * describes one data column (title, unit class, file unit, a y = mx + b conversion and display
 * attributes), while CValuesClass and its point subclass read a fixed number of numeric columns
 * per row. CHead.AssignModelUnit can run only after Read has set UnitClass. ChartSeries then takes
 * a group of series, picks the default X and Y ones and copies their values, units and cleaned
 * titles into plot-ready arrays.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.StandardDomain.Units;

namespace Velroren.Production.Engineering.Model.StandardDomain.PipesimPlotFile
{
    /// <summary>
    /// Reads a BIPV line whose first field is an integer Number and whose remaining fields are
    /// doubles; for example "BIPV3,1.5,2" gives Number 3 and Values [1.5, 2].
    /// </summary>
    public class CBipVectorClass : CodeClass
    {
        #region Fields
        /// <summary>
        /// Stays null until Read gets past the prefix check, so Values returns null before a
        /// successful Read.
        /// </summary>
        private List<double> values;

        private int number;
        #endregion

        #region Properties
        public int Number
        {
            get { return number; }
            set { number = value; }
        }

        public override string Code
        {
            get { return "BIPV"; }
        }


        public IEnumerable<double> Values { get { return values; } }
        #endregion

        public override void Read(string line)
        {
            if (String.IsNullOrEmpty(line) || !IsValidLine(line))
            {
                _errors.Add("Invalid code line");
                return;
            }

            line = RemoveCode(line);

            string[] flds = line.Split(',');

            // A short line is only recorded as an error and parsing carries on, so a line holding
            // just a number yields an empty Values list.
            if (flds.Length < 2) _errors.Add("Unexpected length");

            // Parse failures here and in the loop below throw out of Read instead of being added
            // to Errors.
            this.Number = int.Parse(flds[0]);
            // Capacity matches the number of value fields, i.e. all fields after the leading
            // number.
            this.values = new List<double>(flds.Length - 1);

            for (int i = 1; i < flds.Length; i++)
            {
                this.values.Add(Double.Parse(flds[i]));
            }
        }
    }

    /// <summary>
    /// Keeps everything after the BRNM prefix as Text, commas included, without splitting.
    /// </summary>
    public class CBranchNameClass : CodeClass
    {
        #region Fields
        private string branchText;
        #endregion

        #region Properties
        public override string Code
        {
            get { return "BRNM"; }
        }

        public string Text
        {
            get { return branchText; }
            set { branchText = value; }
        }
        #endregion

        public override void Read(string line)
        {
            // CheckLine only records an invalid line and does not stop, so the prefix length is
            // cut off even when the prefix did not match.
            CheckLine(line);
            this.Text = RemoveCode(line);
        }
    }

    /// <summary>
    /// Combines a set of series into one X/Y pair ready for charting, with axis measurements, axis
    /// titles and a label.
    /// </summary>
    public class ChartSeries
    {
        #region Properties

        public double[] XValues { get; private set; }
        public double[] YValues { get; private set; }

        public string Label { get; private set; }

        /// <summary>
        /// The X-Axis Measurement
        /// </summary>
        public string XAxisMeasurement { get; set; }


        /// <summary>
        /// The Y-Axis Measurement
        /// </summary>
        public string YAxisMeasurement { get; set; }

        public string XAxisTitle { get; private set; }

        public string YAxisTitle { get; private set; }

        public object Tag { get; set; } = new object();

        #endregion

        /// <summary>
        /// Drops a parenthesised suffix and trims, so "Pressure (psia)" becomes "Pressure"; because
        /// the check is index &gt; 0, a title starting with "(" is kept whole.
        /// </summary>
        private string cleanupTitle(string title)
        {
            int index = title.IndexOf("(", StringComparison.Ordinal);
            if (index > 0)
                title = title.Substring(0, index);
            return title.Trim();
        }

        public ChartSeries(IEnumerable<SeriesClass> seriesList)
        {
            // Reuses the input when it is already a list, so the two searches below do not
            // enumerate a lazy sequence twice.
            var sl = seriesList as IList<SeriesClass> ?? seriesList.ToList();

            // First throws InvalidOperationException when no series is flagged, so the input must
            // contain both a default X and a default Y series.
            var seriesX = FindXSeries(sl);
            var seriesY = FindYSeries(sl);

            // Measurements come from the X and Y headers' numeric unit class ids, not from their
            // unit class text.
            XAxisMeasurement = PipesimMeasurements.PipesimToOceanMeasurement(seriesX.HeadProperties.UnitClassId);
            YAxisMeasurement = PipesimMeasurements.PipesimToOceanMeasurement(seriesY.HeadProperties.UnitClassId);

            XAxisTitle = cleanupTitle(seriesX.HeadProperties.Title);
            YAxisTitle = cleanupTitle(seriesY.HeadProperties.Title);

            XValues = seriesX.Values.ToArray();
            YValues = seriesY.Values.ToArray();

            // The label comes from the X series title only and becomes an empty string when that
            // title is null.
            Label = seriesX.Title?.Trim() ?? string.Empty;
        }

        /// <summary>
        /// When several series are flagged as default, the first one in input order wins.
        /// </summary>
        protected SeriesClass FindXSeries(IEnumerable<SeriesClass> seriesClasses)
        {
            return seriesClasses.First(s => s.IsDefaultX);
        }
        protected SeriesClass FindYSeries(IEnumerable<SeriesClass> seriesClasses)
        {
            return seriesClasses.First(s => s.IsDefaultY);
        }
    }

    /// <summary>
    /// Holds one column header; Read fills fields by position, and any trailing fields missing from
    /// the line keep their previous or default values.
    /// </summary>
    public class CHead : CodeClass
    {
        #region Fields

        private int ordinal;

        /// <summary>
        /// Title of the column
        /// </summary>
        private string title;

        /// <summary>
        /// Measurement Class of the column - can map to a PIPESIM Unit
        /// </summary>
        private string unitClass;

        /// <summary>
        /// PIPESIM model unit for a column
        /// </summary>
        private int unitClassId;

        /// <summary>
        /// Data source unit from file
        /// </summary>
        private string fileUnit;

        /// <summary>
        /// Multipier - converting from data source into PIPESIM unit: y = mx + b
        /// </summary>
        private double mult;

        /// <summary>
        /// Set to true for logarithmic plots.
        /// </summary>
        private bool isLogarithmic;

        /// <summary>
        /// Offset - converting from data source into PIPESIM unit: y = mx + b
        /// </summary>
        private double add;

        /// <summary>
        /// System International unit from file. Not used.
        /// </summary>
        private string siUnit;

        /// <summary>
        /// Set to true if undefined (-1E31) values are to be removed
        /// Only some datasets define this attribute.
        /// </summary>
        private bool removeUndefined;

        /// <summary>
        /// Attributes of the column - RemoveInvalid, IsLogarithmic
        /// </summary>
        private string attributes;
        #endregion

        #region Constructors
        public CHead()
        { }

        /// <summary>
        /// Copies all eleven values, including the already-derived IsLogarithmic and
        /// RemoveUndefined flags, so Attributes is not parsed again.
        /// </summary>
        public CHead(CHead src)
        {
            this.Ordinal = src.Ordinal;
            this.Title = src.Title;
            this.UnitClass = src.UnitClass;
            this.UnitClassId = src.UnitClassId;
            this.FileUnit = src.FileUnit;
            this.Mult = src.Mult;
            this.Add = src.Add;
            this.SIUnit = src.SIUnit;
            this.Attributes = src.Attributes;
            this.IsLogarithmic = src.IsLogarithmic;
            this.RemoveUndefined = src.RemoveUndefined;
        }
        #endregion

        #region Properties
        public int Ordinal
        {
            get { return ordinal; }
            set { ordinal = value; }
        }


        /// <summary>
        /// Title name
        /// </summary>
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        /// <summary>
        /// Unit Class name. Usually can map to an enum unit eg USUnit.
        /// </summary>
        public string UnitClass
        {
            get { return unitClass; }
            set { unitClass = value; }
        }

        /// <summary>
        /// Unit Class Id.
        /// </summary>
        public int UnitClassId
        {
            get { return unitClassId; }
            set { unitClassId = value; }
        }


        public string FileUnit
        {
            get { return fileUnit; }
            set { fileUnit = value; }
        }

        public double Mult
        {
            get { return mult; }
            set { mult = value; }
        }

        public double Add
        {
            get { return add; }
            set { add = value; }
        }

        public string SIUnit
        {
            get { return siUnit; }
            set { siUnit = value; }
        }

        public string Attributes
        {
            get { return attributes; }
            set { attributes = value; }
        }

        public bool IsLogarithmic
        {
            get { return isLogarithmic; }
            set { isLogarithmic = value; }
        }

        public bool RemoveUndefined
        {
            get { return removeUndefined; }
            set { removeUndefined = value; }
        }

        #endregion

        public override string Code
        {
            get { return "HEAD"; }
        }

        /// <summary>
        /// Uses substring matches: "IsLogarithmic" alone sets IsLogarithmic and RemoveUndefined
        /// both true, while "RemoveInvalid" alone sets both false. An empty Attributes value leaves
        /// both flags untouched.
        /// </summary>
        private void parseAttributes()
        {
            if (String.IsNullOrEmpty(Attributes)) return;

            IsLogarithmic = Attributes.Contains("IsLogarithmic");
            RemoveUndefined = !Attributes.Contains("RemoveInvalid");
        }

        /// <summary>
        /// Matches UnitClass against each Description case-insensitively and takes the first hit;
        /// on no match it records an error and leaves UnitClassId unchanged.
        /// </summary>
        public bool AssignModelUnit(IEnumerable<ModelUnitClass> modelUnits)
        {
            var unit = modelUnits.FirstOrDefault(a => a.Description.ToLower().Equals(UnitClass.ToLower()));
            if (unit != null)
            {
                UnitClassId = unit.Id;
                return true;
            }
            _errors.Add("Unit class not valid: " + UnitClass);
            return false;
        }

        public override void Read(string line)
        {
            if (String.IsNullOrEmpty(line) || !IsValidLine(line))
            {
                _errors.Add("Invalid code line");
                return;
            }

            line = RemoveCode(line);

            string[] flds = line.Split(',');

            // Any parse failure is printed to the console and ends parsing: fields before the bad
            // one keep their new values, later fields are not set, and nothing is added to Errors.
            try
            {
                int i = 0;
                // For "HEAD1,Pressure (psia),Pressure,psia,1,0" the fields give Ordinal 1, Title
                // "Pressure (psia)", UnitClass "Pressure", FileUnit "psia", Mult 1 and Add 0, and
                // SIUnit and Attributes stay unset.
                if (flds.Length > i)
                {
                    this.Ordinal = Int32.Parse(flds[i++]);
                }
                if (flds.Length > i)
                {
                    // Title is stored untrimmed, unlike UnitClass and SIUnit, so surrounding
                    // spaces remain until ChartSeries trims it.
                    this.Title = flds[i++];
                }
                if (flds.Length > i)
                {
                    this.UnitClass = flds[i++].TrimStart().TrimEnd();
                }
                if (flds.Length > i)
                {
                    this.FileUnit = flds[i++];
                }
                if (flds.Length > i)
                {
                    this.Mult = Double.Parse(flds[i++]);
                }
                if (flds.Length > i)
                {
                    this.Add = Double.Parse(flds[i++]);
                }
                if (flds.Length > i)
                {
                    this.SIUnit = flds[i++].Trim();
                }
                if (flds.Length > i)
                {
                    // Only the eighth field is taken as attributes; any fields after it are
                    // ignored.
                    this.Attributes = flds[i];
                    this.parseAttributes();
                }
            }
            catch(Exception e)
            {
                Console.WriteLine(e);
            }
        }
    }

    /// <summary>
    /// Base for all line readers: subclasses supply the prefix code and the parsing, and this class
    /// supplies prefix checks and the shared error list.
    /// </summary>
    public abstract class CodeClass
    {
        public abstract string Code { get; }

        public abstract void Read(string line);
        
        public bool IsValidLine(string line)
        {
            // Uses the default culture-sensitive StartsWith, and the code must sit at the very
            // start of the line.
            return line.StartsWith(Code);
        }

        public IEnumerable<string> Errors
        {
            get { return _errors; }
        }

        protected string RemoveCode(string line)
        {
            // Removes exactly Code.Length characters without checking that they are the code, so
            // callers must validate the prefix first.
            return line.Substring(Code.Length);
        }

        protected void CheckLine(string line)
        {
            if (String.IsNullOrEmpty(line) || !IsValidLine(line))
            {
                _errors.Add("Invalid code line");
            }
        }

        /// <summary>
        /// Errors build up across Read calls on the same instance, since nothing here clears the
        /// list.
        /// </summary>
        protected List<string> _errors;

        protected CodeClass()
        {
            this._errors = new List<string>();
        }
    }

    /// <summary>
    /// Handles lines tagged BUBB; Read reports a missing or wrong prefix through Errors.
    /// </summary>
    public class CBUBBClass : CodeClass
    {
        #region Properties
        public override string Code
        {
            get { return "BUBB"; }
        }
        #endregion

        public override void Read(string line)
        {
            CheckLine(line);
            line = RemoveCode(line);

            string[] flds = line.Split(',');
        }
    }

    /// <summary>
    /// Reads POIN rows and turns the undefined marker -1E31 into NaN.
    /// </summary>
    public class CPointClass : CValuesClass
    {
        #region Constructors
        public CPointClass(int nColumns) : base(nColumns)
        {
            ReplaceUndefinedWithNan = true;
        }
        #endregion

        #region Properties
        public override string Code
        {
            get { return "POIN"; }
        }
        #endregion
    }

    /// <summary>
    /// Reads exactly the given number of numeric columns per line and appends them to one list, so
    /// repeated Read calls keep extending Values.
    /// </summary>
    public abstract class CValuesClass : CodeClass
    {
        #region Fields
        private int columns;
        private List<double> values;
        #endregion

        /// <summary>
        /// When set, undefined values of -1E31 are read as double.NaN.
        /// </summary>
        protected bool ReplaceUndefinedWithNan { get; set; }

        #region Constructors
        public CValuesClass(int nColumns)
        {
            this.columns = nColumns;
            this.values = new List<double>(columns);
        }
        #endregion

        #region Properties
        public IEnumerable<double> Values { get { return values; } }
        #endregion

        public override void Read(string line)
        {
            if (String.IsNullOrEmpty(line) || !IsValidLine(line))
            {
                _errors.Add("Invalid code line");
                return;
            }

            line = RemoveCode(line);

            string[] flds = line.Split(',');
            // Loops over the configured column count, not the field count, so extra fields are
            // ignored and a line with fewer fields throws IndexOutOfRangeException.
            for (int i = 0; i < columns; i++)
            {
                double value;
                // A field that does not parse as a double, such as an empty one, is stored as NaN.
                if (!Double.TryParse(flds[i], out value))
                {
                    value = Double.NaN;
                }
                else
                {
                    // Near 1E31, adjacent doubles are about 2.25E15 apart, so this 0.0001
                    // tolerance in practice matches only a value that parses to exactly -1E31.
                    if (ReplaceUndefinedWithNan && Math.Abs(value - (-1E31)) < 0.0001)
                    {
                        value = Double.NaN;
                    }
                }
                values.Add(value);
            }
        }

        /// <summary>
        /// Index is the position among all values appended so far, across every Read call.
        /// </summary>
        public double this[int key]
        {
            get { return values[key]; }
        }
    }
}
