namespace Velroren.Production.Engineering.Model.StandardDomain.Impl
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.Serialization;

  [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
  [DebuggerStepThrough]
  [DataContract(Name = "InputFileFault", Namespace = "https://Velroren.Production.Simulation.ReaderHost")]
  [Serializable]
  public class InputFileFault : IExtensibleDataObject, INotifyPropertyChanged
  {
    [NonSerialized]
    private ExtensionDataObject extensionDataField;
    [OptionalField]
    private string FilenameField;
    [OptionalField]
    private string InnerExceptionField;

    [Browsable(false)]
    public ExtensionDataObject ExtensionData
    {
      get
      {
        return this.extensionDataField;
      }
      set
      {
        this.extensionDataField = value;
      }
    }

    [DataMember]
    public string Filename
    {
      get
      {
        return this.FilenameField;
      }
      set
      {
        if ((object) this.FilenameField == (object) value)
          return;
        this.FilenameField = value;
        this.RaisePropertyChanged(CoreResourceStrings.FileNameFault);
      }
    }

    [DataMember]
    public string InnerException
    {
      get
      {
        return this.InnerExceptionField;
      }
      set
      {
        if ((object) this.InnerExceptionField == (object) value)
          return;
        this.InnerExceptionField = value;
        this.RaisePropertyChanged(CoreResourceStrings.InnerException);
      }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged(string propertyName)
    {
      PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
      if (propertyChanged == null)
        return;
      propertyChanged(this, new PropertyChangedEventArgs(propertyName));
    }
  }
}
