using System.Collections.Generic;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Symbol;

namespace Velroren.Production.Gis.Renderer
{
    /// <summary>
    /// Draws a barrel per point, one symbol for each field, sized by the size field between the
    /// minimum and maximum sizes (5 and 30 pixels by default, as in <see cref="ChartRenderer" />).
    /// </summary>
    public class BarrelRenderer : IBarrelRenderer
    {
        private List<IField> _fields = new List<IField>();
        private List<ISymbol> _symbols = new List<ISymbol>();

        public ISymbol Symbol { get; set; }

        public IField SizeField { get; set; }

        public SizeModeType SizeMode { get; set; }

        public int Minsize { get; set; } = 5;

        public int Maxsize { get; set; } = 30;

        public double Minvalue { get; set; } = double.NegativeInfinity;

        public double Maxvalue { get; set; } = double.PositiveInfinity;

        public void AddField(IField field)
        {
            _fields.Add(field);
        }

        public void RemoveField(IField field)
        {
            _fields.Remove(field);
        }

        public IField GetField(int index)
        {
            return _fields[index];
        }

        public int FieldCount
        {
            get { return _fields.Count; }
        }

        public void AddSymbol(ISymbol symbol)
        {
            _symbols.Add(symbol);
        }

        public void RemoveSymbol(ISymbol symbol)
        {
            _symbols.Remove(symbol);
        }

        public ISymbol GetSymbol(int index)
        {
            return _symbols[index];
        }

        public int SymbolCount
        {
            get { return _symbols.Count; }
        }
    }
}
