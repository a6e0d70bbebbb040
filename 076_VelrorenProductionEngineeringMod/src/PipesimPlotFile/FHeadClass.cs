/*
 * Parses the file's header record into a column count, the default X and Y columns, a revision
 * string, a sort mode, a go/no-go action and free header text. PlotParser compares Revision with
 * its supported protocol revision. It also uses NColumns and the default columns to build every
 * series group, so this record has to be read before any series record.
 */
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain.PipesimPlotFile
{
    public class FHeadClass : CodeClass
    {
        private int _defaultXColumn;
        private int _defaultYColumn;
        private string _revision;
        private int _nColumns;
        private SortTypeEnum _sortType;
        private ActionEnum _actionType;
        private string _headerInfo;

        public override string Code
        {
            get
            {
                return ReadPipesimFile.FCode;
            }
        }

        public int DefaultXColumn
        {
            get { return _defaultXColumn; }
            set { _defaultXColumn = value; }
        }

        public int DefaultYColumn
        {
            get { return _defaultYColumn; }
            set { _defaultYColumn = value; }
        }

        public string Revision
        {
            get { return _revision; }
            set { _revision = value; }
        }

        public int NColumns
        {
            get { return _nColumns; }
            private set { _nColumns = value; }
        }

        public SortTypeEnum SortType
        {
            get { return _sortType; }
            private set { _sortType = value; }
        }

        public ActionEnum ActionType
        {
            get { return _actionType; }
            private set { _actionType = value; }
        }

        public string HeaderInfo
        {
            get { return _headerInfo; }
            private set { _headerInfo = value; }
        }

        /// <summary>
        /// Drops the first six characters, then reads the comma-separated fields by position: 0
        /// header text, 1 revision, 2 default X, 3 default Y, 4 action, 5 column count, 6 sort
        /// mode. Fewer than seven fields throw IndexOutOfRangeException. Properties assigned before
        /// a failing int.Parse keep their new values.
        /// </summary>
        public override void Read(string line)
        {
            line = line.Substring(6);
            string[] parts = line.Split(',');

            NColumns = int.Parse(parts[5]);
            string sortRank = parts[6].ToUpper().Trim();
            // Matching uses the trimmed, uppercased text, and anything unrecognised falls back to
            // None, the same result as 'NONE'.
            switch (sortRank)
            {
                case "NONE":
                    SortType = SortTypeEnum.None;
                    break;
                case "ON-X":
                    SortType = SortTypeEnum.X;
                    break;
                case "ON-Y":
                    SortType = SortTypeEnum.Y;
                    break;
                default:
                    SortType = SortTypeEnum.None;
                    break;
            }

            string reverse = parts[4].ToUpper().Trim();
            // Example: ' no-go ' becomes 'NO-GO' and selects NoGo, while an unknown word defaults
            // to Go.
            switch (reverse)
            {
                case "GO":
                    ActionType = ActionEnum.Go;
                    break;
                case "NO-GO":
                    ActionType = ActionEnum.NoGo;
                    break;
                default:
                    ActionType = ActionEnum.Go;
                    break;
            }
            HeaderInfo = parts[0];
            Revision = parts[1].ToUpper().Trim();
            DefaultXColumn = int.Parse(parts[2]);
            DefaultYColumn = int.Parse(parts[3]);
        }
    }
}
