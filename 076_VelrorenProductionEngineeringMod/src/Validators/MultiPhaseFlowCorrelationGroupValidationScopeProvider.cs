/*
 * Decides which flow correlations enter a validation run. The public GetValidationScope keeps the
 * qualified objects whose final element is a MultiPhaseFlowCorrelation and primes their properties
 * for the length of the loop. Correlations that are not good go into deletedItems, and the rest go
 * to the protected GetValidationScope. That method returns a ValidationItem for the correlation,
 * moves it to itemsOutOfScope, or drops it.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
   public class MultiPhaseFlowCorrelationGroupValidationScopeProvider : IGroupValidationScopeProvider
   {
      public virtual System.Type GetSourcedObject()
      {
         return typeof( MultiPhaseFlowCorrelation );
      }

      public virtual IEnumerable<ValidationItem> GetValidationScope( IEnumerable<IValidation> activeRootObjects, IEnumerable<IFullyQualifiedObject> rootObjects, List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems, [NotNull] IValidationScopeFinder finder, string pathToTarget )
      {
         // Materialised so that the same set is both primed and iterated.
         var allValidationStep = rootObjects.Where( x => x.Final is MultiPhaseFlowCorrelation ).ToList();

         //prime all flow correlations
         var allRootFluidProfiles =
            allValidationStep.Select( x => x.Final )
                   .Cast<MultiPhaseFlowCorrelation>()
                   .ToList();

         // Priming covers the whole loop, and the results list is filled eagerly, so no
         // correlation is read after the scope ends.
         using( FacadeAccessor.PrimeProperties( allRootFluidProfiles ) )
         {
            List<ValidationItem> results = new List<ValidationItem>();
            foreach( var qualifiedObject in allValidationStep )
            {
               // Final was already matched against MultiPhaseFlowCorrelation in the filter, so
               // this cast yields a correlation.
               var correlation = qualifiedObject.Final as MultiPhaseFlowCorrelation;
               if( !correlation.IsGood )
               {
                  deletedItems.Add( correlation );
                  continue;
               }

               results.AddRange( GetValidationScope( itemsOutOfScope, qualifiedObject, pathToTarget ) );
            }
            return results;
         }
      }

      /// <summary>
      /// Returns nothing for a null path, a last element that is not a correlation, or a root that
      /// is not IValidation.
      /// </summary>
      protected static IEnumerable<ValidationItem> GetValidationScope( List<ValidationItem> itemsOutOfScope, IFullyQualifiedObject qualifiedObject, string pathToTarget )
      {
         if( pathToTarget == null )
            return Enumerable.Empty<ValidationItem>();

         var flowCorrelation = qualifiedObject.Last() as MultiPhaseFlowCorrelation;

         if( flowCorrelation == null )
            return Enumerable.Empty<ValidationItem>();

         var rootObject = qualifiedObject.Root as IValidation;

         if( rootObject == null )
            return Enumerable.Empty<ValidationItem>();

         // A correlation that is its own root is skipped unless CanValidateItself is set.
         if( !flowCorrelation.CanValidateItself && ( rootObject as MultiPhaseFlowCorrelation ) == flowCorrelation )
            return Enumerable.Empty<ValidationItem>();

         var item = new ValidationItem( flowCorrelation, rootObject, pathToTarget );
         // Only a validation-context item is returned; any other item is recorded as out of scope
         // and yields nothing here.
         if( flowCorrelation.IsValidationContextItem() )
            return new[] { item };


         itemsOutOfScope.Add( item );
         return Enumerable.Empty<ValidationItem>();
      }
   }
}
