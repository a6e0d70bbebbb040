using System;
using System.Collections.Generic;
using System.Linq;
using NORVOTOR.Data.Display;
using NORVOTOR.Data.Reporting;

namespace NORVOTOR.Data.Reporting
{
	/// <summary>
	/// Defines the purpose and target object type, array orientation, and DB query data for
	/// one data element of a report.
	/// </summary>
	public class ReportTemplate : IReportSection
	{
		#region Construction and Copy

		/// <summary>
		/// Initialises a report section template. Not intended for direct use, except for a primary
		/// template defined inline in C# inside a report class.
		/// </summary>
		protected ReportTemplate()
		{
		}

		/// <summary>
		/// Initialises a report section template with the specified owner section template.
		/// </summary>
		/// <exception cref="ArgumentNullException"><paramref name="name"/> is null.</exception>
		/// <exception cref="ArgumentException"><paramref name="name"/> cannot be an empty string.</exception>
		public ReportTemplate(ReportTemplate owner, string name)
		{
			// Name is assigned before any schema is copied, so a later failure in CopySchema still
			// leaves the section named.
			this.Name = name;
			// A shallow copy: the owner's filter and offset lists are shared by reference, not
			// duplicated. A null owner applies the defaults instead: an empty target type,
			// inheritance on and all objects selected.
			this.CopySchema(owner, false);

			// Ensure lists exist for SubSections and Variables
			if (this.SubSections == null) {
				this.SubSections = new List<IReportSection>();
			}
			if (this.Variables == null) {
				this.Variables = new List<IReportVariable>();
			}

			// Add this section to the list of child sections for its owner
			this.RawOwner = owner;
			// Assigned through the property so that RefreshFilters runs now that RawOwner is set;
			// with an owner, the filter getters then read through to the owner's lists.
			this.InheritObjectsFromOwner = true;
			if (owner != null) {
				// Registering with the owner keeps ApplyToAll and deep copies reaching this
				// section; it needs the owner's SubSections list to already exist.
				owner.SubSections.Add(this);
			}
		}

		/// <summary>
		/// Initialises a report section template with the specified owner section template.
		/// </summary>
		/// <exception cref="ArgumentNullException"><paramref name="name"/> is null.</exception>
		/// <exception cref="ArgumentException"><paramref name="name"/> cannot be an empty string.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="targetType"/> is null.</exception>
		/// <exception cref="ArgumentException"><paramref name="targetType"/> cannot be an
		/// empty string.</exception>
		public ReportTemplate(ReportTemplate owner, string name, string targetType)
			: this(owner, name)
		{
			// The target type replaces the value copied from the owner by the chained constructor.
			this.TargetType = targetType;
		}

		/// <summary>
		/// Internal - Initialises a report section template, copying content from the
		/// specified section.
		/// </summary>
		internal ReportTemplate(IReportSection section, bool schemaOnly)
		{
			this.Name = section.Name;
			// A deep copy, so later edits to the source's offset, object and variable filter lists
			// do not reach this copy.
			CopySchema(section, true);

			// If variables and child sections were requested as well
			if (!schemaOnly) {
				if (section.Variables != null) {
					// Each variable is rebuilt from its name, monikers and storage location only;
					// IsArray is not carried across, so it reads false on the copy.
					this.Variables = section.Variables.Select((reportVar) => new ReportVariable(reportVar)).Cast<IReportVariable>().ToList();
				}
				if (section.SubSections != null) {
					// Recursive copy: every child section is deep-copied together with its own
					// variables and children. The copies get no owner, so they do not inherit
					// filters.
					this.SubSections =
						section.SubSections.Select((subSection) => new ReportTemplate(subSection, false))
							.Cast<IReportSection>().ToList();
				}
			}
			// These lists always end up non-null, even when schemaOnly is true or the source has
			// no lists.
			if (this.SubSections == null) {
				this.SubSections = new List<IReportSection>();
			}
			if (this.Variables == null) {
				this.Variables = new List<IReportVariable>();
			}
		}

		/// <summary>
		/// Copies the schema data of the specified section, for initialising this section.
		/// </summary>
		protected void CopySchema(IReportSection section, bool deepCopy)
		{
			try {
				if (section == null) {

					// Apply default values
					this.TargetType = string.Empty;
					// The backing field is set directly so that RefreshFilters does not run in the
					// middle of a copy.
					this._inheritObjectsFromOwner = true;
					this.SelectAllObjects = true;
				}
				else {

					// Copy section type data
					this.TargetType = section.TargetType;
					this.ReportStyle = section.ReportStyle;
					this.Orientation = section.Orientation;
					this.TargetsArray = section.TargetsArray;

					// Copy object/variable inheritance behaviour
					this._inheritObjectsFromOwner = section.InheritObjectsFromOwner;
					this.SelectAllObjects = section.SelectAllObjects;
					this.FilterType = section.FilterType;

					// Copy the DB unit set of the section, leaving it unset if the section has none
					try {
						this.RawDbUnitSet = section.DbUnitSetId;
					}
					catch (InvalidOperationException) {
						this.RawDbUnitSet = null;
					}

					// Copy object/variable selection trace query data
					this.DiagnosticsLevel = section.DiagnosticsLevel;
					// The sink is bound to the source section's AddDiagnostics, so messages from
					// this section go to wherever the source sends them.
					this.DiagnosticsSink = section.AddDiagnostics;
					if (section.OffsetNames != null) {
						this.OffsetNames =  !deepCopy ? section.OffsetNames : section.OffsetNames.ToList();
					}
					if (section.ObjectFilters != null) {
						this.ObjectFilters = !deepCopy ? section.ObjectFilters : section.ObjectFilters.ToList();
					}
					if (section.VariableFilters != null) {
						if (deepCopy) {
							this.VariableFilters = section.VariableFilters.Select((filter) => new ReportFilter(filter)).Cast<IReportFilter>().ToList();
							// This return skips nothing after it, because the finally block still
							// runs and fills in any list that is still null.
							return;
						}
						else {
							this.VariableFilters = section.VariableFilters;
						}
					}
				}
			}
			finally {
				// Whatever path is taken, including an exception, the three filter lists are never
				// left null.
				if (this.OffsetNames == null) {
					this.OffsetNames = new List<string>();
				}
				if (ObjectFilters == null) {
					ObjectFilters = new List<string>();
				}
				if (VariableFilters == null) {
					VariableFilters = new List<IReportFilter>();
				}
			}
		}
		#endregion

		#region Section Properties

		#region Owner

		/// <summary>Gets or sets the owner of the section, without refreshing its filters.</summary>
		protected ReportTemplate RawOwner { get; set; }

		/// <summary>
		/// Gets or sets the owner of the section.
		/// </summary>
		public ReportTemplate Owner
		{
			get { return RawOwner; }
			set
			{
				RawOwner = value;
				// Changing the owner re-applies inherited filters. RawOwner does not do this,
				// which is why the constructors use RawOwner.
				RefreshFilters();
			}
		}

		/// <summary>
		/// Applies the selection filter(s) of this section's owner to the section.
		/// </summary>
		protected virtual void RefreshFilters()
		{
			if (this.InheritObjectsFromOwner) {
				if (this.Owner != null) {
					// These assignments only reach the backing fields, because while inheriting
					// with an owner the getters return the owner's lists anyway.
					this.ObjectFilters = this.Owner.ObjectFilters;
					this.VariableFilters = this.Owner.VariableFilters;
				}
				else {
					// When the section inherits but has no owner, its filters are reset to empty,
					// which discards any locally set values.
					this.ObjectFilters = new List<string>();
					this.VariableFilters = new List<IReportFilter>();
				}
			}
		}

		#endregion

		#region Name

		/// <summary>
		/// Gets or sets a string that is used to describe the template.
		/// </summary>
		public string Name { get; internal set; }

		#endregion

		#region TargetType

		/// <summary>
		/// Gets or sets the type of object that one or more variables queried for this section
		/// will be collected from.
		/// </summary>
		public string TargetType { get; protected set; }

		#endregion

		#region ReportStyle

		/// <summary>
		/// Gets or sets the report style that this section and its siblings and child sections will use.
		/// This method has no effect unless called on a primary template.
		/// </summary>
		public ReportStyle ReportStyle { get; set; }

		#endregion

		#region Orientation

		/// <summary>
		/// Gets or sets the orientation single case values will have in this section and its
		/// sibling and child sections. This method has no effect unless called on a primary
		/// template.
		/// </summary>
		public SingleCaseOrientation Orientation { get; set; }

		#endregion

		#region TargetsArray

		/// <summary>
		/// Gets or sets a value indicating whether the variables of this section
		/// select multiple values per object.
		/// </summary>
		public bool TargetsArray { get; protected set; }

		#endregion	

		#region InheritObjectsFromOwner

		/// <summary>Whether this Section template should inherit object filters and other template setup from its Owner. Default is true.</summary>
		bool _inheritObjectsFromOwner;

		/// <summary>
		/// Gets a value indicating whether the selection filters of this report
		/// will be updated when the same filters are changed on this section's
		/// owning section.
		/// </summary>
		public bool InheritObjectsFromOwner
		{
			get { return _inheritObjectsFromOwner; }
			protected set
			{
				_inheritObjectsFromOwner = value;
				RefreshFilters();
			}
		}

		#endregion

		#region SelectAllObjects

		/// <summary>Whether this Section template queries all objects of the specified type.</summary>
		bool _selectAllObjects;

		/// <summary>
		/// Gets a value indicating whether the section will query all objects
		/// of its target type.  Ignored if this section inherits from its owner.
		/// </summary>
		public bool SelectAllObjects
		{
			get
			{
				// Inheritance applies only while an owner exists; an owner-less section always
				// reports its own field.
				if (this.InheritObjectsFromOwner && this.Owner != null) {
					return this.Owner.SelectAllObjects;
				}
				else {
					return _selectAllObjects;
				}
			}
			protected set { _selectAllObjects = value; }
		}

		#endregion

		#region FilterType

		/// <summary>The behaviour this Section template uses when applying its filters.</summary>
		FilterType _filterType;

		/// <summary>
		/// Gets the behaviour to use when selecting objects to be included in
		/// the report.  Ignored if this section inherits from its owner.
		/// </summary>
		public FilterType FilterType
		{
			get
			{
				if (this.InheritObjectsFromOwner && this.Owner != null)
				{
					return this.Owner.FilterType;
				}
				else {
					return _filterType;
				}
			}
			protected set { this._filterType = value; }
		}

		#endregion

		#region DiagnosticsLevel

		/// <summary>
		/// Gets or sets the level of logging to use when gathering report
		/// data from the database.
		/// </summary>
		public int DiagnosticsLevel { get; set; }

		/// <summary>
		/// Records a diagnostics message from the process of gathering report
		/// data from the database.
		/// </summary>
		public void AddDiagnostics(string diagnostics)
		{
			if (this.DiagnosticsSink != null) {
				this.DiagnosticsSink(diagnostics);
			}
		}

		#endregion

		#region ReportSubSections

		/// <summary>
		/// Gets the child sections of this section.
		/// </summary>
		public IList<IReportSection> SubSections { get; protected set; }

		#endregion

		#region Variables

		/// <summary>
		/// Gets the collection of variables defined for this section.
		/// </summary>
		public IList<IReportVariable> Variables { get; protected set; }

		#endregion

		#region OffsetNames

		/// <summary>
		/// Gets or sets offset names for the report.
		/// </summary>
		public IList<string> OffsetNames { get; protected set; }

		#endregion

		#region ObjectFilters

		/// <summary>Gets or sets the object names that will be included in the query. Only used if Owner == null and has setter, otherwise always overwritten by Owner values.</summary>
		/// <value>The object filters.</value>
		IList<string> _objectFilters;
		/// <summary>
		/// Gets the names of objects to be included in the report results; null
		/// indicates that all objects of the target type will be queried.
		/// </summary>
		public IList<string> ObjectFilters {
			get {
				if (this.InheritObjectsFromOwner && this.Owner != null)
				{
					return this.Owner.ObjectFilters;
				}
				else {
					return _objectFilters;
				}
			}
			protected set { _objectFilters = value; }
		}

		#endregion

		#region VariableFilters

		/// <summary>Gets or sets the name filter(s) that used for data selection.</summary>
		/// <value>The variable filters.</value>
		IList<IReportFilter> _variableFilters;
		/// <summary>
		/// Gets filters that determine whether an object will be included in the
		/// results of this section.
		/// </summary>
		public IList<IReportFilter> VariableFilters
		{
			get
			{
				if (this.InheritObjectsFromOwner && this.Owner != null)
				{
					return this.Owner.VariableFilters;
				}
				else {
					return _variableFilters;
				}
			}
			protected set { _variableFilters = value; }
		}

		#endregion

		#region HiddenSummaryPages

		/// <summary>
		/// Gets the hidden pages that should be read from the database for display
		/// in a new view window.
		/// </summary>
		public SummaryPage[] SummaryPages { get; protected set; }

		#endregion

		#region DbUnitSetId

		/// <summary>Gets or sets the numeric ID of the DB unit set to be used for the report display, or null if it has not been specified.</summary>
		/// <value>The database unit set identifier.</value>
		protected int? RawDbUnitSet { get; set; }

		/// <summary>
		/// Gets or sets the numeric ID of the DB unit set to be used for the
		/// report display.
		/// </summary>
		/// <exception cref="InvalidOperationException"><see cref="DbUnitSetId"/> has not been specified.</exception>
		public virtual int DbUnitSetId
		{
			get
			{
				// See whether a value has been set on the template
				if (!this.RawDbUnitSet.HasValue) {
					// No default unit set exists: reading this before any value has been set or
					// copied throws an exception.
					throw new InvalidOperationException("DbUnitSetId has not been specified");
				}
				else {
					// Retrieve value that has been set for the template
					return this.RawDbUnitSet.Value;
				}
			}
			set
			{
				// All sub-templates share the same value
				ApplyToAll((ReportTemplate tpl) =>
				{
					tpl.RawDbUnitSet = value;
				});
			}
		}

		#endregion

		/// <summary>
		/// Gets or sets an action to invoke when a stepped diagnostics message
		/// is gathered during the process of querying the database for report data.
		/// </summary>
		public Action<string> DiagnosticsSink { get; set; }

		#endregion

		#region Public Methods

		/// <summary>
		/// Applies the specified action to this section and all child sections.
		/// </summary>
		public void ApplyToAll(Action<ReportTemplate> action)
		{
			// Pre-order traversal: the action runs on this section before any of its children.
			action(this);

			// Apply to children of this template
			foreach (ReportTemplate section in
				this.SubSections.Where((subSect) => subSect is ReportTemplate).Cast<ReportTemplate>()) {
				section.ApplyToAll(action);
			}
		}

		/// <summary>
		/// Validates that none of the variables of this template are attempting to
		/// select more than one property value per object, and determines whether
		/// the report will iterate over the data in objects or variables during
		/// single case reporting.
		/// </summary>
		public void ValidateVariables()
		{
			ReportVariable[] reportVars = Variables.Where(v => v is ReportVariable).Cast<ReportVariable>().ToArray();
			// The check only runs when every variable is a ReportVariable; otherwise TargetsArray
			// keeps its previous value. An empty variable list sets it to false.
			if (reportVars.Length == Variables.Count) {
				int arrayVars = reportVars.Where(v => v.IsArray).Count();
				if (arrayVars > 0) {
					// All variables must agree. For example, 3 array variables and 1 non-array
					// variable throws; 4 array variables out of 4 sets TargetsArray to true.
					if (arrayVars == Variables.Count) {
						TargetsArray = true;
					}
					else {
						throw new InvalidOperationException("Cannot mix array and non-array variables in reports.");
					}
				}
				else {
					TargetsArray = false;
				}
			}
		}

		/// <summary>
		/// Returns the name of the template.
		/// </summary>
		public override string ToString()
		{
			return Name;
		}
		#endregion
	}
}
