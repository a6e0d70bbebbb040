/*
 * Declares a map service set reached through a Url, with a Token string, string-keyed Parameters,
 * and family and service-class tags; the set is also an identifiable set, an extent and a shape.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Velroren.Production.Gis.Shape;
using Velroren.Production.Gis.Symbol;

namespace Velroren.Production.Gis.Data
{
	/// <summary>
	/// Defines the interface for a map service set
	/// </summary>
    [ComVisible(false)]
    public interface IMapServiceSet : ISet, IIdentifier, IExtent, IShape
	{
        #region Properties

		MapServiceFamily Family
		{
			get;
			set;
		}

		MapServiceClass ServiceClass
		{
			get;
			set;
		}

		string Url
		{
			get;
			set;
		}

		string Token
		{
			get;
			set;
		}

		Dictionary<string, string> Parameters
		{
			get;
			set;
		}
        #endregion
    }
}
