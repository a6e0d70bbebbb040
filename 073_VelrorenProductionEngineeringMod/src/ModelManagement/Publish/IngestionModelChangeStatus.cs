/*
 * Change state of a connected model in publish metadata. StringEnumConverter writes each value as
 * its lowercase EnumMember text, such as "added", instead of a number.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Velroren.Production.Engineering.Model.Cloud.ModelManagement.Publish
{
  [JsonConverter(typeof(StringEnumConverter))]
  internal enum IngestionModelChangeStatus
  {
    [EnumMember(Value = "untouched")]
    Untouched,
    
    [EnumMember(Value = "added")]
    Added,
    
    [EnumMember(Value = "deleted")]
    Deleted,
    
    [EnumMember(Value = "updated")]
    Updated
  }
}
