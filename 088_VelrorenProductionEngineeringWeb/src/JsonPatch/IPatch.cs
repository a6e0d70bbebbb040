/*
 * Holds the entries that make up one JSON Patch request.
 */
using System.Collections.Generic;

namespace Velroren.Production.Engineering.WebApi.JsonPatch
{
    public interface IPatch
    {
        IEnumerable<PatchEntry> Entries { get; set; }
    }
}
