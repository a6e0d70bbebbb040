using Velroren.Production.Gis.Shape;
using System.Collections.Generic;

namespace Velroren.Production.Gis.Data
{
	/// <summary>
	/// Defines the interface of a general spatial set
	/// </summary>
	public interface ISpatialSet : ISet, IIdentifier, IExtent, IShape
	{
        /// <summary>
        /// Read-only flag saying whether the set is split.
        /// </summary>
        bool Split { get; }
    }
}
