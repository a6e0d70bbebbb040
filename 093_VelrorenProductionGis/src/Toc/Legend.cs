using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Velroren.Production.Gis.Symbol;
using Velroren.Production.Gis.Data;

namespace Velroren.Production.Gis.Toc
{
    /// <summary>
    /// Lengend class
    /// </summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class Legend : ObservableCollection<LegendItemCollection>, INotifyPropertyChanged
    {
        /// <summary>
        /// IconSize property
        /// </summary>
        public static string ICONSIZE = "IconSize";

        //display of icon size
        private int _iconSize = 32;

        /// <summary>
        /// Sets / gets the icon size
        /// </summary>
        public int IconSize
        {
            get { return _iconSize; }
            set 
            { 
                // There is no range or equality check. Any value, including zero or a negative
                // one, is stored, and IconSize is raised even when the value is unchanged.
                _iconSize = value; 
                NotifyPropertyChanged(ICONSIZE);
            }

        }

        /// <summary>
        /// INotifyPropertyChanged Members
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// PropertyChanged above hides the collection's own event. Because the class lists
        /// INotifyPropertyChanged again, listeners through that interface get only what this method
        /// raises, which is IconSize. The collection's Count and indexer changes go to the hidden
        /// base event, and item changes still come through CollectionChanged.
        /// </summary>
        private void NotifyPropertyChanged(String info)
        {
            // With no subscriber the delegate is null and invoking it would throw, so raising is
            // skipped.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
   }


    /// <summary>
    /// Legend item class.
    /// </summary>
    public class LegendItem : INotifyPropertyChanged
    {

        /// <summary>
        /// CANBECHECKED property
        /// </summary>
        public static string CANBECHECKED = "CanBeChecked";

        /// <summary>
        /// VISIBLE property
        /// </summary>
        public static string VISIBLE = "Visible";

        /// <summary>
        /// LABEL property
        /// </summary>
        public static string LABEL = "Label";

        /// <summary>
        /// VALUE property
        /// </summary>
        public static string VALUE = "Value";

        /// <summary>
        /// ICON property
        /// </summary>
        public static string ICON = "Icon";

        /// <summary>
        /// ICONSYMBOL property
        /// </summary>
        public static string ICONSYMBOL = "IconSymbol";

        /// <summary>
        /// DEFAULT property
        /// </summary>
        public static string DEFAULT = "Default";

        /// <summary>
        /// CUSTOM property
        /// </summary>
        public static string CUSTOM = "Custom";

        /// <summary>
        /// New items start unable to be checked, but visible and marked as default.
        /// </summary>
        private bool _canBeChecked;
        private LegendItemCollection _legendItemCollection;

        //Label
        private string _label;
        private object value;

        //Icon
        private System.Drawing.Bitmap _icon;
        private ISymbol _iconSymbol;

        //visible status
        private bool _visible = true;
        private bool _default = true;

        //custom property
        private object _custom;


        /// <summary>
        /// Sets or gets the legend item collection this legend item belongs to
        /// </summary>
        public LegendItemCollection Parent
        {
            // Plain storage. Setting Parent raises no notification and does not add the item to
            // that collection.
            get { return _legendItemCollection; }
            set { _legendItemCollection = value; }
        }

        /// <summary>
        /// Sets or gets whether the item can be checked
        /// </summary>
        public bool CanBeChecked
        {
            get { return _canBeChecked; }
            set
            {
                _canBeChecked = value;
                // Like every setter in this class, this raises its notification even when the
                // value is unchanged.
                NotifyPropertyChanged(CANBECHECKED);
            }
        }

        /// <summary>
        /// Sets or gets the LabelVisibility ( the checkmark status )
        /// </summary>
        public bool Visible
        {
            get { return _visible; }
            set 
            {                 
                _visible = value;
                 NotifyPropertyChanged(VISIBLE);
            }
        }


        /// <summary>
        /// Sets or gets the Label value.
        /// </summary>
        public string Label
        {
            get { return _label; }
            set          
            {
                _label = value;
                     NotifyPropertyChanged(LABEL);
            }
        }

        /// <summary>
        /// Sets or gets the Value.
        /// </summary>
        public Object Value
        {
            get { return value; }
            set            
            {
                // The this. prefix is required. A bare value here would be the setter's argument,
                // so the field would never be set.
                this.value = value;
                   NotifyPropertyChanged(VALUE);
            }
        }

        /// <summary>
        ///  Sets or Set the legend icon (as a bitmap)
        /// </summary>
        public System.Drawing.Bitmap Icon
        {
            get { return _icon; }
            set
            {
                _icon = value;
                NotifyPropertyChanged(ICON);
            }
        }

        /// <summary>
        /// Get the symbol assossiated with the legend icon
        /// </summary>
        public ISymbol SourceSymbol
        {
            get { return _iconSymbol; }
            set
            {
                _iconSymbol = value;
                // A null symbol is stored without subscribing, but IconSymbol is still raised.
                if (_iconSymbol != null)
                {
                    // Removing before adding leaves a single handler when the same symbol is
                    // assigned again. Each symbol change then raises IconSymbol once rather than
                    // once per assignment.
                    _iconSymbol.OnSymbolChanged -= new EventHandler<ValueEventArgs<SymbolPropertyType>>(_iconSymbol_OnSymbolChanged);
                    _iconSymbol.OnSymbolChanged += new EventHandler<ValueEventArgs<SymbolPropertyType>>(_iconSymbol_OnSymbolChanged);
                }
                NotifyPropertyChanged(ICONSYMBOL);
                
            }
        }

        /// <summary>
        /// Fire when icon symbol changed
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The event arg</param>
        private void _iconSymbol_OnSymbolChanged(object sender, ValueEventArgs<SymbolPropertyType> e)
        {
            // Every symbol change, whichever property it concerns, is reported under the single
            // name IconSymbol.
            NotifyPropertyChanged(ICONSYMBOL);
        }

        /// <summary>
        /// Sets or gets the Default value.
        /// </summary>
        public Boolean Default
        {
            get { return _default; }
            set
            {
                _default = value;
                NotifyPropertyChanged(DEFAULT);
            }
        }


        /// <summary>
        /// Sets or gets the Custom value.
        /// </summary>
        public object Custom
        {
            get { return _custom; }
            set
            {
                _custom = value;
                NotifyPropertyChanged(CUSTOM);
            }
        }


        /// <summary>
        /// INotifyPropertyChanged Members
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
