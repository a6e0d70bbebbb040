// Stand-in for Infragistics WPF (InfragisticsWPF), which can't be had here: the XAML namespace of
// the base assembly's controls.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://infragistics.com/Windows", "Infragistics.Windows.Controls")]
