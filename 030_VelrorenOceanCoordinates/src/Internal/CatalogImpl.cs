namespace Velroren.Ocean.Coordinates.Internal
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using Velroren.Ocean.Core;
	using Velroren.Ocean.Geometry;

	/// <summary>
	/// Implements the <see cref="ICatalog"/> interface.
	/// </summary>
	internal class CatalogImpl : ICatalog, ITransactionLockable
	{
		#region Fields (9) 

		private string m_Name;
		private string m_Description;
		private bool m_IsReadOnly;
		/// <summary>
		/// Each table maps a textual authority code to a list of items, so several distinct items
		/// may share one code.
		/// </summary>
		private Hashtable m_AreaAssociations;
		private Hashtable m_Areas;
		private Hashtable m_CoordinateReferenceSystems;
		private Hashtable m_CartographicTransforms;

		private event EventHandler<CatalogChangeEventArgs> m_Changed;

		private DateTime m_CreationTime;
		private DateTime m_LastUpdateTime;

		private ArrayList m_Added;
		private ArrayList m_Removed;
		private bool m_HoldEvent;

		/// <summary>
		/// Set while a service lookup runs in GetArea so that a nested GetArea call made during
		/// that lookup returns null instead of recursing.
		/// </summary>
		private bool m_DontReEnter;

		/// <summary>
		/// Total over all four tables; kept in step by Add, Remove and Clear rather than recounted.
		/// </summary>
		private int m_Count;	

		private ICoordinateService m_Service;

		#endregion Fields 

		#region Methods (54) 

		/// <summary>
		/// Changes are only queued when someone is subscribed; with no listeners the queues stay
		/// empty and only the update time moves.
		/// </summary>
		private void RecordAsAddedInEventQueue(object item)
		{
			m_LastUpdateTime = DateTime.Now;

			if (m_Changed != null)
			{
				m_Added.Add(item);
				RaiseEvent();
			}
		}

		private void RecordAsRemovedInEventQueue(object item)
		{
			m_LastUpdateTime = DateTime.Now;

			if (m_Changed != null)
			{
				m_Removed.Add(item);
				RaiseEvent();
			}
		}

		/// <summary>
		/// While m_HoldEvent is set, changes keep accumulating in the queues and are delivered as
		/// one event once the hold is released.
		/// </summary>
		private void RaiseEvent()
		{
			//Checks if there are no changes to report and returns.
			if (m_HoldEvent || m_Changed == null)
				return;

			if (m_Added.Count > 0 || m_Removed.Count > 0)
			{
				var info = new CatalogChangeEventArgs(m_Added, m_Removed);
				m_Changed(this, info);

				// The queues are cleared only after the handlers return, so a handler that throws
				// leaves the changes queued for the next event.
				m_Added.Clear();
				m_Removed.Clear();
			}
		}

		private string GetKey(IArea area)
		{
			return area.AuthorityCode.GetTextualRepresentation(); 
		}

		private string GetKey(AreaAssociation areaAssociation)
		{
			// Associations are filed under their object's identity, so an association and the CRS
			// or transform it belongs to share the same key text.
			return "" + areaAssociation.ObjectIdentity.GetTextualRepresentation();
		}

		private string GetKey(AuthorityCode authorityCode)
		{
			return authorityCode.GetTextualRepresentation();
		}

		private string GetKey(ICartographicTransform transform)
		{
			return transform.AuthorityCode.GetTextualRepresentation();
		}

		private string GetKey(ICoordinateReferenceSystem crs)
		{
			return crs.AuthorityCode.GetTextualRepresentation();
		}

		/// <summary>
		/// On a miss this returns a new empty list that is not stored in the table, so callers may
		/// read it but adding to it has no effect on the catalog.
		/// </summary>
		private IList<T> GetCandidates<T>(string key, Hashtable table)
		{
			var candidates = table[key] as IList<T>;
			if (candidates == null)
				candidates = new List<T>();

			return candidates;
		}

		/// <summary>
		/// Duplicates are ignored: an item already in the list for its key is neither counted nor
		/// reported again.
		/// </summary>
		private void Add<T>(string key, T item, Hashtable table)
		{
			// The list is created with capacity 1 and stored before the add, because most keys
			// hold a single item.
			var candidates = table[key] as IList<T>;
			if (candidates == null)
			{
				candidates = new List<T>(1);
				table[key] = candidates;
			}
			else
			{
				if (candidates.Contains(item))
					return;
			}

			m_Count++;
			candidates.Add(item);
			RecordAsAddedInEventQueue(item);
		}

		/// <summary>
		/// Returns false, without changing the count or raising an event, when the key or the item
		/// is missing.
		/// </summary>
		private bool Remove<T>(string key, T item, Hashtable table)
		{
			var candidates = table[key] as IList<T>;

			// Candidates not found.
			if (candidates == null)
				return false;

			bool status = candidates.Contains(item);
			if (!status)
				return false;
			
			m_Count--;
			candidates.Remove(item);
			RecordAsRemovedInEventQueue(item);		
			return true;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CatalogImpl"/> class.
		/// </summary>
		/// <param name="name"></param>
		public CatalogImpl(string name, ICoordinateService service)
		{
			m_Service = service;

			m_Name = name;
			m_Description = string.Empty;
			m_IsReadOnly = false;
			m_DontReEnter = false;
			m_Areas = new Hashtable();
			m_AreaAssociations = new Hashtable();
			m_CoordinateReferenceSystems = new Hashtable();
			m_CartographicTransforms = new Hashtable();

			m_Added = new ArrayList();
			m_Removed = new ArrayList();
			m_HoldEvent = false;

			CreationTime = DateTime.Now;
			// MinValue marks a catalog that has never been changed since it was created.
			LastUpdateTime = DateTime.MinValue;
		}

		/// <summary>
		/// Get the number of objects in the Catalog.
		/// </summary>
		public int Count
		{
			get
			{
				return m_Count;
			}
		}

		/// <summary>
		/// Gets/Sets the Name of the Catalog.
		/// </summary>
		public string Name
		{
			get
			{
				return m_Name;
			}
			set
			{
				m_Name = value;
			}
		}

		/// <summary>
		/// Gets/Sets the Description of the Catalog.
		/// </summary>
		public string Description
		{
			get
			{
				return m_Description;
			}
			set
			{
				m_Description = value;
			}
		}

		/// <summary>
		/// Gets/Set the creation time. The property is settable
		/// in order to allow the creation of a catalog that
		/// corresponds to existing files.
		/// </summary>
		public DateTime CreationTime
		{
			get
			{
				return m_CreationTime;
			}
			set
			{
				m_CreationTime = value;
			}
		}

		/// <summary>
		/// Gets the last update time.
		/// </summary>
		public DateTime LastUpdateTime
		{
			get
			{
				return m_LastUpdateTime;
			}
			set
			{
				m_LastUpdateTime = value;
			}
		}

		/// <summary>
		/// Gets/Sets read-only.
		/// </summary>
		public bool IsReadOnly
		{
			get 
			{
				return m_IsReadOnly;
			}
			set 
			{
				m_IsReadOnly = value;
			}
		}

		/// <summary>
		/// Gets all the areas in the Catalog.
		/// </summary>
		public IEnumerable<IArea> Areas
		{
			get 
			{
				return GetEnumerable<IArea>(m_Areas);
			}
		}

		/// <summary>
		/// Gets all the Area associations in the Catalog.
		/// </summary>
		public IEnumerable<AreaAssociation> AreaAssociations
		{
			get 
			{
				return GetEnumerable<AreaAssociation>(m_AreaAssociations);
			}
		}

		/// <summary>
		/// Gets all the cartographic transforms in the Catalog.
		/// </summary>
		public IEnumerable<ICartographicTransform> CartographicTransforms
		{
			get 
			{
				return GetEnumerable<ICartographicTransform>(m_CartographicTransforms);
			}
		}

		/// <summary>
		/// Gets all the coordinate reference systems in the Catalog.
		/// </summary>
		public IEnumerable<ICoordinateReferenceSystem> CoordinateReferenceSystems
		{
			get 
			{
				return GetEnumerable<ICoordinateReferenceSystem>(m_CoordinateReferenceSystems);
			}
		}

		/// <summary>
		/// Adds an item to the <see cref="ICatalog"/>. 
		/// </summary>
		/// <param name="transform">An item to add to the Catalog.</param>
		public void Add(ICartographicTransform transform)
		{
			ArgumentValidation.CheckForNullReference(transform, "transform");
			PrepareCatalogForChange();

			Add(GetKey(transform), transform, m_CartographicTransforms);
		}

		/// <summary>
		/// Adds an item to the <see cref="ICatalog"/>. 
		/// </summary>
		/// <param name="area">An item to add to the Catalog.</param>
		public void Add(IArea area)
		{
			ArgumentValidation.CheckForNullReference(area, "area");
			PrepareCatalogForChange();

			Add(GetKey(area), area, m_Areas);
		}

		/// <summary>
		/// Adds an item to the <see cref="ICatalog"/>. 
		/// </summary>
		/// <param name="areaAssociation">An item to add to the Catalog.</param>
		public void Add(AreaAssociation areaAssociation)
		{
			ArgumentValidation.CheckForNullReference(areaAssociation, "areaAssociation");
			PrepareCatalogForChange();

			// An object keeps at most one association of each concrete type: a new one of the same
			// type replaces the old one, which is reported as removed.
			string key = GetKey(areaAssociation);
			var candidates = GetCandidates<AreaAssociation>(key, m_AreaAssociations);
			
			AreaAssociation removal = null;
			foreach (var candidate in candidates)
			{
				// if the type of area association is the same we over-write the existing associations.
				if (areaAssociation.GetType() == candidate.GetType())
				{
					removal = candidate;
				}
			}

			if (removal != null)
			{
				// The old association is removed before the new one is added, so listeners see a
				// removal followed by an addition.
				Remove(removal);
			}

			Add(key, areaAssociation, m_AreaAssociations);
		}

		/// <summary>
		/// Adds an item to the <see cref="ICatalog"/>. 
		/// </summary>
		/// <param name="crs">An item to add to the Catalog.</param>
		public void Add(ICoordinateReferenceSystem crs)
		{
			ArgumentValidation.CheckForNullReference(crs, "crs");
			PrepareCatalogForChange();

			Add(GetKey(crs), crs, m_CoordinateReferenceSystems);
		}

		/// <summary>
		/// Copies the content of the given catalog and appends it to this catalog.
		/// </summary>
		/// <param name="other">The other catalog.</param>
		public void Add(ICatalog other)
		{
			ArgumentValidation.CheckForNullReference(other, "other");
			PrepareCatalogForChange();

			// Holds the event so that only one event is generated regardless of the number of
			// changes made in this method.
			bool holdEventStatus = m_HoldEvent;
			// The previous hold state is saved and restored, so a call made inside a transaction
			// lock does not release the hold early.
			m_HoldEvent = true;

			foreach (var item in other.Areas)
				Add(item);

			// Associations go through the replacing Add, so one of the same type coming from the
			// other catalog overwrites the local one.
			foreach (var crsAssociation in other.AreaAssociations)
				Add(crsAssociation);

			foreach (var item in other.CartographicTransforms)
				Add(item);

			foreach (var item in other.CoordinateReferenceSystems)
				Add(item);

			m_HoldEvent = holdEventStatus;
			RaiseEvent();
		}

		/// <summary>
		/// Copies the other catalog onto this catalog.
		/// </summary>
		/// <param name="other">The other catalog.</param>
		public void CopyFrom(CatalogImpl other)
		{
			// A null argument is silently ignored instead of raising an error.
			if (other != null)
			{
				// Check whether this is read only.
				PrepareCatalogForChange();

				// Copy the name.
				this.Name = other.Name;

				// Copy the description.
				this.Description = other.Description;

				// Set the last update time.
				m_LastUpdateTime = DateTime.Now;

				// Holds the event so that only one event is generated regardless of the number of
				// changes made in this method.
				bool holdEventStatus = m_HoldEvent;
				m_HoldEvent = true;

				// Remove all objects that are missing from the other catalog.
				foreach (var item in this.CartographicTransforms)
				{
					if (!other.Contains(item))
					{
						this.Remove(item);
					}
				}

				foreach (var item in this.CoordinateReferenceSystems)
				{
					if (!other.Contains(item))
					{
						this.Remove(item);
					}
				}

				foreach (var item in this.Areas)
				{
					if (!other.Contains(item))
					{
						this.Remove(item);
					}
				}

				foreach (var item in this.AreaAssociations)
				{
					if (!other.Contains(item))
					{
						this.Remove(item);
					}
				}

				// Add the objects missing in this catalog.
				foreach (var item in other.CartographicTransforms)
				{
					if (!this.Contains(item))
					{
						this.Add(item);
					}
				}

				foreach (var item in other.CoordinateReferenceSystems)
				{
					if (!this.Contains(item))
					{
						this.Add(item);
					}
				}

				foreach (var item in other.Areas)
				{
					if (!this.Contains(item))
					{
						this.Add(item);
					}
				}

				foreach (var item in other.AreaAssociations)
				{
					if (!this.Contains(item))
					{
						this.Add(item);
					}
				}

				m_HoldEvent = holdEventStatus;
				RaiseEvent();
			}
		}

		/// <summary>
		/// Clears the entire catalog.
		/// </summary>
		public void Clear()
		{
			PrepareCatalogForChange();

			// Holds the event so that only one event is generated regardless of the number of
			// changes made in this method.
			bool holdEventStatus = m_HoldEvent;
			m_HoldEvent = true;

			// Reports catalog object removal.
			foreach (var item in this.CartographicTransforms)
				RecordAsRemovedInEventQueue(item);

			foreach (var item in this.CoordinateReferenceSystems)
				RecordAsRemovedInEventQueue(item);

			foreach (var item in this.Areas)
				RecordAsRemovedInEventQueue(item);

			foreach (var item in this.AreaAssociations)
				RecordAsRemovedInEventQueue(item);

			// Removals are queued before the tables are cleared, because the enumerations read
			// from those tables.
			m_CartographicTransforms.Clear();
			m_CoordinateReferenceSystems.Clear();
			m_Areas.Clear();
			m_AreaAssociations.Clear();

			m_Count = 0;

			m_HoldEvent = holdEventStatus;
			RaiseEvent();
		}

		/// <summary>
		/// Removes an item from the <see cref="ICatalog"/>.
		/// </summary>
		/// <param name="area">The <see cref="IArea"/> to remove.</param>
		/// <returns>Returns true if element is successfully removed.</returns>
		public bool Remove(IArea area)
		{
			ArgumentValidation.CheckForNullReference(area, "area");
			PrepareCatalogForChange();

			return Remove(GetKey(area), area, m_Areas);
		}

		/// <summary>
		/// Removes an item from the <see cref="ICatalog"/>.
		/// </summary>
		/// <param name="areaAssociation">The <see cref="AreaAssociation"/> to remove.</param>
		/// <returns>Returns true if element is successfully removed.</returns>
		public bool Remove(AreaAssociation areaAssociation)
		{
			ArgumentValidation.CheckForNullReference(areaAssociation, "areaAssociation");
			PrepareCatalogForChange();

			return Remove(GetKey(areaAssociation), areaAssociation, m_AreaAssociations);
		}

		/// <summary>
		/// Removes an item from the <see cref="ICatalog"/>.
		/// </summary>
		/// <param name="transform">The <see cref="ICartographicTransform"/> to remove.</param>
		/// <returns>Returns true if element is successfully removed.</returns>
		public bool Remove(ICartographicTransform transform)
		{
			ArgumentValidation.CheckForNullReference(transform, "transform");
			PrepareCatalogForChange();

			return Remove(GetKey(transform), transform, m_CartographicTransforms);
		}

		/// <summary>
		/// Removes an item from the <see cref="ICatalog"/>.
		/// </summary>
		/// <param name="crs">The <see cref="ICoordinateReferenceSystem"/> to remove.</param>
		/// <returns>Returns true if element is successfully removed.</returns>
		public bool Remove(ICoordinateReferenceSystem crs)
		{
			ArgumentValidation.CheckForNullReference(crs, "crs");
			PrepareCatalogForChange();

			return Remove(GetKey(crs), crs, m_CoordinateReferenceSystems);
		}

		/// <summary>
		/// Gets the <see cref="AreaAssociation"/> associated with the given <see cref="ICoordinateReferenceSystem"/>.
		/// </summary>
		/// <param name="crs">The crs used to search for the associated <see cref="AreaAssociation"/>.</param>
		/// <returns>Returns the found <see cref="AreaAssociation"/> or NULL if there is no association.</returns>
		private AreaAssociation GetAreaAssociation(ICoordinateReferenceSystem crs)
		{
			ArgumentValidation.CheckForNullReference(crs, "crs");

			string key = GetKey(crs);
			var candidates = GetCandidates<AreaAssociation>(key, m_AreaAssociations);
	
			foreach (var candidateAssociation in candidates)
			{
				// Only an exact CoordinateReferenceSystemAreaAssociation matches; subclasses of it
				// are not returned.
				if (candidateAssociation.GetType() == typeof(CoordinateReferenceSystemAreaAssociation))
				{
					return candidateAssociation;
				}
			}

			return null;
		}

		/// <summary>
		/// Gets the <see cref="IArea"/> that is associated with the given
		/// autority code.
		/// </summary>
		/// <param name="ac">The authority code to use when searching 
		/// for the <see cref="IArea"/>.</param>
		/// <returns><returns>Returns the <see cref="IArea"/> if found. Otherwise
		/// NULL.</returns></returns>
		public IArea GetArea(AuthorityCode ac)
		{
			IArea candidateArea = null;

			var candidateAreas = GetCandidates<IArea>(GetKey(ac), m_Areas);
			// When several areas share a code, the first one stored in the list is returned.
			if (candidateAreas != null && candidateAreas.Count > 0)
			{
				// We return the first one in the catalog. This is desired since
				// the branch of the catalog determines the order it always 
				// return the same one.
                return candidateAreas[0];
			}
			   
			return candidateArea;
		}

		/// <summary>
		/// Gets the area that is associated with the given 
		/// <see cref="ICoordinateReferenceSystem"/> through its area association. 
		/// </summary>	
		/// <param name="crs">The <see cref="ICoordinateReferenceSystem"/> used
		/// to return the associated area.</param>
		/// <returns>Returns the <see cref="IArea"/> if a match is found. Otherwise, NULL
		/// is returned.</returns>
		public IArea GetArea(ICoordinateReferenceSystem crs)
		{
			IArea area = null;

			// Inside a service lookup this returns null at once, which stops the service from
			// calling back into this method without end.
			if (!m_DontReEnter)
			{
				AreaAssociation areaAssociation = GetAreaAssociation(crs);
				if (areaAssociation != null)
				{
					area = GetArea(areaAssociation.AreaIdentity);

					// This actually means that we should trigger a service call to get the
					// area.
					if (area == null && m_Service != null)
					{
						m_DontReEnter = true;
						// The lookup by the area's identity is tried first, and the search using
						// the CRS itself is used only when that finds nothing.
						m_Service.GetArea(areaAssociation.AreaIdentity.ToString(), out area);

						// try to locate it using the parameters.
						if (area == null)
						{
							m_Service.GetArea(crs, out area);
						}

						// The flag is reset only on the normal path; if the service throws, it
						// stays set and later GetArea calls return null.
						m_DontReEnter = false;
					}
				}
			}

			return area;
		}

		/// <summary>
		/// Gets the <see cref="AreaAssociation"/> associated with the given <see cref="ICartographicTransform"/>.
		/// </summary>
		/// <param name="transform">The transformation used to search for the associated <see cref="AreaAssociation"/>.</param>
		/// <returns>Returns the found <see cref="AreaAssociation"/> or NULL if there is no association.</returns>
		private AreaAssociation GetAreaAssociation(ICartographicTransform transform)
		{
			ArgumentValidation.CheckForNullReference(transform, "transform");

			string key = GetKey(transform);
			var candidates = GetCandidates<AreaAssociation>(key, m_AreaAssociations);
	
			foreach (var candidateAssociation in candidates)
			{
				if (candidateAssociation.GetType() == typeof(CartographicTransformAreaAssociation))
				{
					return candidateAssociation;
				}
			}

			return null;
		}

		/// <summary>
		/// Gets the area that is associated with the given 
		/// <see cref="ICartographicTransform"/> through its area association. 
		/// </summary>	
		/// <param name="transform">The <see cref="ICartographicTransform"/> which 
		/// associated area will be returned.</param>
		/// <returns>Returns the <see cref="IArea"/> if a match is found. Otherwise, NULL
		/// is returned.</returns>
		public IArea GetArea(ICartographicTransform transform)
		{
			IArea area = null;

			if (!m_DontReEnter)
			{
				AreaAssociation areaAssociation = GetAreaAssociation(transform);
				if (areaAssociation != null)
				{
					area = GetArea(areaAssociation.AreaIdentity);

					// This actually means that we should trigger a service call to get the
					// area.
					if (area == null && m_Service != null)
					{
						m_DontReEnter = true;
						m_Service.GetArea(areaAssociation.AreaIdentity.ToString(), out area);

						// try to locate it using the parameters.
						if (area == null)
						{
							m_Service.GetArea(transform, out area);
						}

						m_DontReEnter = false;
					}
				}
			}

			return area;
		}

		/// <summary>
		/// Gets a value indicating whether the <see cref="ICatalog"/> contains a
		/// particular <see cref="IArea"/>.
		/// </summary>
		/// <param name="area">The <see cref="IArea"/> to search for.</param>
		/// <returns>Returns true if the item was found.</returns>
		public bool Contains(IArea area)
		{
			ArgumentValidation.CheckForNullReference(area, "area");
			return GetCandidates<IArea>(GetKey(area), m_Areas).Contains(area);
		}

		/// <summary>
		/// Gets a value indicating whether the <see cref="ICatalog"/> contains a
		/// particular <see cref="AreaAssociation"/>.
		/// </summary>
		/// <param name="areaAssociation">The <see cref="AreaAssociation"/> to search for.</param>
		/// <returns>Returns true if the item was found.</returns>
		public bool Contains(AreaAssociation areaAssociation)
		{
			ArgumentValidation.CheckForNullReference(areaAssociation, "areaAssociation");

			string key = GetKey(areaAssociation);
			return GetCandidates<AreaAssociation>(key, m_AreaAssociations).Contains(areaAssociation);
		}

		/// <summary>
		/// Gets a value indicating whether the <see cref="ICatalog"/> contains a
		/// particular <see cref="ICartographicTransform"/>.
		/// </summary>
		/// <param name="transform">The <see cref="ICartographicTransform"/> to search for.</param>
		/// <returns>Returns true if the item was found.</returns>
		public bool Contains(ICartographicTransform transform)
		{
			ArgumentValidation.CheckForNullReference(transform, "transform");
			return GetCandidates<ICartographicTransform>(GetKey(transform), m_CartographicTransforms).Contains(transform);
		}

		/// <summary>
		/// Gets a value indicating whether the <see cref="ICatalog"/> contains a
		/// particular <see cref="ICoordinateReferenceSystem"/>.
		/// </summary>
		/// <param name="crs">The <see cref="ICoordinateReferenceSystem"/> to search for.</param>
		/// <returns>Returns true if the item was found.</returns>
		public bool Contains(ICoordinateReferenceSystem crs)
		{
			ArgumentValidation.CheckForNullReference(crs, "crs");
			return GetCandidates<ICoordinateReferenceSystem>(GetKey(crs), m_CoordinateReferenceSystems).Contains(crs);
		}

		/// <summary>
		/// Gets a value indicating whether the <see cref="ICatalog"/> contains a
		/// particular <see cref="IArea"/> given an authority code.
		/// </summary>
		/// <param name="authorityCode">The <see cref="AuthorityCode"/> to search for.</param>
		/// <returns>Returns true if the item was found.</returns>
		public bool ContainsArea(AuthorityCode authorityCode)
		{
			// Answers by code alone; use Contains when a specific instance needs checking.
			return GetCandidates<IArea>((authorityCode).GetTextualRepresentation(), m_Areas).Count > 0;
		}

		/// <summary>
		/// Gets a value indicating whether the <see cref="ICatalog"/> contains a
		/// particular <see cref="ICartographicTransform"/> given an authority code.
		/// </summary>
		/// <param name="authorityCode">The <see cref="AuthorityCode"/> to search for.</param>
		/// <returns>Returns true if the item was found.</returns>
		public bool ContainsCartographicTransform(AuthorityCode authorityCode)
		{
			return GetCandidates<ICartographicTransform>((authorityCode).GetTextualRepresentation(), m_CartographicTransforms).Count > 0;
		}

		/// <summary>
		/// Gets a value indicating whether the <see cref="ICatalog"/> contains a
		/// particular <see cref="ICoordinateReferenceSystem"/> given an authority code.
		/// </summary>
		/// <param name="authorityCode">The <see cref="AuthorityCode"/> to search for.</param>
		/// <returns>Returns true if the item was found.</returns>
		public bool ContainsCoordinateReferenceSystem(AuthorityCode authorityCode)
		{
			return GetCandidates<ICoordinateReferenceSystem>((authorityCode).GetTextualRepresentation(), m_CoordinateReferenceSystems).Count > 0;
		}

		/// <summary>
		/// Returns an array of <see cref="ICartographicTransform"/> associated
		/// with the given authority code.
		/// </summary>
		/// <param name="authorityCode"></param>
		/// <returns></returns>
		public ICartographicTransform[] GetCartographicTransforms(AuthorityCode authorityCode)
		{
			// The cast succeeds because every list built here or returned by GetCandidates is a
			// List<T>.
			return (GetCandidates<ICartographicTransform>(authorityCode.GetTextualRepresentation(), m_CartographicTransforms) as List<ICartographicTransform>).ToArray();
		}

		/// <summary>
		/// Returns an array of <see cref="IArea"/> associated with the given
		/// authority code.
		/// </summary>
		/// <param name="authorityCode"></param>
		/// <returns></returns>
		public IArea[] GetAreas(AuthorityCode authorityCode)
		{
			return (GetCandidates<IArea>(authorityCode.GetTextualRepresentation(), m_Areas) as List<IArea>).ToArray();
		}

		/// <summary>
		/// Returns an array of <see cref="ICoordinateReferenceSystem"/> associated
		/// with the given authority code.
		/// </summary>
		/// <param name="authorityCode"></param>
		/// <returns></returns>
		public ICoordinateReferenceSystem[] GetCoordinateReferenceSystems(AuthorityCode authorityCode)
		{
			return (GetCandidates<ICoordinateReferenceSystem>(authorityCode.GetTextualRepresentation(), m_CoordinateReferenceSystems) as List<ICoordinateReferenceSystem>).ToArray();
		}

		/// <summary>
		/// Indicates whether the given parameter is equal to this object.
		/// </summary>
		/// <param name="other"></param>
		/// <returns></returns>
		public override bool Equals(object other)
		{
			var otherCatalog = other as CatalogImpl;
			if (otherCatalog == null)
				return false;

			// Catalogs are equal when their metadata and their members match; member lists are
			// compared by count and membership.
			if (this == other)
				return true;

			// Compares the names.
			if (this.Name != otherCatalog.Name ||
				this.Description != otherCatalog.Description ||
				this.CreationTime != otherCatalog.CreationTime ||
				this.LastUpdateTime != otherCatalog.LastUpdateTime)
				return false;

			// First we compare the number of contents in the catalog.
			var systems = GetEnumerable<ICoordinateReferenceSystem>(this.m_CoordinateReferenceSystems);
			var otherSystems = otherCatalog.GetEnumerable<ICoordinateReferenceSystem>(otherCatalog.m_CoordinateReferenceSystems);

			// Second we compare the contents of the catalog.
			if (systems.Count != otherSystems.Count)
				return false;

			for (int i = 0; i < systems.Count; i++)
			{
				if (!otherCatalog.Contains(systems[i]))
					return false;
			}

			// First we compare the number of cartographic transforms in the catalog.
			var transforms = this.GetEnumerable<ICartographicTransform>(this.m_CartographicTransforms);
			var otherTransforms = otherCatalog.GetEnumerable<ICartographicTransform>(otherCatalog.m_CartographicTransforms);

			// Second we compare the contents of the catalog.
			if (transforms.Count != otherTransforms.Count)
				return false;

			for (int i = 0; i < transforms.Count; i++)
			{
				if (!otherCatalog.Contains(transforms[i]))
					return false;
			}

			// First we compare the number of areas.
			var areas = this.GetEnumerable<IArea>(this.m_Areas);
			var otherAreas = otherCatalog.GetEnumerable<IArea>(otherCatalog.m_Areas);

			// Second we compare the contents of the catalog.
			if (areas.Count != otherAreas.Count)
				return false;

			for (int i = 0; i < areas.Count; i++)
			{
				if (!otherCatalog.Contains(areas[i]))
					return false;
			}

			// First we compare the number of area associations.
			var associations = this.GetEnumerable<AreaAssociation>(this.m_AreaAssociations);
			var otherAssociations = otherCatalog.GetEnumerable<AreaAssociation>(otherCatalog.m_AreaAssociations);

			// Second we compare the contents of the catalog.
			if (associations.Count != otherAssociations.Count)
				return false;

			for (int i = 0; i < associations.Count; i++)
			{
				if (!otherCatalog.Contains(associations[i]))
					return false;
			}

			return true;
		}

		/// <summary>
		/// Gets the <see cref="System.String"/> representation of this object.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return Name;
		}

		/// <summary>
		/// See: http://msdn.microsoft.com/library/default.asp?url=/library/en-us/cpref/html/frlrfsystemobjectclassgethashcodetopic.asp
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Subscribers to this event will get notification when the Catalog's content changes.
		/// </summary>
		public event EventHandler<CatalogChangeEventArgs> Changed
		{
			add
			{
				m_Changed += value;
			}

			remove
			{
				m_Changed -= value;
			}
		}

		/// <summary>
		/// Gets the <see cref="Catalog"/> ready to be changed.
		/// </summary>
		private void PrepareCatalogForChange()
		{
			// Is the Catalog read-only?
			if (this.IsReadOnly)
				throw new NotSupportedException(string.Format(Resources.ReadOnlyFormat, this.Name));
		}

		/// <summary>
		/// Flattens every per-key list into one new list, which callers can change or enumerate
		/// during edits without touching the tables.
		/// </summary>
		private IList<T> GetEnumerable<T>(Hashtable table)
		{
			var all = new List<T>();

			foreach (DictionaryEntry entry in table)
			{
				if (entry.Value is IList<T>)
				{
					foreach (T item in (IList<T>)entry.Value)
					{
						all.Add(item);
					}
				}
			}

			return all;
		}

		#endregion Methods 

		#region ITransactionLockable Members

		/// <summary>
		/// Rolls back the transaction and clears all modifications
		/// on this database related to it.
		/// </summary>
		/// <param name="transaction"></param>
		public void Abandon(Velroren.Ocean.Core.ITransaction transaction)
		{
			// Cancel transaction is not implemented. From an implementation perspective
			// that requires storing state. It doesn't seem to be very useful. Anyway, the Catalog
			// doesn't have a read-write locking status in the OpendTect database.
			throw new NotImplementedException(); 
		}

		/// <summary>
		/// Commits transaction and takes lock off this database.
		/// </summary>
		/// <param name="transaction"></param>
		public void Commit(Velroren.Ocean.Core.ITransaction transaction)
		{
			// From a read-write locking perspective on commit it sets m_HolEvent to false.
			m_HoldEvent = false;
			
			// It generates an Catalog change event.
			RaiseEvent();
		}

		/// <summary>
		/// Locks the database for the duration of the transaction.
		/// </summary>
		/// <param name="transaction"></param>
		/// <returns></returns>
		public bool Lock(Velroren.Ocean.Core.ITransaction transaction)
		{
			// Events are held from the lock until Commit, which raises a single event for
			// everything changed in the transaction.
			m_HoldEvent = true;
			return true;
		}

		#endregion
	}
}
