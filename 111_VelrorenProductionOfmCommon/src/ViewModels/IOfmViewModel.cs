using System.Collections.Generic;

using Velroren.Production.Ofm.Common.Interfaces;

using OfmType = Velroren.Production.Ofm.Api.PlugIn.OfmType;

namespace Velroren.Production.Ofm.Common.ViewModels
{
    /// <summary>
    /// interface in use to define a ofm viewmodel
    /// </summary>
    public interface IOfmViewModel : IDisposableObject, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Gets the ofm model.
        /// </summary>
        /// <value>
        /// The ofm model.
        /// </value>
        OfmType OfmModel { get; }

        /// <summary>
        /// Gets the data property names.
        /// </summary>
        /// <value>
        /// The data property names.
        /// </value>
        List<string> DataPropertyNames { get; }
    }
}
