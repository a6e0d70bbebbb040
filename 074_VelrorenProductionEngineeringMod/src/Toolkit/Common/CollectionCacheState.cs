namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
	/// <summary>
	/// Describes how a cache is believed to hold some or all of the corresponding data from the underlying data source.
	/// </summary>
	/// <remarks>
	/// <para>The reason it is a "belief" and we do not hold it as truth is that it might be possible for the cache
	/// and the underlying data source to get out of sync should a lower level create or delete something in the cache
	/// without putting the cache into an "uncached" state.</para>
	/// <para>We would like to avoid <see cref="CollectionCacheState.Uncached"/> as much as possible because that means
	/// that a call to something might result in a query to the underlying data source.</para>
	/// </remarks>
	public enum CollectionCacheState
	{
		///<summary>The cache is believed to be complete, but not necessarily fully resolved.</summary>
		BelievedComplete,
		///<summary><para>The cache is believed to be incomplete and therefore might require a query to be issued to the underlying data source before an object is returned that might be believed to be correct.</para></summary>
		Uncached,

		// Other names that callers give these values.
		AllLoaded = BelievedComplete,
		Cacheable = BelievedComplete,
		Cached = BelievedComplete,
		CacheInitialized = BelievedComplete,
		Complete = BelievedComplete,
		Completed = BelievedComplete,
		EntireCollection = BelievedComplete,
		Filled = BelievedComplete,
		Finished = BelievedComplete,
		FULL = BelievedComplete,
		Full = BelievedComplete,
		FULLY_CACHED = BelievedComplete,
		FullyCached = BelievedComplete,
		FullyRetrieved = BelievedComplete,
		IsModifiedCollection = BelievedComplete,
		Loaded = BelievedComplete,
		LowerBoundIncluded = BelievedComplete,
		NoObjects = BelievedComplete,
		Normal = BelievedComplete,
		Standard = BelievedComplete,
		Valid = BelievedComplete,
		WriteOnCache = BelievedComplete,
		CEntityTestNotNeeded = Uncached,
		Dirty = Uncached,
		DISABLED = Uncached,
		FetchedFromDbOnlyPartially = Uncached,
		ForeignKeyOnly = Uncached,
		Initializing = Uncached,
		IsMissingSome = Uncached,
		LazyLoading = Uncached,
		LIMITED_PAGED_OUT = Uncached,
		Loading = Uncached,
		MUST_NOT_CLEAR = Uncached,
		NotCached = Uncached,
		NotCachedForEver = Uncached,
		NotLoaded = Uncached,
		OnDemand = Uncached,
		OnlyVisited = Uncached,
		Partial = Uncached,
		PartiallyCached = Uncached,
		Unloaded = Uncached,
		Unset = Uncached,
	}
}
