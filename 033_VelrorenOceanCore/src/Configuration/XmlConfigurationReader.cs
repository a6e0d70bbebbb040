namespace Velroren.Ocean.Core.Configuration
{
  using System;
  using System.Xml;

  /// <summary>
  /// Provides xml configuration reading capabilities.
  /// </summary>
  internal class XmlConfigurationReader
  {
    /// <summary>
    /// Gets the loaded <see cref="XmlDocument"/>
    /// </summary>
    public XmlDocument Document
    {
      get { return _document; }
    }

    private XmlDocument _document;

    /// <summary>
    /// Initializes a new instance of the <see cref="XmlConfigurationReader"/> class.
    /// </summary>
    /// <param name="document">The <see cref="XmlDocument"/>.</param>
    public XmlConfigurationReader(XmlDocument document)
    {
      if (document == null)
        throw new ArgumentNullException("document");
      _document = document;
    }

    /// <summary>
    /// Gets the App node form configuration that installed under specified path.
    /// </summary>
    /// <param name="installPath">
    /// The install path that used to retrieve the node for an application.
    /// This parameter can be null.
    /// </param>
    /// <returns></returns>
    public XmlElement SelectApplicationNode(string installPath)
    {
      // The XML comment above says null is allowed, but a null path throws.
      if (installPath == null)
        throw new System.ArgumentNullException("installPath");

      // The application object has the node of InstallPath,
      // Can be used to check if the application is already installed.
      var nodes = this.Document.SelectNodes("/OceanApplicationShell/ApplicationShell[InstallPath]");

      // If there is no element with the InstalPath node, return null
      if (nodes == null)
        return null;

      // Find the application that has the installpath of as specified
      foreach (XmlElement node in nodes)
      {
        // Paths are matched case-insensitively. The first matching shell wins if several share the
        // same InstallPath.
        if (installPath.Equals(node.SelectSingleNode("InstallPath").InnerText, StringComparison.OrdinalIgnoreCase))
        {
          return node;
        }
      }
      return null;
    }
  }
}
