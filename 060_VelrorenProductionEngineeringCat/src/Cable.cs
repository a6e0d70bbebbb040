/*
 * Holds one cable catalog entry with its voltage drop, maximum amperage and GUID as settable
 * values. UserDefined always reads 0 and NameMaxLength always reads null, and both Clone and Copy
 * throw NotSupportedException on every call.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Catalogs
{
    [ExcludeFromCodeCoverage]
    public class Cable : ICable
    {
        #region ICatalogEntity Members

        public int ID { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Has no setter, so nothing can mark a Cable as user-defined.
        /// </summary>
        public int? UserDefined
        {
            get { return 0; }
        }

        public int? NameMaxLength
        {
            get { return null; }
        }

        #endregion

        #region ICable Members

        public double? VoltageDrop { get; set; }

        public double? MaxAmp { get; set; }

        public string GUID { get; set; }

        #endregion

        public object Clone()
        {
                throw new NotSupportedException("Not implemented yet");
        }

        public object Copy()
        {
            throw new NotSupportedException("Not implemented yet");
        }
    }
}
