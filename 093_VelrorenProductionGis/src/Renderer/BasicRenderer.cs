/*
 * Holds the one symbol a renderer draws with. Each assignment of Symbol stores the value and then
 * raises PropertyChanged, named by the SYMBOL string, so listeners read the new symbol.
 */
using System;
using System.ComponentModel;

using Velroren.Production.Gis.Symbol;

namespace Velroren.Production.Gis.Renderer
{
    public class BasicRenderer : IBasicRenderer, INotifyPropertyChanged
    {
        public static string SYMBOL = "Symbol";

        private ISymbol _symbol;

        public BasicRenderer()
        {

        }

        public ISymbol Symbol
        {
            get { return _symbol; }
            set
            {
                _symbol = value;
                NotifyPropertyChanged(SYMBOL);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises only when a handler is attached, and runs on every assignment even when the value
        /// is unchanged.
        /// </summary>
        private void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
