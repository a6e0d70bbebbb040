/*
 * Members shared by every catalog entity: numeric ID, editable name and GUID, UserDefined,
 * NameMaxLength, and cloning through Clone and Copy.
 */
using System;

namespace Velroren.Production.Engineering.Catalogs
{
    public interface ICatalogEntity : ICloneable
    {
        string GUID { get;set; }
        int ID { get; }
        string Name { get; set; }
        int? UserDefined { get; }
        int? NameMaxLength { get; }
        object Copy();
    }
}
