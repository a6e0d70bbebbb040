/*
 * Collects the property changes for one node as a list of patch entries, each built from a
 * property name, a value and the node's possible-values flag, and exposes them to the code that
 * sends the patch.
 */
using Velroren.Production.Common.Radix;
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using System.Net.Http;
using Newtonsoft.Json;
using Velroren.Production.Engineering.WebApiClient.Server;

namespace Velroren.Production.Engineering.WebApiClient.Resources.Node
{
   internal class ClientPatch
   {
      public Uri Node { get; private set; }
      public bool IgnorePossibleValuesCheck { get; private set; }

      private List<PatchEntryData> patchEntryData = new List<PatchEntryData>();

      public ClientPatch(Uri node, bool ignorePossibleValuesCheck)
      {
         this.Node = node;
         IgnorePossibleValuesCheck = ignorePossibleValuesCheck;
      }

      public ClientPatch() { }

      public void Modify(string propertyName, DiscriminatedValue effectiveValue)
      {
         // Entries are appended in call order and never merged, so calling Modify twice with one
         // name gives two entries; the first argument is the same constant string for every entry.
         patchEntryData.Add(new PatchEntryData("{7A84AAC0-C749-4F75-B622-0A63AC57EC10}", propertyName, effectiveValue, IgnorePossibleValuesCheck));
      }

      public IEnumerable<IPatchEntryData> GetOperationData()
      {
         return patchEntryData;
      }
   }
}
