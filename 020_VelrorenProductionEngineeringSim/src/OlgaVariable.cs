using System.Collections.Generic;

namespace Velroren.Production.Engineering.Simulation.Olga
{
    /// <summary>
    /// One key of a keyword: its name, its values as invariant text, and their unit. A variable
    /// with no values is left out of the file.
    /// </summary>
    public class OlgaVariable
    {
        public OlgaVariable(string name)
        {
            Name = name;
            Values = new List<string>();
        }

        public string Name { get; set; }

        public List<string> Values { get; }

        public string Unit { get; set; }

        public string DefaultUnit { get; set; }
    }
}
