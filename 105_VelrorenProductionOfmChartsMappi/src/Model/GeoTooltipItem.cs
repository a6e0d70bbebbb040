/*
 * Holds the text, brush and well symbol shown for one entry in a map tooltip. Each string and
 * Brush setter stores its value and then raises PropertyChanged, so WPF bindings on the tooltip
 * refresh. WellSymbol is not stored but built from Completion on each read.
 */
using System;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Media;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common.Utilities;
using Velroren.Production.Ofm.Common.Extensions;

namespace Velroren.Production.Ofm.Charts.Mapping.Model
{
    public class GeoTooltipItem : INotifyPropertyChanged
    {
        /// <summary>
        /// Name and Completion are plain auto-properties and raise no PropertyChanged, unlike the
        /// other settable members.
        /// </summary>
        public String Name { get; set; }

        private string valueBackingField;
        public string Value
        {
            get { return valueBackingField; }
            // The event fires after the field is written, so a handler reading Value sees the new
            // text; it also fires when the same text is set again.
            set { valueBackingField = value; OnPropertyChanged(); }
        }

        private string percentBackingField;
        public string Percent
        {
            get { return percentBackingField; }
            set { percentBackingField = value; OnPropertyChanged(); }
        }

        private string unitsBackingField;
        public string Units
        {
            get { return unitsBackingField; }
            set { unitsBackingField = value; OnPropertyChanged(); }
        }

        private string shapeBackingField;
        public string Shape
        {
            get { return shapeBackingField; }
            set { shapeBackingField = value; OnPropertyChanged(); }
        }

        private string entityNameBackingField;
        public string EntityName
        {
            get { return entityNameBackingField; }
            set
            {
                entityNameBackingField = value;
                OnPropertyChanged();
            }
        }

        private Brush brushBackingField;
        public Brush Brush
        {
            get { return brushBackingField; }
            set { brushBackingField = value; OnPropertyChanged(); }
        }

        public Completion Completion { get; set; }

        public Canvas WellSymbol
        {
            get
            {
                // Without a Completion there is nothing to draw, so the tooltip gets no symbol.
                if (Completion == null)
                    return null;

                // The converter is called again on every read, using the completion's symbol path
                // and its color converted with ToColor.
                return HandlerWellAnnotation.ConvertWellAnnotationFile(Completion.SymbolPath,15, Completion.SymbolColor.ToColor());
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name, which is why the setters pass no
        /// argument; the ?. skips the call when no handler is attached.
        /// </summary>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
