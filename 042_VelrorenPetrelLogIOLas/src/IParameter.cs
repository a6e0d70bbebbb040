/*
 * Describes a parameter read from a LAS file: its name, unit, description, declared data type and
 * format, its index, and a settable parent. It also links to associated parameters, associated
 * channels and association names left unidentified.
 */
using Velroren.Petrel.Log.Basics;
using System;
namespace Velroren.Petrel.Log.IO.Las
{
    /// <summary>
    /// Defines methods that must be implemented by parameters.
    /// </summary>
    public interface IParameter
    {
        string Name { get; }
        string DisplayName { get; }
        object Parent { get; set; }
        string Unit { get; }
        string Description { get; }
        Type DataType { get; }
        string Format { get; }
        int Index { get; }
        NamedIndexCollection<IParameter> AssociatedParameters { get; }
        NamedIndexCollection<Velroren.Petrel.Log.Basics.IChannel> AssociatedChannels { get; }
        NamedIndexCollection<String> UnidentifiedAssociations { get; }

        /// <summary>
        /// The generic GetValue returns the value typed as TElementType, and the non-generic
        /// overload returns it as object.
        /// </summary>
        TElementType GetValue<TElementType>();

        object GetValue();
    }
}
