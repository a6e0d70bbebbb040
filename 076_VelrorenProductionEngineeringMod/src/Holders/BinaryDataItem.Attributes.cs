// Written for the build: attribute names that BinaryDataItemSeabedImplAccessor reads on BinaryDataItem
// beside those in StandardDomain.Constants.cs. Each holds its own name (the names of the Seabed model
// are hidden).
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    partial class BinaryDataItem
    {
        internal const string Attribute_Content__DataItemContent = "Attribute_Content__DataItemContent";
        internal const string Attribute_ContentChecksum__DataItemContentChecksum = "Attribute_ContentChecksum__DataItemContentChecksum";
        internal const string Attribute_LockStatus__DataItemLockStatus = "Attribute_LockStatus__DataItemLockStatus";
        internal const string Attribute_MimeType__DataItemMimeType = "Attribute_MimeType__DataItemMimeType";
        internal const string Attribute_Notes__DataItemNotes = "Attribute_Notes__DataItemNotes";
        internal const string Attribute_NumberOfItems__NumberOfItems = "Attribute_NumberOfItems__NumberOfItems";
        internal const string Attribute_ReferenceToken__DataItemReferenceToken = "Attribute_ReferenceToken__DataItemReferenceToken";
        internal const string Attribute_Size__DataItemSize = "Attribute_Size__DataItemSize";
    }
}
