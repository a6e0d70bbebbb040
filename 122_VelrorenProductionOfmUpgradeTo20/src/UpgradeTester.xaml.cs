/*
 * Lets a user load an XML file, shows its Analysis element with underscore suffixes removed from
 * element names, then converts its plots and saves the whole document under a new name. The three
 * fields are shared between the two handlers, so browsing must come first. Converting does nothing
 * when no Analysis element was found.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using System.Xml.Linq;
using Velroren.Production.Ofm.UpgradeTo2017.ConvertersLine;
using Velroren.Production.Ofm.UpgradeTo2017.ConvertersScatter;


namespace Velroren.Production.Ofm.UpgradeTo2017
{
  [ExcludeFromCodeCoverage]
  public partial class UpgradeTester
  {
    /// <summary>
    /// Lives inside xmlDoc, so edits made through it are written when xmlDoc is saved.
    /// </summary>
    private XElement oldXmlElement;
    private string fileName;
    private XDocument xmlDoc;

    public UpgradeTester()
    {
      InitializeComponent();
    }

    private void BrowseXmlFile(object sender, RoutedEventArgs e)
    {
      var openFileDialog = new Microsoft.Win32.OpenFileDialog() { CheckFileExists = true, Filter = "OFM Files (*.*)|*.*", Multiselect = false };
      if (openFileDialog.ShowDialog() != true)
        return;


      try
      {
          this.fileName = openFileDialog.FileName;
          this.xmlDoc = XDocument.Load(openFileDialog.FileName);

      }
      catch (XmlException)
      {
        MessageBox.Show("The XML file is invalid");
        return;
      }

      XmlFileService.Instance.LoadXmlDocument(xmlDoc);

      txtFilePath.Text = openFileDialog.FileName;

      // Matches by local name only, ignoring namespaces; null leaves the input viewer unchanged.
      oldXmlElement = xmlDoc.Descendants().FirstOrDefault(x => x.Name.LocalName == "Analysis");


      // undo 2013 styles for access layers
      if (oldXmlElement != null)
      {
        foreach (var descendant in oldXmlElement.DescendantsAndSelf())
        {
          // "Layer_3" becomes "Layer" and "A_B_C" becomes "A", since only the text before the
          // first underscore is kept; names starting with XPLOT keep their underscores.
          if (!descendant.Name.LocalName.StartsWith("XPLOT") && descendant.Name.LocalName.Contains("_"))
          {
            var nameId = descendant.Name.LocalName.Split('_');
            descendant.Name = nameId[0];
          }
        }
      }

      if (oldXmlElement != null)
        Extensions.ShowXml(ViewerIn, oldXmlElement.ToString());
    }

    private void ConvertXmlFile(object sender, RoutedEventArgs e)
    {
      if (oldXmlElement == null)
        return;

      // ToList takes a snapshot first, because replacing nodes while lazily enumerating
      // descendants would disturb the walk.
      foreach (var plot in oldXmlElement.Descendants("Plot").ToList())
      {
        plot.ReplaceWith(LinePlotConverter.Convert(plot, true));
      }

      foreach (var plot in oldXmlElement.Descendants("ScatterPlot").ToList())
      {
        plot.ReplaceWith(ScatterPlotConverter.Convert(plot, true));
      }

      Extensions.ShowXml(ViewerOut, oldXmlElement.ToString());

      // "Project.ofm" becomes "Projectx.ofm"; every ".ofm" in the path is replaced, and a path
      // without one gets an "x" added before its extension.
      var outputName = this.fileName.Replace(".ofm", "x.ofm");
      if (outputName == this.fileName)
        outputName = Path.Combine(Path.GetDirectoryName(this.fileName), Path.GetFileNameWithoutExtension(this.fileName) + "x" + Path.GetExtension(this.fileName));
      // Writes the whole loaded document, not just the Analysis element.
      this.xmlDoc.Save(outputName);
    }

    /// <summary>
    /// Returns its input unchanged.
    /// </summary>
    private string ConvertXml(string xml)
    {
      return xml;
    }
  }
}
