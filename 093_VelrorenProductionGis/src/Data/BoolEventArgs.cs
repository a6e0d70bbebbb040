/*
 * Event arguments carrying one bool, set by the constructor and changeable through Value.
 */
using System;

namespace Velroren.Production.Gis.Data
{
    public class BoolEventArgs : EventArgs
    {
        private bool _b = true;
        public BoolEventArgs(bool b)
        {
            _b = b;
        }

        public bool Value
        {
            get { return _b; }
            set { _b = value; }
        }
    }
}
