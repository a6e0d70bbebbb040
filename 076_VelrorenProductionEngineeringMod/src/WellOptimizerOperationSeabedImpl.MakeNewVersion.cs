/*
 * Creates a new version of a well optimizer operation by building a fresh object of the same kind
 * in a destination data source and copying this object's root dictionary part into it. The method
 * first asks the host's admin for this object's facade accessor, creates the new domain object
 * through it, and converts that facade back to its implementation type. If the source has a root
 * part, the copy gets its own root part, a version label and a fixed list of values read key by
 * key from the source. The copy is returned whether or not anything was copied.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public partial class WellOptimizerOperationSeabedImpl : OperationSeabedImpl, IImplWellOptimizerOperation, IImplOperation, IImplModelItem, IDomainObjectImpl
	{
		/// <summary>
		/// Returns the new copy as an IVersionableImpl. versionInfo becomes the copy's version
		/// label, and destinationDataSource decides where the copy is created, so the copy may live
		/// in a different data source from this object. The copy is created before this object's
		/// data is checked, so a new object exists in the destination even when there is nothing to
		/// copy.
		/// </summary>
		public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource destinationDataSource)
		{
			WellOptimizerOperationSeabedImpl wellOptimizerOperationSeabedImpl = null;
			// The accessor is looked up from this instance and cast to
			// WellOptimizerOperationAccessor, so the new object is created as the same operation
			// kind. The cast throws InvalidCastException if the admin returns any other accessor
			// type. Create receives an empty argument array rather than null.
			IDomainObject domainObject = ((WellOptimizerOperationAccessor)base.Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
			// Create yields a facade IDomainObject. ToImpl maps it back to its implementation so
			// the copy's root part can be reached, and the cast to this class lets the method call
			// the copy's GetRootPart directly.
			wellOptimizerOperationSeabedImpl = (WellOptimizerOperationSeabedImpl)base.Accessor.Host.Admin.ToImpl<IImplWellOptimizerOperation>(domainObject);
			// ReturnNull asks for the existing root part without creating one. A source with no
			// root part is therefore left untouched, and the copy is returned with no root data
			// set here.
			if (base.GetRootPart(EntityCreateOption.ReturnNull) != null)
			{
				// On the copy, CreateIfUnavailable makes sure a root part exists before any Set,
				// because the freshly created object may not have one yet.
				IDictionaryObjectEx rootPart = wellOptimizerOperationSeabedImpl.GetRootPart(EntityCreateOption.CreateIfUnavailable);
				// The version label is written first, under its own key. It is the only value here
				// that comes from the caller rather than from the source.
				rootPart.Set(StringDecoder.Decode("", 12496), versionInfo);
				// From here on, each line reads one value from the source root part and writes it
				// under a key built from the same StringDecoder.Decode arguments on both sides, so
				// the value lands under the key it was read from. The value is passed along
				// exactly as Get returns it, with no conversion or null check. Each line fetches
				// the source root part again with ReturnNull, and the check at the top guards only
				// the first fetch.
				rootPart.Set(StringDecoder.Decode("", 59244), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 59244)));
				rootPart.Set(StringDecoder.Decode("", 28145), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 28145)));
				rootPart.Set(StringDecoder.Decode("", 11836), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 11836)));
				rootPart.Set(StringDecoder.Decode("", 63934), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 63934)));
				rootPart.Set(StringDecoder.Decode("", 52831), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 52831)));
				rootPart.Set(StringDecoder.Decode("", 61793), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 61793)));
				rootPart.Set(StringDecoder.Decode("", 5104), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 5104)));
				rootPart.Set(StringDecoder.Decode("", 11363), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 11363)));
				rootPart.Set(StringDecoder.Decode("", 28321), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 28321)));
				rootPart.Set(StringDecoder.Decode("", 2051), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 2051)));
				rootPart.Set(StringDecoder.Decode("", 15406), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 15406)));
				rootPart.Set(StringDecoder.Decode("", 13170), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 13170)));
				rootPart.Set(StringDecoder.Decode("", 11375), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 11375)));
				rootPart.Set(StringDecoder.Decode("", 13439), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 13439)));
				rootPart.Set(StringDecoder.Decode("", 35115), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 35115)));
				rootPart.Set(StringDecoder.Decode("", 58573), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 58573)));
				rootPart.Set(StringDecoder.Decode("", 21912), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 21912)));
				// To carry another field into the new version, add one more line in this pattern.
				// A field left out of this list is not copied by this method. The Decode arguments
				// on the Set and Get sides must match, or the value moves to a different key in
				// the copy.
				rootPart.Set(StringDecoder.Decode("", 60748), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 60748)));
				rootPart.Set(StringDecoder.Decode("", 61681), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 61681)));
				rootPart.Set(StringDecoder.Decode("", 26628), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 26628)));
				rootPart.Set(StringDecoder.Decode("", 51968), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 51968)));
				rootPart.Set(StringDecoder.Decode("", 23580), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 23580)));
				rootPart.Set(StringDecoder.Decode("", 22079), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 22079)));
				rootPart.Set(StringDecoder.Decode("", 14663), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 14663)));
				rootPart.Set(StringDecoder.Decode("", 56050), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 56050)));
				rootPart.Set(StringDecoder.Decode("", 18651), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 18651)));
				rootPart.Set(StringDecoder.Decode("", 44601), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 44601)));
				rootPart.Set(StringDecoder.Decode("", 3365), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 3365)));
				rootPart.Set(StringDecoder.Decode("", 29644), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 29644)));
				rootPart.Set(StringDecoder.Decode("", 44344), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 44344)));
				rootPart.Set(StringDecoder.Decode("", 52746), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 52746)));
				rootPart.Set(StringDecoder.Decode("", 10168), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 10168)));
				rootPart.Set(StringDecoder.Decode("", 62688), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 62688)));
				rootPart.Set(StringDecoder.Decode("", 35651), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 35651)));
				rootPart.Set(StringDecoder.Decode("", 32005), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 32005)));
				rootPart.Set(StringDecoder.Decode("", 11724), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 11724)));
				rootPart.Set(StringDecoder.Decode("", 45953), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 45953)));
				// Values are copied one at a time. If any Get or Set throws partway, the copy
				// keeps the values already set, the exception leaves the method, and the copy is
				// not returned to the caller even though it was created in the destination.
				rootPart.Set(StringDecoder.Decode("", 11296), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 11296)));
				rootPart.Set(StringDecoder.Decode("", 6274), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 6274)));
				rootPart.Set(StringDecoder.Decode("", 33671), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 33671)));
				rootPart.Set(StringDecoder.Decode("", 13945), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 13945)));
				rootPart.Set(StringDecoder.Decode("", 29042), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 29042)));
				rootPart.Set(StringDecoder.Decode("", 44438), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 44438)));
				rootPart.Set(StringDecoder.Decode("", 44443), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 44443)));
				rootPart.Set(StringDecoder.Decode("", 5008), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 5008)));
				rootPart.Set(StringDecoder.Decode("", 43900), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 43900)));
				rootPart.Set(StringDecoder.Decode("", 56282), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 56282)));
				rootPart.Set(StringDecoder.Decode("", 39544), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 39544)));
				rootPart.Set(StringDecoder.Decode("", 48721), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 48721)));
				rootPart.Set(StringDecoder.Decode("", 37549), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 37549)));
				rootPart.Set(StringDecoder.Decode("", 60238), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 60238)));
				rootPart.Set(StringDecoder.Decode("", 47649), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 47649)));
				// This line follows the same read-and-write pattern and differs only in the
				// arguments passed to Decode.
				rootPart.Set(StringDecoder.Decode("ͻ͍͉͚͉͋̀ͥ́͆ͯ͛ͺ͉͍͜", 808), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("ͻ͍͉͚͉͋̀ͥ́͆ͯ͛ͺ͉͍͜", 808)));
				rootPart.Set(StringDecoder.Decode("", 48277), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 48277)));
				rootPart.Set(StringDecoder.Decode("", 10611), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 10611)));
				rootPart.Set(StringDecoder.Decode("", 42333), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 42333)));
				rootPart.Set(StringDecoder.Decode("", 64568), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 64568)));
				rootPart.Set(StringDecoder.Decode("", 58583), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 58583)));
				rootPart.Set(StringDecoder.Decode("", 38305), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 38305)));
				rootPart.Set(StringDecoder.Decode("", 60711), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 60711)));
				rootPart.Set(StringDecoder.Decode("", 51403), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 51403)));
				rootPart.Set(StringDecoder.Decode("", 33457), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 33457)));
				rootPart.Set(StringDecoder.Decode("", 28960), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 28960)));
				rootPart.Set(StringDecoder.Decode("", 60636), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 60636)));
				rootPart.Set(StringDecoder.Decode("", 44093), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 44093)));
				rootPart.Set(StringDecoder.Decode("", 61567), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 61567)));
				rootPart.Set(StringDecoder.Decode("", 8476), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 8476)));
				rootPart.Set(StringDecoder.Decode("", 52606), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 52606)));
				rootPart.Set(StringDecoder.Decode("", 34312), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 34312)));
				rootPart.Set(StringDecoder.Decode("", 44576), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 44576)));
				rootPart.Set(StringDecoder.Decode("", 27119), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 27119)));
				rootPart.Set(StringDecoder.Decode("", 45048), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 45048)));
				rootPart.Set(StringDecoder.Decode("", 64642), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 64642)));
				rootPart.Set(StringDecoder.Decode("", 50336), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 50336)));
				// This is the last copied value. After it, the copy's root part holds the version
				// label plus the 75 values taken from the source, each under the key it was read
				// from.
				rootPart.Set(StringDecoder.Decode("", 35631), base.GetRootPart(EntityCreateOption.ReturnNull).Get(StringDecoder.Decode("", 35631)));
			}
			// The copy is returned as Create made it in the destination data source, with no
			// further call made on it here. When the source had no root part, it carries none of
			// the copied values or the version label.
			return wellOptimizerOperationSeabedImpl;
		}
	}
}
