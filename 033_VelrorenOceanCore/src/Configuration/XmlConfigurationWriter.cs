namespace Velroren.Ocean.Core.Configuration
{
  using System;
  using System.IO;
  using System.Xml;

  /// <summary>
  /// Provides xml configuration write capabilities.
  /// </summary>
  internal class XmlConfigurationWriter
  {
    /// <summary>
    /// Gets loaded with <see cref="XmlDocument"/>
    /// </summary>
    public XmlDocument Document
    {
      get { return _document; }
    }

    private readonly XmlDocument _document;

    /// <summary>
    /// Initializes a new instance of the <see cref="XmlConfigurationWriter"/> class.
    /// </summary>
    /// <param name="document">The <see cref="XmlDocument"/>.</param>
    public XmlConfigurationWriter(XmlDocument document)
    {
      if (document == null)
        throw new ArgumentNullException("document");

      _document = document;
      // A document with no root gets an empty OceanApplicationShell root, so the appends below
      // always have a parent.
      if (_document.DocumentElement == null)
        _document.LoadXml("<OceanApplicationShell/>");
    }

    /// <summary>
    /// Gets the App node form configuration that installed under specified path.
    /// </summary>
    /// <param name="installPath">
    /// The install path to the application.
    /// </param>
    /// <returns></returns>
    public XmlNode SelectApplicationShell(string installPath)
    {
      if (installPath == null)
        throw new ArgumentNullException("installPath");

      // The application object has the node of InstallPath,
      // Can be used to check if the application is already installed.
      var nodes = Document.SelectNodes("/OceanApplicationShell/ApplicationShell[InstallPath]");

      // If there is no element with the InstalPath node, return null
      if (nodes == null)
      {
        return null;
      }

      // Find the application that has the installpath of as specified
      foreach (XmlElement node in nodes)
      {
        // Matching is ordinal and case-insensitive, the same as in XmlConfigurationReader.
        if (installPath.Equals(node.SelectSingleNode("InstallPath").InnerText, StringComparison.OrdinalIgnoreCase))
        {
          return node;
        }
      }

      return null;
    }

    /// <summary>
    /// Writes the application shell section of the configuration.
    /// </summary>
    /// <param name="name">The application name.</param>
    /// <param name="version">The application version.</param>
    /// <param name="installPath">The install path to the application.</param>
    /// <returns></returns>
    public XmlNode WriteApplicationShell(string name, string version, string installPath)
    {
      // Get the specified applicaionshell node to create
      var applicationShellNode = SelectApplicationShell(installPath);

      // If it does not exist create it.
      if (applicationShellNode == null)
      {
        // Write the APPNODE
        applicationShellNode = Document.CreateElement("ApplicationShell");
        // An existing shell is returned unchanged. Name and Version are written only when the
        // shell is created.
        Document.DocumentElement.AppendChild(applicationShellNode);

        // Write APPNODE.Name value
        var nameNode = Document.CreateElement("Name");
        nameNode.InnerText = name;
        UpdateNode(applicationShellNode, nameNode);

        // Write APPNODE.Version value
        var versionNode = Document.CreateElement("Version");
        versionNode.InnerText = version;
        UpdateNode(applicationShellNode, versionNode);

        // Write APPNODE.InstallPath value
        var installPathNode = Document.CreateElement("InstallPath");
        installPathNode.InnerText = installPath;
        UpdateNode(applicationShellNode, installPathNode);

        // Write APPNODE.InstalledPlugins node
        var installedPlugins = Document.CreateElement("InstalledPlugins");
        UpdateNode(applicationShellNode, installedPlugins);

        // Write APPNODE.DefaultDirectory node
        var defaultDirectoryNode = Document.CreateElement("DefaultDirectory");
        defaultDirectoryNode.SetAttribute("Name", "Default");
        // The default plugin directory is "Extensions" under the install path, for example
        // "C:\App" becomes "C:\App\Extensions".
        defaultDirectoryNode.SetAttribute("Location", Path.Combine(installPath, "Extensions"));
        UpdateNode(applicationShellNode, defaultDirectoryNode);
      }

      return applicationShellNode;
    }

    /// <summary>
    /// Updates the node.
    /// </summary>
    /// <param name="parentNode">The parent node.</param>
    /// <param name="childNode">The child node.</param>
    protected static void UpdateNode(XmlNode parentNode, XmlNode childNode)
    {
      // The child's name is used as the XPath, so this keeps at most one child per element name.
      var oldNode = parentNode.SelectSingleNode(childNode.Name);
      if (oldNode == null)
        parentNode.AppendChild(childNode);
      else
        parentNode.ReplaceChild(childNode, oldNode);
    }
  }
}
