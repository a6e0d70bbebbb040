/*
 * Holds one result-vector record: a parameter name, a head number, a declared size and a list of
 * numeric values parsed from one comma-separated line. PlotParser creates one of these for each
 * such record through Read. After the whole file is read, PlotParser calls ConvertValuesToSI with
 * every parsed head, so the values are rescaled by the head whose Ordinal equals HeadNumber.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.PipesimPlotFile
{
    public class CVeCresClass : CodeClass
    {
        private List<double> _values;
        private int _size;
        private int _headNumber;

        public int Size
        {
            get { return _size; }
            set { _size = value; }
        }

        public int HeadNumber
        {
            get { return _headNumber; }
            set { _headNumber = value; }
        }

        public override string Code
        {
            get { return ReadPipesimFile.VECRESCode; }
        }

        public IEnumerable<double> Values
        {
            get { return _values; }
        }

        private string _parameterName;

        public string ParameterName
        {
            get { return _parameterName; }
            private set { _parameterName = value; }
        }

        /// <summary>
        /// Example: after the code is removed, 'PRES,2,3,1.5,2.0,2.5' gives ParameterName 'PRES',
        /// HeadNumber 2, Size 3 and the values 1.5, 2.0 and 2.5. Size is stored as read and is not
        /// compared with the number of values. Non-numeric fields make int.Parse or double.Parse
        /// throw.
        /// </summary>
        public override void Read(string line)
        {
            if (string.IsNullOrEmpty(line) || !IsValidLine(line))
            {
                _errors.Add("Error at CVeCres.Read. After removing the 'code' the calculated result was a string empty");
                return;
            }
            line = RemoveCode(line);

            var s = line.Split(',');
            if (s.Length < 3)
            {
                _errors.Add("Error at CVeCres.Read. The number of values is less than expected.");
                return;
            }
            ParameterName = s[0].Trim();
            HeadNumber = int.Parse(s[1]);
            Size = int.Parse(s[2]);
            _values = new List<double>(s.Length - 3);
            for (var i = 3; i < s.Length; i++)
            {
                _values.Add(double.Parse(s[i]));
            }            
        }

        /// <summary>
        /// Applies value * Mult + Add in place, so with Mult 2 and Add 1 a value of 3 becomes 7.
        /// NaN entries stay NaN, and nothing changes when conversion is off or when no head has a
        /// matching Ordinal.
        /// </summary>
        public void ConvertValuesToSI(IEnumerable<CHead> heads)
        {
            if (!PlotParser.ConvertToSi)
            {
                return;
            }

            var head = heads.FirstOrDefault(j => j.Ordinal == HeadNumber);
            if (head == null)
            {
                return;
            }

            for (int i = 0; i < _values.Count; i++)
            {
                if (!double.IsNaN(_values[i]))
                {
                    _values[i] = _values[i]*head.Mult + head.Add;
                }
            }
        }
    }
}
