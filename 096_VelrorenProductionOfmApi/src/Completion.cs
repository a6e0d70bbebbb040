/*
 * Models one completion as a workspace item. It stores an alias, planar and geographic
 * coordinates, bottom and completion depths, category values and map-display settings, and links
 * to its wellbore and coordinate units through name references that are resolved on read.
 * Data-contract serialization writes these properties and the wellbore reference in the explicit
 * Order 0 to 16. The unit references and the cached entity carry no DataMember, so they are not
 * written. The class also builds an Entity lazily through IObjectSource<Entity> and can present
 * itself as a one-element sequence.
 */
namespace Velroren.Production.Ofm.Api
{
    using System.Collections.Generic;
	using System.Runtime.Serialization;

	/// <summary>
	/// A completion in a workspace.
    /// </summary>
    [Internals.WorkspaceItemAttribute(Internals.WorkspaceItemType.Completion)]
    [DataContract]
    public sealed class Completion : NamedWorkspaceItem, IEntitySource
	{
        private string _alias;
       
        private double _bottomDepth;
        private CategoryValueSet _categoryValues;
        private double _completionDepth;
        private Entity _entity;
        
        /// <summary>
        /// Serialized at Order 6, between CompletionDepth and Latitude, as a field rather than a
        /// property; Wellbore and WellboreName both read through it.
        /// </summary>
        [DataMember(Order = 6)]
        internal Internals.WorkspaceItemNameReference<Wellbore> WellboreReference;

        private double _xCoordinate;
        private double _yCoordinate;
        private double _latitude;
        private double _longitude;

        // properties specific to map
        private RgbaColor _rgbaColor;
        private double _xCoordinateOriginal;
		private double _yCoordinateOriginal;
        private string _mapLabel;       
        private string _symbolLabel;
        private string _symbolPath;
        private int _symbolId;
		private RgbaColor _symbolColor;

		internal Completion()
			: base()
		{
		}

		/// <summary>
		/// Only this constructor creates CategoryValues, scoped to the workspace of the given id;
		/// the parameterless one leaves it null and every other field at its default.
		/// </summary>
		internal Completion(Internals.WorkspaceItemId id, string name, string alias, uint internalIndex, double xCoordinate, double yCoordinate, double bottomDepth, double completionDepth, double latitude, double longitude)
			: base(id, name, internalIndex)
		{
			this.Alias = alias;
			this.XCoordinate = xCoordinate;
			this.YCoordinate = yCoordinate;
			this.BottomDepth = bottomDepth;
			this.CompletionDepth = completionDepth;
            this.Latitude = latitude;
            this.Longitude = longitude;
            this.CategoryValues = new CategoryValueSet(id.WorkspaceId);
        }

		/// <summary>
		/// Gets the human-readable identifier of the completion. The identifier may not be unique.
		/// </summary>
		[DataMember(Order = 0)]
		public string Alias 
        { 
            get => _alias; 
            internal set => _alias = value;
        }

		/// <summary>
		/// Returns Alias when Workspace.UseAliasAsDisplayName is true and Name otherwise, so with
		/// the flag on two completions can show the same text, since aliases need not be unique.
		/// </summary>
		public string DisplayName
		{ 
            get => Workspace.UseAliasAsDisplayName ? Alias : Name;
		}

		/// <summary>
		/// Gets a set of categorization properties of the completion.
		/// </summary>
		[DataMember(Order = 1)]
		public CategoryValueSet CategoryValues
        { 
            get => _categoryValues;
            internal set => _categoryValues = value; 
        }

        [DataMember(Order = 2)]
		public double XCoordinate 
        {
            get => _xCoordinate; 
            internal set => _xCoordinate = value;
        }

        [DataMember(Order = 3)]
		public double YCoordinate 
        { 
            get => _yCoordinate; 
            internal set => _yCoordinate = value;
        }

        [DataMember(Order = 4)]
		public double BottomDepth 
        { 
            get => _bottomDepth; 
            internal set => _bottomDepth = value;
        }

        [DataMember(Order = 5)]
		public double CompletionDepth 
        { 
            get => _completionDepth; 
            internal set => _completionDepth = value;
        }

        /// <summary>
        /// Resolves the wellbore from WellboreReference on every read instead of holding the object
        /// itself.
        /// </summary>
        public Wellbore Wellbore { get => WellboreReference.Reference; }

        // Properties specific to map
        [DataMember(Order = 7)]
		public double Latitude 
        { 
            get => _latitude;
            internal set => _latitude = value;
        }

		[DataMember(Order = 8)]
		public double Longitude 
        { 
            get => _longitude; 
            internal set => _longitude = value;
        }

		[DataMember(Order = 9)]

        public RgbaColor RgbaColor 
        {
            get => _rgbaColor; 
            internal set => _rgbaColor = value;
        }

		[DataMember(Order = 10)]
		public string MapLabel 
        { 
            get => _mapLabel;
            internal set => _mapLabel = value;
        }

		[DataMember(Order = 11)]
		public string SymbolLabel 
        { 
            get => _symbolLabel;
            internal set => _symbolLabel = value;
        }

		[DataMember(Order = 12)]
		public string SymbolPath 
        { 
            get => _symbolPath;
            internal set => _symbolPath = value;
        }

        [DataMember(Order = 13)]
		public int SymbolId 
        { 
            get => _symbolId; 
            internal set => _symbolId = value;
        }

        [DataMember(Order = 14)]
		public RgbaColor SymbolColor 
        { 
            get => _symbolColor;
            internal set => _symbolColor = value;
        }

        [DataMember(Order = 15)]
		public double XCoordinateOriginal
        {
            get => _xCoordinateOriginal;
            internal set => _xCoordinateOriginal = value;
        }

        [DataMember(Order = 16)]
		public double YCoordinateOriginal
        {
            get => _yCoordinateOriginal;
            internal set => _yCoordinateOriginal = value;          
        }

        internal string WellboreName => WellboreReference.PermanentName;

        /// <summary>
        /// The unit references are not data members, so data-contract deserialization does not
        /// restore them.
        /// </summary>
        public Unit XCoordinateUnit => XCoordUnitReference.Reference;

		public Unit YCoordinateUnit => YCoordUnitReference.Reference;

		/// <summary>
		/// Reuses the cached Entity unless none exists yet or the cached one reports IsFiltered. In
		/// either case it builds a new Entity with a fresh Entity-type id in this completion's
		/// workspace, using the current Name. A filtered entity is therefore replaced, and a later
		/// rename shows only after the next rebuild.
		/// </summary>
		Entity Common.Diagnostics.IObjectSource<Entity>.GetSourcedObject()
		{
            if(_entity == null || _entity.IsFiltered)
			{
				var id = Internals.WorkspaceItemId.New(Id.WorkspaceId, Internals.WorkspaceItemType.Entity);
				_entity = new Entity(id, Name, this);
			}

			return _entity;
		}

		/// <summary>
		/// Lazy iterator that yields only this instance, so one completion can be passed where a
		/// sequence of completions is expected.
		/// </summary>
		internal IEnumerable<Completion> AsEnumerable()
		{
			yield return this;
		}

        internal Internals.WorkspaceItemNameReference<Unit> XCoordUnitReference;
		internal Internals.WorkspaceItemNameReference<Unit> YCoordUnitReference;
    }
}
