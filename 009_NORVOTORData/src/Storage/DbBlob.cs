/*
 * Holds named, typed binary payloads, with two subclasses that keep a second form of the data in
 * step with the bytes. DbBlob stores the byte array behind a virtual property, so each subclass
 * can override the setter to refresh its own form. DbFileBlob loads bytes from a disk path and
 * forgets the path when bytes are set directly. It also exposes a static table of known file types
 * that maps collection types to a blob type, extension, browse filter and Documents subfolder, and
 * checks the Windows registry for an open command. DbTextBlob keeps a UTF-8 string and its bytes
 * consistent in both directions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using NORVOTOR.Utilities;

namespace NORVOTOR.Data.Storage
{
  public class DbBlob
  {
    public long   CollectionID    { get; internal set; }
    public long   BlobID          { get; internal set; }

    public string Name            { get; set; }
    public string Type            { get; set; } // (i.e. BlobName)

    private byte[] _binaryData;
    public virtual byte[] BinaryData
    { 
      get { return _binaryData; } 
      set { _binaryData = value; } 
    }

    #region --[Ctor]--------------------------------------------------
    /// <summary>
    /// Both IDs start at -1 and can only be set by code in this assembly, since their setters are
    /// internal.
    /// </summary>
    public DbBlob()
    {
      CollectionID = -1;
      BlobID       = -1;
    }
    public DbBlob(string name, string type) : this()
    {
      Name = name;
      Type = type;
    }
    public DbBlob(string name, string type, byte[] binaryData) : this()
    {
      Name       = name;
      Type       = type;
      BinaryData = binaryData;
    }
    #endregion

    #region --[Methods: Public]--------------------------------------
    /// <summary>
    /// For example, Name "Case1" with Type "MFL File" gives "Case1 (MFL File)"; a null or empty
    /// Type gives "Case1 (&lt;unknown&gt;)".
    /// </summary>
    public override string ToString()
    {
      if (string.IsNullOrEmpty(Type))
      {
        return Name + " (<unknown>)";
      }
      return Name + " (" + Type + ")";
    }
    #endregion
  }

  public class DbFileBlob : DbBlob
  {
    #region --[Properties]-------------------------------------------
    private string _filePath;
    public string FilePath 
    {
      get
      {
        return _filePath;
      }
      // Writes through base.BinaryData rather than the override, because the override would null
      // the path just stored. A missing file, or a null value (File.Exists returns false for it),
      // throws before anything is assigned, so the old path and bytes survive.
      set
      {
        if (File.Exists(value))
        {
          _filePath = value;
          base.BinaryData = File.ReadAllBytes(_filePath);
        }
        else
        {
          throw new FileNotFoundException("Could not populate DbFileBlob.", value);
        }
      } 
    }
      
    public override byte[] BinaryData
    {
      get
      {
        return base.BinaryData;
      }
      // Bytes set directly no longer come from the stored file, so the path is dropped.
      set
      {
        base.BinaryData = value;
        _filePath = null;
      }
    }
    #endregion

    #region --[Ctor]--------------------------------------------------
    /// <summary>
    /// Reads the whole file during construction and throws FileNotFoundException if it does not
    /// exist.
    /// </summary>
    public DbFileBlob(string name, string type, string filePath) : base(name, type)
    {
      FilePath = filePath;
    }
    public DbFileBlob(string name, string type, byte[] binaryData) : base(name, type, binaryData)
    {
    }
    #endregion

    #region --[Methods: Public, Queries + Static]--------------
    public static bool CanSaveBinary(string collectionType)
    {
      string blobType;
      return TryGetBlobType(collectionType, out blobType);
    }

    /// <summary>
    /// Matches collectionType exactly against every entry's CollectionTypes. For example,
    /// "Petro-SIM Data Set" yields "Full SimCase". A null, empty or unmatched input returns false
    /// and leaves blobType as the empty string.
    /// </summary>
    public static bool TryGetBlobType(string collectionType, out string blobType)
    {
      blobType = string.Empty;
      if (!string.IsNullOrEmpty(collectionType))
      {
        var matches = _knownFileTypes.Values.Where(fti => fti.CollectionTypes.Contains(collectionType)).ToArray();
        if (matches.Length > 0)
        {
          blobType = matches[0].BlobType;
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Looks up by blob type (the table key), not by collection type.
    /// </summary>
    public static bool IsRecognizedBlobType(string blobType)
    {
      return (!string.IsNullOrEmpty(blobType)) && _knownFileTypes.ContainsKey(blobType);
    }

    /// <summary>
    /// Indexes the table directly, so an unknown blob type throws KeyNotFoundException;
    /// TryGetExtension returns false instead.
    /// </summary>
    public static string GetExtension(string blobType)
    {
      return _knownFileTypes[blobType].Extension;
    }
    public static bool TryGetExtension(string blobType, out string extension)
    {
      FileTypeInfo fti;
      if (!string.IsNullOrEmpty(blobType) && _knownFileTypes.TryGetValue(blobType, out fti))
      {
        extension = fti.Extension;
        return true;
      }
      extension = null;
      return false;
    }
    
    public static string GetBrowseFilter(string blobType)
    {
      return _knownFileTypes[blobType].BrowseFilter;
    }
    public static bool TryGetBrowseFilter(string blobType, out string browseFilter)
    {
      FileTypeInfo fti;
      if (!string.IsNullOrEmpty(blobType) && _knownFileTypes.TryGetValue(blobType, out fti))
      {
        browseFilter = fti.BrowseFilter;
        return true;
      }
      browseFilter = null;
      return false;
    }

    /// <summary>
    /// Starts at the user's Documents folder and uses the type's subfolder only if it already
    /// exists. For example, "MFL File" gives Documents\Multiflash if present, otherwise Documents
    /// itself; an unknown type throws.
    /// </summary>
    public static string GetBrowsePath(string blobType)
    {
      FileTypeInfo fti = _knownFileTypes[blobType];
      string basePath  = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
      string filePath  = Path.Combine(basePath, fti.MyDocumentsPath);

      if (Directory.Exists(filePath))
      {
        basePath = filePath;
      }
      return basePath;
    }
    public static bool TryGetBrowsePath(string blobType, out string browsePath)
    {
      FileTypeInfo fti;
      if (!string.IsNullOrEmpty(blobType) && _knownFileTypes.TryGetValue(blobType, out fti))
      {
        string basePath = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
        string filePath = Path.Combine(basePath, fti.MyDocumentsPath);

        if (Directory.Exists(filePath))
        {
          basePath = filePath;
        }

        browsePath = basePath;
        return true;
      }
      browsePath = null;
      return false;
    }
    #endregion

    #region --[Window Registry]---------------------------------
    // from stackoverflow: http://stackoverflow.com/questions/814320/find-out-if-an-extension-is-already-registered-in-windows-registry
    public static bool CanLaunch(string blobType)
    {
      string fileExtension;

      // Only blob types from the table can be launched; the extension (e.g. ".mfl") is the key
      // looked up under HKEY_CLASSES_ROOT.
      if (TryGetExtension(blobType, out fileExtension))
      {
        // Find the default file association for the extension.
        string classname = String.Empty;
        using (Microsoft.Win32.RegistryKey Key2 = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(fileExtension))
        {
         if (Key2 != null)
         {
          using (Microsoft.Win32.RegistryKey Key3 = Key2.OpenSubKey(@"shell\open\command"))
          {
           if (Key3 != null)
           {
            // A non-empty default value of the extension's own shell\open\command is enough to
            // answer true.
            if(!String.IsNullOrEmpty((string)Key3.GetValue(String.Empty, String.Empty))) return true;
           }
          }
          // Otherwise the extension key's default value names a class whose key is checked next.
          classname = (string)Key2.GetValue(String.Empty, String.Empty);
         }
        }

        // The class key gets the same shell\open\command test; any missing key or empty value
        // falls through to false.
        if (!String.IsNullOrEmpty(classname))
        {
          // Get the properties of class "classname".
          using (Microsoft.Win32.RegistryKey Key2 = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(classname))
          {
            if (Key2 != null)
            {
              using (Microsoft.Win32.RegistryKey Key3 = Key2.OpenSubKey(@"shell\open\command"))
              {
                if (Key3 != null)
                {
                  if (!String.IsNullOrEmpty((string)Key3.GetValue(String.Empty, String.Empty))) return true;
                }
              }
            }
          }
        }
      }
      return false;
    }

    #endregion

    #region "Private" Fields & Members
    /// <summary>
    /// Each entry describes one blob type; CollectionTypes lets several collection types share it.
    /// </summary>
    private struct FileTypeInfo
    {
      public string[] CollectionTypes { get; set; }
      public string BlobType          { get; set; } // A short name for the blob type (i.e. FilePath)
      public string Extension         { get; set; } // i.e. ".txt"
      public string BrowseFilter      { get; set; }
      public string MyDocumentsPath   { get; set; } // "NORVOTOR\\Petro-SIM Cases"
    }

    /// <summary>
    /// Keyed by BlobType and filled once by the static constructor; all static queries read it
    /// without changing it.
    /// </summary>
    private static Dictionary<string, FileTypeInfo> _knownFileTypes;
    #endregion

    static DbFileBlob()
    {
      // This is a list of recognized DbBlob items within a Case folder/directory.
      // This list contains strings that allow the ADO Persist layer to
      // put a file into the DB, correctly map it in Collection.Type->Object.Type->Blob.Type 
      // (if any relationship is valid), as well as to read it back from the database. 
      // Can the application view or edit these blobs, and do they need to support an 
      // external edit workflow (i.e. Multiflash .MFL files)?
      _knownFileTypes = new Dictionary<string, FileTypeInfo>();

      // Three entries are registered. Each must have a distinct BlobType, because Dictionary.Add
      // throws on a duplicate key, which would fail type initialization and make every use of
      // DbFileBlob throw.
      foreach (FileTypeInfo fti in new []
      {
        new FileTypeInfo() 
        {
          CollectionTypes = new [] 
          {
            "Petro-SIM Full SimCase",
            "Petro-SIM Data Set"
          },
          BlobType        = "Full SimCase",
          Extension       = ".ksc",
          BrowseFilter    = "Petro-SIM Simulation Cases (*.ksc)|*.ksc|All Files (*.*)|*.*",
          MyDocumentsPath = @"NORVOTOR\Petro-SIM Cases"
        },
        new FileTypeInfo() 
        {
          CollectionTypes = new [] 
          {
            "Multiflash Fluid MFL",            
          },
          BlobType        = "MFL File",
          Extension       = ".mfl",
          BrowseFilter    = "Multiflash Files (*.mfl)|*.mfl|All Files (*.*)|*.*",
          MyDocumentsPath = @"Multiflash"
        },
        new FileTypeInfo() 
        {
          CollectionTypes = new [] 
          {
            "Maximus Model"
          },
          BlobType        = "Maximus Model",
          Extension       = ".max",
          BrowseFilter    = "Maximus Models (*.max)|*.max|All Files (*.*)|*.*",
          MyDocumentsPath = @"Maximus"
        },
      })
      {
        _knownFileTypes.Add(fti.BlobType, fti);
      }
    }
  }

  public class DbTextBlob : DbBlob
  {
    public static readonly string TextBlobMarker = "##BLOB";
    public static readonly string TextBlobType   = "Text Value";

    #region --[TextValue: Encode and Decode]--------------------------
    /* Per http://msdn.microsoft.com/en-us/library/system.text.encoding.getstring.aspx:
     *             "In .NET Framework 4 and earlier versions, the Byte[] class implements 
     *              the ICollection interface."
     * */
    private string _textValue = null; // Cache the converted value
    /// <summary>
    /// Returns the cached string instead of decoding BinaryData on each read.
    /// </summary>
    public string TextValue
    {
      get
      {
        return _textValue;
      }
      set
      {
        _textValue  = value;
        // Writes through base.BinaryData so the override does not decode the bytes straight back.
        // A null value makes GetBytes throw ArgumentNullException before the bytes change.
        base.BinaryData = System.Text.Encoding.UTF8.GetBytes(_textValue);
      }
    }
    #endregion

    #region --[BinaryData: Property]---------------------------------
    public override byte[] BinaryData
    { 
      get { return base.BinaryData; } 
      set
      {
        base.BinaryData = value;
        try 
        {
          // Decoding a null array throws. The exception is reported through IAppInfo.EmitException
          // and swallowed, leaving _textValue at its previous value while the bytes are null.
          _textValue = System.Text.Encoding.UTF8.GetString(this.BinaryData);
        }
        catch(Exception exc)
        { 
          IAppInfo.EmitException(exc, null);
        }
      } 
    }
    #endregion

    #region --[Ctors]-------------------------------------------
    /// <summary>
    /// Type is always TextBlobType; the text is encoded to UTF-8 bytes through the TextValue
    /// setter.
    /// </summary>
    public DbTextBlob(string name, string textValue) : base(name, TextBlobType)
    {
      TextValue  = textValue;
    }
    /// <summary>
    /// The base constructor assigns BinaryData, which dispatches to the override above, so
    /// TextValue is decoded from the supplied bytes even though this body is empty.
    /// </summary>
    public DbTextBlob(string name, byte[] binaryData) : base(name, TextBlobType, binaryData)
    {
    }
    #endregion
  }
}
