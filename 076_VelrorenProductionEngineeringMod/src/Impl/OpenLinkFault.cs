namespace Velroren.Production.Engineering.Model.StandardDomain.Impl
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Written for the build: the fault the reader host reports when it cannot open its link to the
    /// engine (IReaderService's fault contracts name it beside InputFileFault); no caller reads a
    /// member of it.
    /// </summary>
    [DataContract(Name = "OpenLinkFault", Namespace = "https://Velroren.Production.Simulation.ReaderHost")]
    [Serializable]
    public class OpenLinkFault
    {
    }
}
