using System;
using System.Collections.Generic;

namespace Velroren.Petrel.Log.IO.Las
{
    /// <summary>
    /// Defines methods that must be implemented in section
    /// providers.
    /// </summary>
    public interface ISectionProvider
    {
        /// <summary>
        /// The section token this provider handles.
        /// </summary>
        string Token { get; }
        /// <summary>
        /// Errors are returned through the out collection, so a caller must check it as well as the
        /// result.
        /// </summary>
        SectionInfo LoadSectionInfo(LasConfiguration configuration, string data, out ICollection<Exception> errors);
    }
}
