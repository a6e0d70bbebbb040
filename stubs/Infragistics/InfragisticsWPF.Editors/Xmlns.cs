// Stand-in for Infragistics WPF (InfragisticsWPF.Editors), which can't be had here: the XAML
// namespace of the editors.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://infragistics.com/Editors", "Infragistics.Windows.Editors")]
