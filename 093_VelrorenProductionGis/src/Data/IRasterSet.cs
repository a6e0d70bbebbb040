using Velroren.Production.Gis.Shape;
using Velroren.Production.Gis.Symbol;

namespace Velroren.Production.Gis.Data
{
	/// <summary>
	/// Defines the interface for a set of raster
	/// </summary>
	public interface IRasterSet : ISpatialSet, IIdentifier, IExtent, IShape
	{
        #region Properties

        /// <summary>
        /// Hides IExtent's members with a settable extent of the set's own.
        /// </summary>
        IExtent Extent
        {
	        get;
            set;
        }

        object Custom
        {
            get;
			set;
        }

		/// <summary>
		/// MinValue and MaxValue give the value range, which should satisfy MinValue &lt;=
		/// MaxValue.
		/// </summary>
		double MaxValue
		{
			get;
			set;
		}

		double MinValue
		{
			get;
			set;
		}

		#endregion
    }
}
