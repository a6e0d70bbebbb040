using System;
using System.Collections.Generic;
using Velroren.Production.Common.Radix;

namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem
{
    /// <summary>
    /// Public interface for a WebApi software property - which might be a field
    /// on the server side that does not store a simple value (e.g. a Uri referencing
    /// another model), and may have interesting metadata (like default units) that
    /// would be nice to know as a WebApi user.
    /// </summary>
    public interface IWebApiProperty
    {
        /// <summary>
        /// Identifies the property on the server; every other member describes it and may be
        /// absent.
        /// </summary>
        Uri Id { get; }

        IStrictOption<string> FieldName { get; }
        IStrictOption<string> DisplayName { get; }
        IStrictOption<string> Description { get; }
        /// <summary>
        /// Unit and Measurement are optional metadata, so a client must handle their absence rather
        /// than assume a default unit.
        /// </summary>
        IStrictOption<IUnitInfo> Unit { get; }
        IStrictOption<IMeasurementInfo> Measurement { get; }

        IWebApiType ValueType { get; }
        /// <summary>
        /// When present, lists the only values the property accepts.
        /// </summary>
        IStrictOption<IEnumerable<string>> RestrictedValues { get; }
    }
}
