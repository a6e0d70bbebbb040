/*
 * Keeps file entries in a list that starts empty. Assigning FileList replaces the whole list, and
 * it accepts null.
 */
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Simulation.Olga
{
    public class OlgaFiles : OlgaKeyword
    {
        private List<OlgaVariable> _files = new List<OlgaVariable>();
        public List<OlgaVariable> FileList { get { return _files; }set { _files = value; } }
    }
}
