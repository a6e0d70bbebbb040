using Velroren.Production.Engineering.Model.Infrastructure.Query;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
	///<summary>Describes how a call to <see cref="IQueryService.GetAll{TFacade}"/> to has data added to the in-memory data cache.</summary>
	public enum EntityCreateOption
	{
		///<summary>Always use the underlying data source as the source of data when getting all domain objects of a particular type.  If somehow an object "vanishes" from the data source but still exists in the in-memory data cache, this object would get removed from the data cache on the next "GetAll".</summary>
		Always,

		///<summary>Only use the underlying data source as the source of data when getting all domain objects of a particular type if the "GetAll" returns a zero count.  In this case, objects will not "vanish" from the cache, but new objects will appear.</summary>
    IfMissing,

		///<summary>Only return what's already in the in-memory data cache.  Don't hit the underlying data source at all.</summary>
    Never
	}
}
