/*
 * Holds one labelled, indexed color as a bindable item: the constructor builds an opaque WPF color
 * from three integer channels, and ColorName derives its text from that color each time it is
 * read.
 */
using System;
using System.ComponentModel;
using Velroren.Production.Types;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Velroren.Production.Ofm.UI.Controls
{
    #region OfmColorClass Data Model . . .


    public class OfmColorClass : INotifyPropertyChanged

    {
        private int _RGBValue;
        private Color _myColor;
        private string _ofmName;

        public OfmColorClass(int r, int g, int b, string label, int index)
        {
            _ofmName = label;
            // Each channel is cast to byte, which keeps only the low eight bits outside a checked
            // context, so 256 becomes 0 and 300 becomes 44; Color.FromRgb sets alpha to 255.
            MyColor = Color.FromRgb((byte)r, (byte)g, (byte)b);
            OfmIndex = index;
        }

        public int OfmIndex { get; set; }

        public int RGBValue
        {
            get { return _RGBValue; }
            set { _RGBValue = value; }
        }

        public Color MyColor
        {
            get { return this._myColor; }
            set
            {
                _myColor = value;
            }
        }

        public String ColorName
        {
            // Color.ToString gives hex text with alpha first, so red 255, green 0, blue 0 reads as
            // #FFFF0000.
            get { return this.MyColor.ToString(); }
            set { OnPropertyChanged("ColorName"); }
        }


        public String OfmName
        {
            get { return this._ofmName; }
            set { _ofmName = value; }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    #endregion OfmColorClass Data Model . . .
}
