using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Serialization;

namespace Velroren.Ocean.Core
{
  /// <summary>
  /// Represents the repository of plugins.
  /// Implements the pattern of the factory to create the plugins.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public interface IRepository
  {
    /// <summary>
    /// Gets or sets the location where the repository stores
    /// packages of plugins.
    /// </summary>
    /// <value>The location.</value>
    string Location { get; set; }

    /// <summary>
    /// Gets the plugins available in the repository
    /// </summary>
    /// <value>The <see cref="IEnumerable{T}"/> collection of <see cref="PluginRuntimeInformation"/>.</value>
    IEnumerable<PluginRuntimeInformation> Plugins { get; }

    /// <summary>
    /// Determines if the repository is ready to be read from.
    /// </summary>
    /// <returns></returns>
    bool IsReady();

    /// <summary>
    /// Gets the exceptions <see cref="Collection{T}"/> <see cref="Exception"/>
    /// that have occured while configuring the repository.
    /// </summary>
    Collection<Exception> Exceptions { get; }
  }
}
