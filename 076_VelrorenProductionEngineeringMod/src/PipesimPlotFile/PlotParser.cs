/*
 * Reads a Pipesim plot text stream into heads, units, series groups, result vectors, a header, a
 * title, a frequency range and a branch name. Parse pulls logical records through ReadBlock, which
 * joins lines ending in '&' and yields the first word as the record keyword, and
 * ParsePipesimPlotRecord dispatches on that keyword. A line or area record reads its data rows
 * through GetData. When GetData meets a record that is not a data row, it stores that record in
 * _preReadLine and _preReadKeyword, and ReadNextBlock parses it before reading further. Units are
 * linked to heads and values are converted only after the whole stream is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace Velroren.Production.Engineering.Model.StandardDomain.PipesimPlotFile
{
    public class PlotParser
    {
        private StreamReader _reader;
        private readonly List<List<SeriesClass>> _series = new List<List<SeriesClass>>();
        private readonly List<CVeCresClass> _veCreses = new List<CVeCresClass>();
        private readonly List<CHead> _heads = new List<CHead>();
        private readonly List<ModelUnitClass> _units = new List<ModelUnitClass>();
        /// <summary>
        /// _preReadLine and _preReadKeyword carry one record, already read by GetData, back to
        /// ReadNextBlock. An empty _preReadLine means nothing is pending.
        /// </summary>
        private string _preReadLine = string.Empty;
        private string _preReadKeyword = string.Empty;
        private List<string> _errors;
        private FHeadClass _header;
        private string _title;
        private List<int> _frequencyRange;
        private CBranchNameClass _branchName;
        /// <summary>
        /// FetchLine skips any line whose first character is one of these.
        /// </summary>
        private readonly char[] _separators = {'#', '!', '£'};
        private readonly HashSet<string> _ignoreKeywords = new HashSet<string>();
        /// <summary>
        /// The field is static, so CVeCresClass reads it through ConvertToSi without a parser
        /// instance, and every parser shares it.
        /// </summary>
        static bool _convertToSi = true;

        public PlotParser()
        {
            Errors = new List<string>();
        }

        /// <summary>
        /// Each keyword is uppercased and prefixed with '*', so 'abc' skips lines starting with
        /// '*ABC'. The line itself is not uppercased, so the match is case-sensitive on the line's
        /// side.
        /// </summary>
        public PlotParser(IEnumerable<string> ignoreKeywords)
            : this()
        {
            _ignoreKeywords = new HashSet<string>(ignoreKeywords.Select(k => "*" + k.ToUpper()));
        }

        public List<string> Errors
        {
            get { return _errors; }
            private set { _errors = value; }
        }

        public IEnumerable<IEnumerable<SeriesClass>> Series
        {
            get { return _series; }
        }

        public IEnumerable<CVeCresClass> VeCreses
        {
            get { return _veCreses; }
        }

        public FHeadClass Header
        {
            get { return _header; }
            set { _header = value; }
        }

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        public List<int> FrequencyRange
        {
            get { return _frequencyRange; }
            set { _frequencyRange = value; }
        }

        public CBranchNameClass BranchName
        {
            get { return _branchName; }
            set { _branchName = value; }
        }

        public static bool ConvertToSi
        {
            get
            {
                return _convertToSi;
            }
        }

        /// <summary>
        /// The StreamReader is disposed at the end of the using block, which also closes the given
        /// stream. Title becomes empty if no title record was seen.
        /// </summary>
        public void Parse(Stream stream)
        {
            using (_reader = new StreamReader(stream))
            {
                bool stop = false;
                while (!_reader.EndOfStream && !stop)
                {
                    ReadNextBlock();
                }

                if (Title == null)
                {
                    Title = string.Empty;
                }
            }
            // Linking and conversion run after the read loop, so every head, unit and vector in
            // the file exists whatever the record order.
            LinkUnitsToHeads();
            ConvertValuesToSi();
        }

        private void LinkUnitsToHeads()
        {
            foreach (var head in _heads)
            {
                head.AssignModelUnit(_units);
                var errors = head.Errors.Any();
            }
        }

        private void ConvertValuesToSi()
        {
            if (_series == null)
            {
                return;
            }
            foreach (var series in Series)
            {
                foreach (var serie in series)
                {
                    serie.ConvertValuesToSI();
                }
            }

            foreach (var veCres in _veCreses)
            {
                veCres.ConvertValuesToSI(_heads);
            }
        }

        /// <summary>
        /// Returns an empty string at end of stream. One blank line is skipped, but a second
        /// consecutive blank is returned empty; ReadBlock passes it on, and it ends GetData's row
        /// loop. Ignored lines are then skipped while data remains.
        /// </summary>
        private string FetchLine()
        {
            string line = string.Empty;

            if (_reader.EndOfStream)
            {
                return line;
            }
            line = _reader.ReadLine();
            if (string.IsNullOrEmpty(line) && !_reader.EndOfStream)
            {
                line = _reader.ReadLine();
            }
            while (IgnoreLine(line) && !_reader.EndOfStream)
            {
                line = _reader.ReadLine();
            }

            return line;
        }

        /// <summary>
        /// The keyword is the text before the first space or comma. Example: 'L a,&amp;' followed
        /// by 'L b' gives the continuation ' b' after every 'L' in it is removed. That makes 'L
        /// a,&amp; b', whose last character ends the loop, and then 'L a, b' once all '&amp;' are
        /// removed.
        /// </summary>
        private string ReadBlock(out string keyword)
        {
            keyword = string.Empty;
            string result = string.Empty;
            if (_reader.EndOfStream)
            {
                return result;
            }
            result = FetchLine();
            if (string.IsNullOrEmpty(result))
            {
                return result;
            }
            var words = result.Split(new[]{' ', ','});
            keyword = words[0];
            char sep = result[result.Length - 1]; // pipesimPlotFile uses ampersand in line feed: &
            while (sep == '&')
            {
                string data = FetchLine();
                data = data.Replace(keyword, "");
                result += data;
                sep = result[result.Length - 1];
                result = result.Replace("&", "");
            }
            return result;
        }

        /// <summary>
        /// Keeps parsing records until ParsePipesimPlotRecord returns false or the stream ends. A
        /// record stored by GetData is parsed before a new one is read.
        /// </summary>
        private void ReadNextBlock()
        {
            string keyword;
            string data = ReadBlock(out keyword);
            bool go = ParsePipesimPlotRecord(data, keyword);
            while (go)
            {
                if (!string.IsNullOrEmpty(_preReadLine))
                {
                    data = _preReadLine;
                    keyword = _preReadKeyword;
                    _preReadLine = string.Empty;
                }
                else
                {
                    data = ReadBlock(out keyword);                    
                }
                go = ParsePipesimPlotRecord(data, keyword);
                if (_reader.EndOfStream)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Unknown keywords are ignored and return true. L and A records both go to ReadLineSeries,
        /// and ReadPipesimFile.YCode records go to ReadPCode.
        /// </summary>
        private bool ParsePipesimPlotRecord(string rline, string keyword)
        {
            switch (keyword)
            {
                case ReadPipesimFile.HCode:
                    ReadHCode(rline);
                    break;
                case ReadPipesimFile.UCode:
                    ReadUnitDesciption(rline);
                    break;
                case ReadPipesimFile.LCode:
                    ReadLineSeries(rline);
                    break;
                case ReadPipesimFile.ACode:
                    ReadLineSeries(rline);
                    break;
                case ReadPipesimFile.YCode:
                    ReadPCode(rline);
                    break;
                case ReadPipesimFile.TCode:
                    ReadTCode(rline);
                    break;
                case ReadPipesimFile.ZCode:
                    ReadBipVector(rline);
                    break;
                case ReadPipesimFile.VECRESCode:
                    ReadVecRes(rline);
                    break;
                case ReadPipesimFile.BTCode:
                    ReadBranchName(rline);
                    break;
                case ReadPipesimFile.FCode:
                    ReadHeader(rline);
                    // Only the header record can return false, when its revision differs from
                    // ReadPipesimFile.ProtocolRevision. The error is recorded and ReadNextBlock
                    // leaves its loop.
                    if (Header.Revision != ReadPipesimFile.ProtocolRevision)
                    {
                        Errors.Add(string.Format("Cannot read PipeSim revision '{0}' here. Call PipeSimX/PipeSim instead.", Header.Revision));
                        return false;
                    }
                    break;
            }
            return true;
        }

        /// <summary>
        /// The head is added before Read, so it stays in _heads even if Read reports errors.
        /// ReadUnitDesciption does the same for units.
        /// </summary>
        private void ReadHCode(string line)
        {
            var head = new CHead();
            _heads.Add(head);
            head.Read(line);
        }

        private void ReadUnitDesciption(string line)
        {
            var unit = new ModelUnitClass();
            _units.Add(unit);
            unit.Read(line);
        }

        private void ReadBipVector(string line)
        {
            var bip = new CBipVectorClass();
            bip.Read(line);            
        }

        /// <summary>
        /// The vector is added after Read and is kept even when Read records an error.
        /// </summary>
        private void ReadVecRes(string line)
        {
            var veCres = new CVeCresClass();
            veCres.Read(line);
            _veCreses.Add(veCres);
        }

        private void ReadBranchName(string line)
        {
            BranchName = new CBranchNameClass();
            BranchName.Read(line);
        }

        /// <summary>
        /// Removes every occurrence of the title code, not only the leading one, then trims leading
        /// whitespace.
        /// </summary>
        private void ReadTCode(string line)
        {
            Title = line.Replace(ReadPipesimFile.TCode, "").TrimStart();
        }

        /// <summary>
        /// Takes the fields from index 4 up to but not including the last, truncating each double
        /// toward zero. With 8 fields, '10.7', '20.2' and '30' at indexes 4 to 6 give 10, 20 and
        /// 30. Fewer than six fields add an error, but parsing still runs.
        /// </summary>
        private void ReadPCode(string line)
        {
            var parts = line.Split(',');
            if (parts.Length < 6)
            {
                Errors.Add("Something wrong at P code, Less than expected columns");
            }
            var length = parts.Length - 1;
            FrequencyRange = new List<int>();
            for (var i = 4; i < length; i++)
            {
                var v = (int)double.Parse(parts[i]);
                FrequencyRange.Add(v);
            }                
        }

        private void ReadHeader(string line)
        {
            Header = new FHeadClass();
            Header.Read(line);
        }

        /// <summary>
        /// Empty lines return false, so FetchLine's skip loop stops on them.
        /// </summary>
        private bool IgnoreLine(string line)
        {           
            if (string.IsNullOrEmpty(line))
            {
                return false;
            }

            if (_ignoreKeywords.Any(line.StartsWith))
            {
                return true;
            }
            return !string.IsNullOrEmpty(line) && _separators.Any(c => c == line[0]);
        }

        /// <summary>
        /// Builds one list per header column and fills the lists from consecutive data rows, one
        /// value per column per row. One S record is skipped before the rows.
        /// </summary>
        private List<List<double>> GetData()
        {
            string droplet;
            var listValues = new List<List<double>>();
            for (var i = 0; i < Header.NColumns; i++)
            {
                listValues.Add(new List<double>(1000));
            }

            var line = ReadBlock(out droplet);
            if (!string.IsNullOrEmpty(droplet))
            {
                if (droplet == ReadPipesimFile.SCode)
                {
                    line = ReadBlock(out droplet);
                }
            }

            var i1 = 0;
            while (!string.IsNullOrEmpty(line))
            {
                try
                {
                    // A nested line or area record starts its own series group through
                    // ReadLineSeries, and the rows read so far are returned for the current group.
                    // The check counts every error recorded so far, not just new ones.
                    if (droplet == ReadPipesimFile.LCode || droplet == ReadPipesimFile.ACode)
                    {
                        ReadLineSeries(line);
                        if (Errors.Count > 0)
                        {
                            return listValues;
                        }
                        break;
                    }

                    // Any other record ends the rows and is stored, so ReadNextBlock parses it
                    // next.
                    if (droplet != ReadPipesimFile.PCode)
                    {
                        _preReadLine = line;
                        _preReadKeyword = droplet;
                        return listValues;
                    }

                    var point = new CPointClass(Header.NColumns);
                    point.Read(line);

                    // Every 1000 rows, each list's capacity grows by 1000. For example, it goes
                    // from 1000 to 2000 when the 1001st row arrives.
                    if (i1 >= 1000)
                    {
                        i1 = 0;
                        foreach (var list in listValues)
                        {
                            list.Capacity = list.Capacity + 1000;
                        }
                    }

                    for (var j = 0; j < Header.NColumns; j++)
                    {

                        List<double> values = listValues[j];
                        values.Add(point[j]);
                    }
                    // At end of stream the last row has already been added, and no further block
                    // is read.
                    if (_reader.EndOfStream)
                    {
                        break;
                    }
                    line = ReadBlock(out droplet);
                    i1++;
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                }
            }
            return listValues;
        }

        /// <summary>
        /// The keyword prefix selects Line or Area, and every occurrence of that prefix is removed.
        /// Fields 1 to 3 give the scale flag, the format split on '/' and the title. Because index
        /// resets for each column, all columns get the same three values.
        /// </summary>
        private void ReadLineSeries(string line)
        {
            var chartType = ChartTypeEnum.Line;
            try
            {
                if (line.StartsWith(ReadPipesimFile.LCode))
                {
                    chartType = ChartTypeEnum.Line;
                    line = line.Replace(ReadPipesimFile.LCode, "");
                }
                else if (line.StartsWith(ReadPipesimFile.ACode))
                {
                    chartType = ChartTypeEnum.Area;
                    line = line.Replace(ReadPipesimFile.ACode, "");
                }
                var parts = line.Split(new[] {','});

                var index = 1;
                var series = new List<SeriesClass>();
                for (var i = 0; i < Header.NColumns; i++)
                {
                    var serie = new SeriesClass(chartType);
                    series.Add(serie);

                    index = 1;

                    if (parts.Length > index)
                    {
                        serie.Scale = parts[index++].ToUpper() == ReadPipesimFile.Yes;
                    }
                    if (parts.Length > index)
                    {
                        var format = parts[index++].Split('/');
                        serie.SetSeriesFormat(format);
                    }
                    if (parts.Length > index)
                    {
                        serie.Title = parts[index].TrimStart().TrimEnd();
                    }

                    // Column i is matched to the head with Ordinal i + 1, so column 0 takes head
                    // 1. That head's ordinal is then compared with the header's default X and Y
                    // columns.
                    serie.HeadProperties = _heads.FirstOrDefault(h => h.Ordinal == i + 1);
                    if (serie.HeadProperties != null)
                    {
                        serie.IsDefaultX = serie.HeadProperties.Ordinal == Header.DefaultXColumn;
                        serie.IsDefaultY = serie.HeadProperties.Ordinal == Header.DefaultYColumn;
                    }
                }
                // The group is added before GetData runs, so any group started by a nested record
                // inside GetData comes after it in Series.
                _series.Add(series);
                var valuesArray = GetData();
                for (var pos = 0; pos < Header.NColumns; pos++)
                {
                    series[pos].SetValues(valuesArray[pos]);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }
    }
}
