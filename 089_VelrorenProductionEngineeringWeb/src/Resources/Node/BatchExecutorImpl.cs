/*
 * Sends locally staged property changes to the server one node at a time. When every node's patch
 * succeeds, it pushes the staged values back through their update callbacks. BatchSequenceImpl
 * wraps its map of effective values in a BatchData and hands it to a BatchExecutor. It then calls
 * Update only on success and always calls Clear afterwards. BatchExecutorImpl walks the nodes and
 * resolves each property identifier to a server property name through an injected function. It
 * collects the values into one ClientPatch per node and passes that patch to an injected request
 * function. The nested map, keyed by node and then by property, is the state these steps share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.Resources;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.Server;

using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.WebApiClient.Resources.Node
{
   [SuppressMessage( "maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Auto-generated code" )]
   public class EffectiveValue
   {
      public EffectiveValue(DiscriminatedValue value, Action<DiscriminatedValue> action)
      {
         Value = value;
         UpdateAction = action;
      }

      public DiscriminatedValue Value { get; private set; }

      public Action<DiscriminatedValue> UpdateAction { get; private set; }

      public void Update()
      {
         UpdateAction(Value);
      }
   }

   internal class BatchData : IBatchData
   {

      /// <summary>
      /// Keyed first by node and then by property identifier, so each node lists each property
      /// identifier at most once.
      /// </summary>
      private readonly Dictionary<Uri, Dictionary<Uri, EffectiveValue>> _nodeToEffectiveValuesMap;

      public BatchData(Dictionary<Uri, Dictionary<Uri, EffectiveValue>> nodeToEffectiveValuesMap)
      {
         // Stores the caller's dictionary itself rather than a copy, so Clear also empties the map
         // that was passed in.
         _nodeToEffectiveValuesMap = nodeToEffectiveValuesMap;
      }

      /// <summary>
      ///    Lists the nodes that participate in the recipe
      /// </summary>
      public IEnumerable<Uri> Nodes
      {
         get { return _nodeToEffectiveValuesMap.Keys; }
      }


      /// <summary>
      ///    Fetches all unique property identifiers that makes up the recipe for a node.
      ///    It is possible to have multiple values assigned to the same property identifier.
      /// </summary>
      public IEnumerable<Uri> GetUniquePropertyIdentifiers(Uri node)
      {
         // An unknown node yields an empty sequence instead of throwing, unlike GetEffectiveValue.
         if (_nodeToEffectiveValuesMap.ContainsKey(node))
         {
            return _nodeToEffectiveValuesMap[node].Keys;
         }
         return Enumerable.Empty<Uri>();
      }

      [SuppressMessage( "maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Auto-generated code" )]
      public DiscriminatedValue GetEffectiveValue(Uri node, Uri property)
      {
         // Throws ArgumentException when either the node or the property is absent; the executor
         // only asks for pairs it got from Nodes and GetUniquePropertyIdentifiers.
         if (_nodeToEffectiveValuesMap.ContainsKey(node))
         {
            Dictionary<Uri, EffectiveValue> effectiveValues = _nodeToEffectiveValuesMap[node];
            if (effectiveValues.ContainsKey(property))
            {
               return effectiveValues[property].Value;
            }
            throw new ArgumentException("Cannot find any values for property " + property);
         }
         throw new ArgumentException("Cannot find any entries for node " + node);
      }


      /// <summary>
      ///    Causes the underlying web API node to update its model givent the themed data
      /// </summary>
      public void Update()
      {
         // Runs every stored callback, node by node and property by property, in dictionary
         // enumeration order.
         foreach (var byNodeEntry in _nodeToEffectiveValuesMap)
         {
            foreach (var byPropertyEntry in byNodeEntry.Value)
            {
               byPropertyEntry.Value.Update();
            }
         }
      }


      /// <summary>
      ///    Clears out all recipe date
      /// </summary>
      public void Clear()
      {
         _nodeToEffectiveValuesMap.Clear();
      }
   }

   internal class BatchExecutorImpl : BatchExecutor
   {
      private readonly Func<ClientPatch, IStatus, IStrictOption<INodePatchResponse>> patchRequestFactory;
      private readonly Func<Uri, IStatus, string> metadataIdToActualPropertyName;

      public BatchExecutorImpl(
         Func<ClientPatch, IStatus, IStrictOption<INodePatchResponse>> PatchRequestFactory,
         Func<Uri, IStatus, string> metadataIdToActualPropertyName
         )
      {
         patchRequestFactory = PatchRequestFactory;
         this.metadataIdToActualPropertyName = metadataIdToActualPropertyName;
      }

      [SuppressMessage( "maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Auto-generated code" )]
      public override bool Execute(IBatchData recipe, IStatus status, bool ignorePossibleValuesCheck)
      {
         // Each node becomes its own patch request. For node A with properties p1 and p2, one
         // ClientPatch with two entries is built and sent once. If a later node fails, requests
         // already sent for earlier nodes stay sent and the method just returns false.
         foreach (Uri node in recipe.Nodes)
         {
            var clientPatch = new ClientPatch(node, ignorePossibleValuesCheck);
            IStrictOption<INodePatchResponse> httpResponse;

            // A node with no properties still produces a patch, with no entries.
            foreach (Uri propertyId in recipe.GetUniquePropertyIdentifiers(node))
            {
               DiscriminatedValue effectiveValue = recipe.GetEffectiveValue(node, propertyId);
               string actualPropertyName = metadataIdToActualPropertyName.Invoke(propertyId, status);

               // A property identifier that resolves to no name stops the whole batch before this
               // node's patch is sent.
               if (string.IsNullOrEmpty(actualPropertyName))
                  return false;

               clientPatch.Modify(actualPropertyName, effectiveValue);
            }

            httpResponse = patchRequestFactory.Invoke(clientPatch, status);
            // An empty option from the request function counts as failure; Execute returns true
            // only when every node's request returned a value.
            if (httpResponse.IsNone)
               return false;
         }
         return true;
      }

   }

   /// <summary>
   ///    A sequence (batch) of modifications of nodes
   /// </summary>
   internal class BatchSequenceImpl : BatchSequence
   {
      private readonly BatchExecutor batchExecutor;

      public BatchSequenceImpl(BatchExecutor batchExecutor)
      {
         this.batchExecutor = batchExecutor;
      }

      public override void Execute(IStatus status)
      {
         // Capture wraps the sequence's own map, so the data that is sent and the data cleared
         // afterwards are the same entries.
         IBatchData data = Capture();

         bool batchExecutionResult = batchExecutor.Execute(data, status, IgnorePossibleValuesCheck);
         var batchData = data as BatchData;
         // If Capture is overridden to return some other IBatchData, the executor still runs, but
         // nothing is applied back or cleared.
         if (batchData == null)
         {
            return;
         }
         // Staged values reach their callbacks only after every patch succeeded; Clear runs either
         // way, so a failed batch discards its staged values.
         if (batchExecutionResult)
         {
            batchData.Update();
         }
         batchData.Clear();
      }

      public override IBatchData Capture()
      {
         return new BatchData(effectiveValues);
      }

      public override void Dispose()
      {
      }
   }
}
