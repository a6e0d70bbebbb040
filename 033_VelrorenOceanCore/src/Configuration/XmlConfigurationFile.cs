namespace Velroren.Ocean.Core.Configuration
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.IO;
  using System.Text;
  using System.Xml;

  /// <summary>
  /// XmlPrimitive settings provider use to read and write xml configuration.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class XmlConfigurationFile : ISettingsProvider
  {
    /// <summary>
    /// Initializes the instance of the <see cref="XmlConfigurationFile"/>
    /// with specified folder and file name.
    /// </summary>
    /// <param name="applicationPath">
    /// The directory that represents application folder.
    /// Not null or empty.
    /// </param>
    /// <param name="parameters">
    /// The parameters loaded from the configuration file <see cref="Dictionary{String,String}"/>
    /// </param>
    public XmlConfigurationFile(string applicationPath, Dictionary<string, string> parameters)
      : this(applicationPath, GetString(parameters, "uri"), GetBool(parameters, "readonly"))
    {
      // The other constructor runs first and validates the path. Here the full dictionary is kept
      // so the indexer can return other keys besides uri and readonly.
      _parameters = parameters;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="XmlConfigurationFile"/> class.
    /// </summary>
    /// <param name="applicationPath">The application path <see cref="String"/>.</param>
    /// <param name="uri">The <see cref="String"/> to the configuration file.</param>
    public XmlConfigurationFile(string applicationPath, string uri)
      : this(applicationPath, uri, false)
    { }

    private string _fileName;
    private string _applicationPath;
    private Dictionary<string, string> _parameters = new Dictionary<string, string>();
    private bool _readonly;

    /// <summary>
    /// Get the application path
    /// </summary>
    public string ApplicationPath
    {
      get { return _applicationPath; }
    }

    /// <summary>
    /// Gets the full path to application install directory.
    /// </summary>
    /// <value></value>
    public string InstallPath
    {
      get
      {
        return Path.GetDirectoryName(ApplicationPath);
      }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="XmlConfigurationFile"/> class.
    /// </summary>
    /// <param name="applicationPath">The app path.</param>
    /// <param name="uri">The URI.</param>
    /// <param name="isReadonly">if set to <c>true</c> a [readonly].</param>
    public XmlConfigurationFile(string applicationPath, string uri, bool isReadonly)
    {
      if (string.IsNullOrEmpty(applicationPath))
      {
        // Both null and empty paths are reported as ArgumentNullException.
        throw new ArgumentNullException("applicationPath");
      }

      if (!File.Exists(applicationPath))
      {
        throw new FileNotFoundException(applicationPath);
      }

      // The uri comes from the "uri" parameter and may be null. ReplaceBreadCrumbs calls IndexOf
      // on it, so a null uri throws here.
      _fileName = ReplaceBreadCrumbs(uri, applicationPath);
      _applicationPath = applicationPath;
      _readonly = isReadonly;
    }

    /// <summary>
    /// Expands {Name} tokens for every Environment.SpecialFolder name, then {ApplicationRoot}. For
    /// example, "{ApplicationRoot}\x.xml" with applicationPath "C:\App\app.exe" becomes
    /// "C:\App\x.xml". Token names are case-sensitive.
    /// </summary>
    internal static string ReplaceBreadCrumbs(string uri, string applicationPath)
    {
      // substitude generic app data directory
      foreach (string specialFolder in Enum.GetNames(typeof(Environment.SpecialFolder)))
      {
        var needle = String.Format("{{{0}}}", specialFolder);
        if (uri.IndexOf(needle) >= 0)
        {
          var enumValue = (Environment.SpecialFolder)Enum.Parse(typeof(Environment.SpecialFolder), specialFolder) ;
          var path = Environment.GetFolderPath(enumValue);
          uri = uri.Replace(needle, path);
        }
      }

      // get application folder path
      uri = uri.Replace("{ApplicationRoot}", Path.GetDirectoryName(applicationPath));

      return uri;
    }

    /// <summary>
    /// Opens the settings stream for read.
    /// </summary>
    /// <returns>
    /// Stream, can return <b>null</b>.
    /// </returns>
    public Stream OpenRead()
    {
      // CheckFileValidity may rename a corrupt file away. In that case this returns null, as it
      // does for a missing file.
      if (File.Exists(_fileName) && CheckFileValidity())
      {
        return File.OpenRead(_fileName);
      }
      else
      {
        return null;
      }
    }

    /// <summary>
    /// Opens the settings stream for edit.
    /// </summary>
    /// <returns>
    /// Not <b>null</b>, can return expression.
    /// </returns>
    public Stream OpenWrite()
    {
      if (!CanWrite())
      {
        throw new InvalidOperationException(string.Format("The file {0} is set to readonly in configuration.", _fileName));
      }

      // The backup is copied before truncation, so the previous valid content survives a failed
      // write. A corrupt file is moved aside by the validity check, and the code then falls
      // through to create a new file.
      if (File.Exists(_fileName) && CheckFileValidity())
      {
        CreateBackup();
        return new FileStream(_fileName, FileMode.Truncate, FileAccess.Write, FileShare.Write);
      }

      string dir = Path.GetDirectoryName(_fileName);
      if (!Directory.Exists(dir))
      {
        Directory.CreateDirectory(dir);
      }

      // CreateNew throws if the file appeared after the check above.
      return new FileStream(_fileName, FileMode.CreateNew, FileAccess.Write, FileShare.Write);
    }

    /// <summary>
    /// Determines if file can be written to.
    /// </summary>
    /// <returns></returns>
    public bool CanWrite()
    {
      if (_readonly)
        return false;

      // CanWrite proves writability by actually opening the file for writing. It creates the
      // directory as a side effect and leaves that directory in place.
      Stream stream = null;

      bool fileExists = File.Exists(_fileName);
      try
      {
        string dir = Path.GetDirectoryName(_fileName);
        if (!Directory.Exists(dir))
        {
          Directory.CreateDirectory(dir);          
        }

        stream = File.OpenWrite(_fileName);
        return true;
      }
      catch (Exception)
      {
        return false;
      }
      finally
      {
        if (stream != null)
        {
          stream.Close();
        }

        // A file that this probe created is deleted again, so a check never leaves an empty
        // settings file behind.
        if (!fileExists && File.Exists(_fileName))
        {
          File.Delete(_fileName);
        }
      }
    }

    /// <summary>
    /// Gets the <see cref="System.String"/> with the specified key.
    /// </summary>
    public string this[string key]
    {
      get
      {
        string result;
        if (_parameters.TryGetValue(key, out result))
        {
          return result;
        }
        // Unknown keys give an empty string, never null.
        return string.Empty;
      }
    }

    private static string GetString(Dictionary<string, string> parameters, string key)
    {
      string result;
      if (parameters.TryGetValue(key, out result))
      {
        return result;
      }
      return null;
    }

    private static bool GetBool(Dictionary<string, string> parameters, string key)
    {
      string s;
      bool result;
      if (parameters.TryGetValue(key, out s) && Boolean.TryParse(s, out result))
      {
        return result;
      }

      // A missing or unparsable "readonly" value means writable.
      return false;
    }

    private bool CheckFileValidity()
    {
      using (var stream = File.OpenRead(_fileName))
      {
        try
        {
          var doc = new XmlDocument();
          doc.XmlResolver = null;
          // The XmlResolver is null, so loading does not fetch external resources. Any parse
          // failure counts as corruption.
          doc.Load(new StreamReader(stream, Encoding.UTF8));
          return true;
        }
        catch (Exception)
        {
          CoreLogger.Error(string.Format("The {0} file is corrupted.", _fileName));
          // The stream is closed before DeleteCorrupted tries to move the file, because an open
          // handle would block the move.
          stream.Close();

          var result = DeleteCorrupted();
          if (!string.IsNullOrEmpty(result))
            CoreLogger.Error(string.Format("The corrupted {0} file has been renamed to {1}.", _fileName, result));
        }

        return false;
      }
    }

    /// <summary>
    /// Returns the backup name, or an empty string when the file parses, is read-only or cannot be
    /// moved.
    /// </summary>
    private string DeleteCorrupted()
    {
      // check if is not corrupted
      bool corrupted = false;
      try
      {
        if (File.Exists(_fileName))
        {
          using (var stream = File.OpenRead(_fileName))
          {
            var doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(new StreamReader(stream, Encoding.UTF8));
          }
        }
      }
      catch
      {
        corrupted = true;
      }

      // action
      if (!corrupted || !CanWrite())
        return string.Empty;

      string backupFile = _fileName + "-Corrupted.bak";
      // Picks the first free name: -Corrupted.bak, then -Corrupted-1.bak, -Corrupted-2.bak and so
      // on.
      for (int i = 1; File.Exists(backupFile); i++)
        backupFile = string.Format("{0}-Corrupted-{1}.bak", _fileName, i);

      try
      {
        File.Move(_fileName, backupFile);
        return backupFile;
      }
      catch
      {
        return string.Empty;
      }
    }

    private void CreateBackup()
    {
      string backupFile = _fileName + ".bak";

      // create backup
      try
      {
        // Overwrites the single .bak file. A failed copy is only logged, and the write still
        // proceeds.
        File.Copy(_fileName, backupFile, true);
      }
      catch (Exception ex)
      {
        CoreLogger.Error(String.Format("Backup file {0} could not be created.", backupFile), ex);
      }
    }

  }
}
