/*
 * Reads a unit record into a trimmed description and an integer id. PlotParser collects these
 * records and hands the list to each head after the file is read.
 */
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain.PipesimPlotFile
{
    public class ModelUnitClass : CodeClass
    {
        private int _id;
        private string _description;

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public override string Code
        {
            get
            {
                return ReadPipesimFile.UCode;
            }
        }

        /// <summary>
        /// Fields are taken by position and only if present, so 'Metres' alone sets only
        /// Description. A non-integer id is printed to the console rather than added to _errors,
        /// and Description stays set.
        /// </summary>
        public override void Read(string line)
        {
            if (string.IsNullOrEmpty(line) || !IsValidLine(line))
            {
                _errors.Add("Error at CSourceUnit.Read. After removing the 'code' the calculated result was a string empty");
                return;
            }
            line = RemoveCode(line);
           
            var sl = line.Split(','); 
            try
            {
                var i = 0;
                if (sl.Length > i)
                {
                    Description = sl[i++].TrimStart().TrimEnd();
                }
                if (sl.Length > i)
                {
                    Id = int.Parse(sl[i]);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }
    }
}
