/*
 * Creates a new version of a single-point calibration object: a fresh instance is made in a
 * destination data source, then the supplied version information and values from this object's
 * root part are written into the new instance's root part. A second method hands a collection of
 * calibration test data to the inherited collection-cache update, together with a handler method.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
 
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class SinglePointCalibrationSeabedImpl : BlackOilCalibrationSeabedImpl, IImplSinglePointCalibration
    {
        /// <summary>
        /// Returns the implementation behind the newly created facade, which is created in
        /// destinationDataSource rather than in this object's own data source.
        /// </summary>
        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
        {
            // To make a new SinglePointCalibration object we need to create the new object via the SinglePointCalibrationAccessor
            // and then set the relevant properties on this new object with the values that we have on this one.
         {
                SinglePointCalibrationSeabedImpl newImpl = null;
                var newObject = ((SinglePointCalibrationAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
                // Create returns a facade, so the host maps it back to its implementation; the
                // cast throws InvalidCastException if the host maps it to any other implementation
                // type.
                newImpl = (SinglePointCalibrationSeabedImpl)Accessor.Host.Admin.ToImpl<IImplSinglePointCalibration>(newObject);
                // DoNotCreate lets this check run without adding a root part to the source; if the
                // source has none, the new object is returned with no values copied.
                if (GetRootPart(EntityCreateOption.DoNotCreate) != null) {
                    // CreateIfMissing ensures the new object has a root part to write into before
                    // any value is set.
                    var rootDictionary = newImpl.GetRootPart(EntityCreateOption.CreateIfMissing);
                    rootDictionary.Set("", versionInfo);
                    // From here on, each line reads the source root part again and copies one
                    // stored value across, nineteen copies in all after the version information.
                    rootDictionary.Set("", GetRootPart(EntityCreateOption.DoNotCreate).Get(""));
                    rootDictionary.Set("", GetRootPart(EntityCreateOption.DoNotCreate).Get(""));
                    rootDictionary.Set("", GetRootPart(EntityCreateOption.DoNotCreate).Get(""));
                    rootDictionary.Set("", GetRootPart(EntityCreateOption.DoNotCreate).Get(""));
                    rootDictionary.Set("", GetRootPart(EntityCreateOption.DoNotCreate).Get(""));
                    rootDictionary.Set("", GetRootPart(EntityCreateOption.DoNotCreate).Get(""));
                    rootDictionary.Set("", GetRootPart(EntityCreateOption.DoNotCreate).Get(""));
                    rootDictionary.Set("", GetRootPart(EntityCreateOption.DoNotCreate).Get(""));
                    rootDictionary.Set("", GetRootPart(EntityCreateOption.DoNotCreate).Get(""));
                    rootDictionary.Set("", GetRootPart(EntityCreateOption.DoNotCreate).Get(""));
                    rootDictionary.Set("", GetRootPart(EntityCreateOption.DoNotCreate).Get(""));
                    rootDictionary.Set("", GetRootPart(EntityCreateOption.DoNotCreate).Get(""));
                    rootDictionary.Set("", GetRootPart(EntityCreateOption.DoNotCreate).Get(""));
                    rootDictionary.Set("", GetRootPart(EntityCreateOption.DoNotCreate).Get(""));
                    rootDictionary.Set("", GetRootPart(EntityCreateOption.DoNotCreate).Get(""));
                    rootDictionary.Set("", GetRootPart(EntityCreateOption.DoNotCreate).Get(""));
                    rootDictionary.Set("", GetRootPart(EntityCreateOption.DoNotCreate).Get(""));
                    rootDictionary.Set("", GetRootPart(EntityCreateOption.DoNotCreate).Get(""));
                    rootDictionary.Set("", GetRootPart(EntityCreateOption.DoNotCreate).Get(""));
                }
                return  newImpl;
            }
        }
        private CollectionCache<IImplCalibrationTestData> m_testDataPointsCache;

        /// <summary>
        /// Passes the collection to the inherited UpdateCollectionCache along with testDataCache
        /// and OnInputModelDataCollectionItemDeleted as the handler argument.
        /// </summary>
        public virtual void UpdateTestDataPointsCache(System.Collections.Generic.IEnumerable<IImplCalibrationTestData> collection)
        {
            UpdateCollectionCache(testDataCache, collection, OnInputModelDataCollectionItemDeleted);
        }
    }
}
