namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Linq;
	using Velroren.Production.Engineering.Model.Infrastructure.Basics;
	using Velroren.Production.Engineering.Model.Infrastructure.Data;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
	using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

	/// <summary>
	/// A Perforation is a type of fluid link between the downhole equipment/tubing and the reservoir.
	/// </summary>
	[Serializable]
	[Description("")]
	[ExcludeFromCodeCoverage]
	public partial class Perforation : FluidLink, IDurableIdAndName, WellCalibration.IWellCalibrationAssignValueFromResult, IPropertyNameFromSubCode, IPerforation
	{
		/// <inheritdoc />
		public override void Initialize(bool isCreate, bool isClone)
		{
			base.Initialize(isCreate, isClone);

			if (isCreate && !isClone)
			{
				this.SandProductionRatio = 0;
				this.SandGrainSize = 0.00025;
			}

			// Cannot control the position of the model change of the underlying Changing event in nu database
			// Should work with it
			this.Changing += (s, o) =>
			{
				// We can't get the changed property, so we should check if BlackOil, Compositional, or MFL fluids have changed
				if (o.PropertyNames.Any(x => x == nameof(this.AssociatedBlackOilFluid)))
				{
					this.RegisterFluidChanged(this.AssociatedBlackOilFluid);
				}

				if (o.PropertyNames.Any(x => x == nameof(this.AssociatedCompositionalFluid)))
				{
					this.RegisterFluidChanged(this.AssociatedCompositionalFluid);
				}

				if (o.PropertyNames.Any(x => x == nameof(this.AssociatedMFLFluid)))
				{
					this.RegisterFluidChanged(this.AssociatedMFLFluid);
				}

				if (o.PropertyNames.Contains(nameof(this.FluidEntryType)))
				{
					if (this.Location == null)
					{
						return;
					}

					DownholeLocation location = (DownholeLocation)this.Location;

					if (location == null)
					{
						return;
					}

					if (this.FluidEntryType == FluidEntryType.Mechanical)
					{
						TransactionHelper.InsideTransaction(location, tn => { location.BottomMeasuredDepth = double.NaN; });
					}
				}
			};

			// When Perf model is enabled, anything related to 
			// Fluid change should also trigger the calibration mode change in Model. So we registered this
			// event.
			if (Model.PwiAsNeededFeature)
			{
				this.RegisterFluidChanged(this.AssociatedBlackOilFluid);
				this.RegisterFluidChanged(this.AssociatedCompositionalFluid);
				this.RegisterFluidChanged(this.AssociatedMFLFluid);
			}

			// In the case where we are deleting this perforation, generally as the result of the delete or clear operation
			// on the Flow Path, we can get distributed completions associated with this one left in an inconsistent state.
			// To fix this, we listen for removals from the test data collection and commit the completion model,
			// so that everything is again in a consistent state.
			if (this.TestData != null)
			{
				this.TestData.CollectionChanged += this.TestData_CollectionChanged;

				IDomainObjectHost dataContext = ServiceDirectory.GetService<IDomainObjectHost>();

				if (dataContext != null)
				{
					PerforationAccessor.GetFacadeAccessor(dataContext).Deleted += this.Perforation_Deleted;
				}

				this.Location.Changed += this.Location_Changed;
			}
		}

		private void Perforation_Deleted(object sender, DomainObjectEventGroup d)
		{
			// Always remember to remove the handlers
			if (this.TestData == null)
			{
				return;
			}

			this.TestData.CollectionChanged -= this.TestData_CollectionChanged;

			IDomainObjectHost dataContext = ServiceDirectory.GetService<IDomainObjectHost>();

			if (dataContext != null)
			{
				PerforationAccessor.GetFacadeAccessor(dataContext).Deleted -= this.Perforation_Deleted;
			}
		}

		private void TestData_CollectionChanged(
		   object sender,
		   System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			if (e.Action != System.Collections.Specialized.NotifyCollectionChangedAction.Remove ||
				this.CompModel == null)
			{
				return;
			}

			using (INuTransaction txn = NuDataManager.NewTransaction())
			{
				txn.Lock(this);
				txn.Lock(this.CompModel);
				this.CompModel.CanCommit(txn);
				txn.Commit();
			}
		}

		// Use this to verify that the associated completion is a distributed completion. Since
		// downhole equipment is used in both a discrete and distributed model we have to check
		// both to see if we are distributed.
		/// <summary>
		/// Determines whether this perforation is a distributed perforation or not.
		/// </summary>
		/// <returns>
		/// True if this perforation is a distributed perforation, false otherwise.
		/// </returns>
		public bool IsDistributedCompletion()
		{
			// Check is distributed completion
			return this.FluidEntryType == FluidEntryType.Distributed &&
				(this.CompModel is DistributedCompletionModel || this.CompModel is TrilinearTransientModel);
		}

		/// <summary>
		/// Gets the ordered perforation flow path nodes. 
		/// Instead of just returning the collection of <see cref="Extension.FlowPathNodes.PerforationFlowPathNode"/> nodes contained in <see cref="Perforation.LinkedNodes"/>, 
		/// we look up flow path nodes associated to the well string and borehole and order them
		/// by top perforation, similarly to what ninja is doing.  Necessary when filling up the 
		/// Solver .input structure (Base_Input).
		/// </summary>
		/// <returns>An ordered collection of <see cref="Extension.FlowPathNodes.PerforationFlowPathNode"/> objects associated to the perforation, 
		/// based on well associated to the perforation via <see cref="Perforation.WellString"/> and <see cref="Velroren.Production.Engineering.Model.StandardDomain.WellString.Borehole"/>.</returns>
		public IEnumerable<Extension.FlowPathNodes.PerforationFlowPathNode> GetOrderedPerforationFlowPathNodes()
		{
			List<Extension.FlowPathNodes.PerforationFlowPathNode> perforationFlowPathNodes = new List<Extension.FlowPathNodes.PerforationFlowPathNode>();

			// For each flow path we want to get the flow path nodes.
			foreach (Extension.FlowPathNodes.FlowPath flowPath in this.WellString.Borehole.FlowPaths)
			{
				IEnumerable<Extension.FlowPathNodes.PerforationFlowPathNode> flowPathNodes = flowPath.OfType<Extension.FlowPathNodes.PerforationFlowPathNode>().Where(p => p.Perforation != null);

				foreach (Extension.FlowPathNodes.PerforationFlowPathNode node in flowPathNodes)
				{
					// If the list doesn't already have this node, because of the same perf name, then we add it.
					if (!perforationFlowPathNodes.Exists(p => p.PerforationName.Equals(node.PerforationName)))
					{
						perforationFlowPathNodes.Add(node);
					}
				}
			}

			// Now we can have the ordered collection of perforation flow path nodes.
			return perforationFlowPathNodes.OrderBy(perfNode => perfNode.TopPerf);
		}

		/// <summary>
		/// Gets the ordered split perforation flow path nodes.
		/// Instead of just returning the collection of <see cref="Extension.FlowPathNodes.PerforationFlowPathNode"/> nodes contained in <see cref="Perforation.LinkedNodes"/>, 
		/// we look up flow path nodes associated to the well string and borehole and order them
		/// by top perforation, similarly to what ninja is doing.  Necessary when filling up the 
		/// Solver .input structure (Base_Input). It also avoids adding twice a flow path node with same properties
		/// in case perforation is split.
		/// </summary>
		/// <returns>An ordered collection of <see cref="Extension.FlowPathNodes.PerforationFlowPathNode"/> objects associated to the perforation, 
		/// based on well associated to the perforation via <see cref="Perforation.WellString"/> and <see cref="Velroren.Production.Engineering.Model.StandardDomain.WellString.Borehole"/>.</returns>
		public IEnumerable<Extension.FlowPathNodes.PerforationFlowPathNode> GetOrderedSplitPerforationFlowPathNodes()
		{
			List<Extension.FlowPathNodes.PerforationFlowPathNode> perforationFlowPathNodes = new List<Extension.FlowPathNodes.PerforationFlowPathNode>();

			// For each flow path we want to get the flow path nodes.
			foreach (Extension.FlowPathNodes.FlowPath flowPath in this.WellString.Borehole.FlowPaths)
			{
				IEnumerable<Extension.FlowPathNodes.PerforationFlowPathNode> flowPathNodes = flowPath.OfType<Extension.FlowPathNodes.PerforationFlowPathNode>().Where(m => m.Perforation != null && m.Perforation.Id == this.Id);

				// If the list doesn't already have this node, in case perf is split, then we add it.
				foreach (Extension.FlowPathNodes.PerforationFlowPathNode node in flowPathNodes)
				{
					if (!perforationFlowPathNodes.Exists(p => p.PerforationName.Equals(node.PerforationName)))
					{
						perforationFlowPathNodes.Add(node);
					}
				}
			}

			// Now we can have the ordered collection of perforation flow path nodes.
			return perforationFlowPathNodes.OrderBy(perfNode => perfNode.TopPerf);
		}

		/// <summary>
		/// Gets all distributed completion.
		/// Both distributed completion completion and trilinear completion are allowed
		/// </summary>
		/// <returns>An enumerable collection containing all the distributed completions 
		/// associated to the perforation; null if perforation is a discrete completion.</returns>
		public IEnumerable<DistributedCompletionModel> GetAllDistributedCompletion()
		{
			if (DataHelper.IsNullObject(this))
			{
				return null;
			}

			if (!DataHelper.IsNullObject(this.CompModel) &&
				!this.InflowModels.Contains(this.CompModel))
			{
				TransactionHelper.InsideTransaction(
					this.CompModel,
					transaction => { this.CompModel.FluidLink = this; });
			}

			// Grab them through the InflowModel. Even if CompModel is a CheckShot perforation this will get the
			// associated distributed completions
			IEnumerable<DistributedCompletionModel> comps = this.InflowModels.OfType<DistributedCompletionModel>().ToList();

			return comps;
		}

		/// <summary>
		/// Gets the fluid ratios.
		/// If this perforation uses fluid overrides, the perforation is returned, 
		/// otherwise the associated fluid is returned. If there is no associated 
		/// fluid, null is returned.
		/// </summary>
		/// <returns>The perforation or the fluid associated with it for fluid ratios.</returns>
		public IFluidRatios GetFluidRatios()
		{
			if (this.UseFluidOverrides)
			{
				return this;
			}

			return this.GetAssociatedFluid(Model.GetCurrentModel()) as IFluidRatios;
		}

		/// <summary>
		/// Assigns the value of a computed result to a property of the object.
		/// Used for well testing.
		/// </summary>
		/// <param name="value">The value of the result.</param>
		/// <param name="propertyKey">The name of the result.</param>
		public void Assign(double value, string propertyKey)
		{
			if (propertyKey == nameof(this.ReservoirPressure))
			{
				TransactionHelper.InsideTransaction(this, transaction => { this.ReservoirPressure = value; });
			}
			else if (propertyKey == nameof(this.ReservoirTemperature))
			{
				TransactionHelper.InsideTransaction(this, transaction => { this.ReservoirTemperature = value; });
			}
		}

		/// <summary>
		/// Gets the property name.
		/// </summary>
		/// <param name="subCode">The sub code.</param>
		/// <returns>The property name</returns>
		public string GetPropertyName(string subCode)
		{
			switch (subCode)
			{
				case "dperf":
					return nameof(this.Diameter);

				case "Pr":
					return nameof(this.ReservoirPressure);

				case "Tr":
					return nameof(this.ReservoirTemperature);

				case "WPr":
					return nameof(this.ReservoirPressure);

				case "WTr":
					return nameof(this.ReservoirTemperature);

				case "lperf":
					return nameof(this.PenetrationDepth);

				case "shots":
					return nameof(this.ShotDensity);

				case "phaseangle":
					return nameof(this.PhaseAngle);

				default:
					return this.CompModel.GetPropertyName(subCode);
			}
		}

		private void Location_Changed(object sender, DomainObjectChangeEventArgs e)
		{
			if (e.PropertyNames.Contains(nameof(DownholeLocation.TopMeasuredDepth)) ||
				e.PropertyNames.Contains(nameof(DownholeLocation.BottomMeasuredDepth)))
			{
				IEnumerable<DistributedCompletionModel> comps = this.GetAllDistributedCompletion();

				foreach (DistributedCompletionModel distComp in comps)
				{
					TransactionHelper.InsideTransaction(distComp, transaction => { distComp.HorizontalWellLength = double.NaN; });
				}
			}
		}

		private void PurgeOtherWellCaches()
		{
			if (this.WellString == null || this.WellString.Borehole == null)
			{
				return;
			}

			if (WorkspaceDataRoot.Current == null || WorkspaceDataRoot.Current.Model == null)
			{
				return;
			}

			WorkspaceDataRoot.Current.Model.WellPropertyChanged(this.WellString.Borehole.WellHead);
		}

		// This method registers the given fluid within the Perforation. When the associated Fluid has changed, the event will be handled by the Perforation to purge the caches.
		private void RegisterFluidChanged(Fluid fluid)
		{
			if (fluid == null)
			{
				return;
			}

			// We need to do this to prevent event registration more than once for the same Fluid object for a given Perforation.
			fluid.FluidChanged -= this.AssociatedFluid_Changed;
			fluid.FluidChanged += this.AssociatedFluid_Changed;
		}

		// This event handler is used to handle the event of the associated fluid object changed. This is subscribed to let the associated
		// perforation object to do some action (e.g. purge the caches) so that the result at the perforation is available.
		private void AssociatedFluid_Changed(object sender, EventArgs e)
		{
			this.PurgeOtherWellCaches();
		}

		#region Generated implementation

		[SuppressMessage("Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Model Generated Code, Only used by nu framework.")]
		[SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1300:ElementMustBeginWithUpperCaseLetter", Justification = "Model Generated Code, Only used by nu framework.")]
		[SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1302:InterfaceNamesMustBeginWithI", Justification = "Model Generated Code, Only used by nu framework.")]
		internal Perforation(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl)
		{
		}

		[SuppressMessage("Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Model Generated Code, Only used by nu framework.")]
		[SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1300:ElementMustBeginWithUpperCaseLetter", Justification = "Model Generated Code, Only used by nu framework.")]
		[SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1302:InterfaceNamesMustBeginWithI", Justification = "Model Generated Code, Only used by nu framework.")]
		internal Perforation(IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl)
		{
		}

		private IImplPerforation GetImplPerforation()
		{
			return (IImplPerforation)this.Implementation;
		}

		/// <summary>
		/// Gets the interface type associated with this Domain object.
		/// </summary>
		[SuppressMessage("Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Model Generated Code, Only used by nu framework.")]
		[SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1300:ElementMustBeginWithUpperCaseLetter", Justification = "Model Generated Code, Only used by nu framework.")]
		[SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1302:InterfaceNamesMustBeginWithI", Justification = "Model Generated Code, Only used by nu framework.")]
		[SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1306:FieldNamesMustBeginWithLowerCaseLetter", Justification = "Model Generated Code, Only used by nu framework.")]
		[SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1310:FieldNamesMustNotContainUnderscore", Justification = "Model Generated Code, Only used by nu framework.")]
		public static Type InterfaceType
		{
			get
			{
				return typeof(IImplPerforation);
			}
		}

		/// <summary>
		/// Gets or sets the Diameter of the Perforation.
		/// </summary>
		/// <value>The Diameter.</value>
		[UnitMeasurementAttribute("Perforation_Diameter")]
		[Description("Perforation Diameter")]
		[Validator(GreaterThanOrEqualTo = 0.0, LessThanOrEqualTo = 0.15)]
		[Sensitivity("dperf", "WCOPTION")]
		[SensitivityResourceKey("SV_Perforation_Diameter")]
		public double Diameter
		{
			get
			{
				return this.GetImplPerforation().Diameter;
			}

			set
			{
				Util.WriteAccess(this);
				this.GetImplPerforation().Diameter = value;
			}
		}

		/// <summary>
		/// Gets or sets the FluidEntryType of the Perforation.
		/// </summary>
		/// <value>The FluidEntryType.</value>
		[Description("Fluid Entry Type")]
		public FluidEntryType FluidEntryType
		{
			get
			{
				return this.GetImplPerforation().FluidEntryType;
			}

			set
			{
				Util.WriteAccess(this);
				this.GetImplPerforation().FluidEntryType = value;
			}
		}

		/// <summary>
		/// Gets or sets the GeometryProfileType of the Perforation.
		/// </summary>
		/// <value>The GeometryProfileType.</value>
		[Description("Geometry profile type, can be horizontal or vertical")]
		public GeometryProfileType GeometryProfileType
		{
			get
			{
				return this.GetImplPerforation().GeometryProfileType;
			}

			set
			{
				Util.WriteAccess(this);
				this.GetImplPerforation().GeometryProfileType = value;
			}
		}

		/// <summary>
		/// Gets or sets the Length of the Perforation.
		/// </summary>
		/// <value>The Length.</value>
		[UnitMeasurementAttribute("Length")]
		[Description("Perforation Length")]
		[Validator(GreaterThanOrEqualTo = 0.0, LessThanOrEqualTo = 3000.0)]
		public double Length
		{
			get
			{
				return this.GetImplPerforation().Length;
			}

			set
			{
				Util.WriteAccess(this);
				this.GetImplPerforation().Length = value;
			}
		}

		/// <summary>
		/// Gets the null object of this Domain object type.
		/// </summary>
		public virtual Perforation NullObject
		{
			get
			{
				return this.FacadeAccessor.Host.Admin.ToFacade<Perforation>((IDomainObjectImpl)null);
			}
		}

		/// <summary>
		/// Gets or sets the PenetrationDepth of the Perforation.
		/// </summary>
		/// <value>The PenetrationDepth.</value>
		[UnitMeasurementAttribute("Penetration_Depth")]
		[Description("Penetration depth of perforation")]
		[Validator(GreaterThanOrEqualTo = 0.0, LessThanOrEqualTo = 3)]
		[Sensitivity("lperf", "WCOPTION")]
		[SensitivityResourceKey("SV_Penetration_depth_of_perforation")]
		public double PenetrationDepth
		{
			get
			{
				return this.GetImplPerforation().PenetrationDepth;
			}

			set
			{
				Util.WriteAccess(this);
				this.GetImplPerforation().PenetrationDepth = value;
			}
		}

		/// <summary>
		/// Gets or sets the PhaseAngle of the Perforation.
		/// </summary>
		/// <value>The PhaseAngle.</value>
		[UnitMeasurementAttribute("Plane_Angle")]
		[Description("Perforation Phase Angle")]
		[Validator(GreaterThanOrEqualTo = 0.0, LessThanOrEqualTo = 1.5707963267948966)]
		[Sensitivity("phaseangle", "WCOPTION")]
		[SensitivityResourceKey("SV_Perforation_Phase_Angle")]
		public double PhaseAngle
		{
			get
			{
				return this.GetImplPerforation().PhaseAngle;
			}

			set
			{
				Util.WriteAccess(this);
				this.GetImplPerforation().PhaseAngle = value;
			}
		}

		/// <summary>
		/// Gets or sets the SandGrainSize of the Perforation.
		/// </summary>
		/// <value>The SandGrainSize.</value>
		[UnitMeasurementAttribute("Inside_Diameter")]
		[Description("Sand Grain Size")]
		[Validator(GreaterThanOrEqualTo = 0.0)]
		[DefaultValue(0.00025)]
		public double SandGrainSize
		{
			get
			{
				return this.GetImplPerforation().SandGrainSize;
			}

			set
			{
				Util.WriteAccess(this);
				this.GetImplPerforation().SandGrainSize = value;
			}
		}

		/// <summary>
		/// Gets or sets the SandProductionRatio of the Perforation.
		/// </summary>
		/// <value>The SandProductionRatio.</value>
		[UnitMeasurementAttribute("Salinity")]
		[Description("Sand Production Ratio")]
		[Validator(GreaterThanOrEqualTo = 0.0)]
		[DefaultValue(0)]
		public double SandProductionRatio
		{
			get
			{
				return this.GetImplPerforation().SandProductionRatio;
			}

			set
			{
				Util.WriteAccess(this);
				this.GetImplPerforation().SandProductionRatio = value;
			}
		}

		/// <summary>
		/// Gets or sets the ShotDensity of the Perforation.
		/// </summary>
		/// <value>The ShotDensity.</value>
		[UnitMeasurementAttribute("Perforation_Shot_Density")]
		[Description("Perforation Shot Density")]
		[Validator(GreaterThanOrEqualTo = 0.0, LessThanOrEqualTo = 1300.0)]
		[Sensitivity("shots", "WCOPTION")]
		[SensitivityResourceKey("SV_Perforation_Shot_Density")]
		public double ShotDensity
		{
			get
			{
				return this.GetImplPerforation().ShotDensity;
			}

			set
			{
				Util.WriteAccess(this);
				this.GetImplPerforation().ShotDensity = value;
			}
		}

		/// <inheritdoc />
		[SuppressMessage("Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Model Generated Code, Only used by nu framework.")]
		[SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1300:ElementMustBeginWithUpperCaseLetter", Justification = "Model Generated Code, Only used by nu framework.")]
		[SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1302:InterfaceNamesMustBeginWithI", Justification = "Model Generated Code, Only used by nu framework.")]
		[SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1306:FieldNamesMustBeginWithLowerCaseLetter", Justification = "Model Generated Code, Only used by nu framework.")]
		protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
		{
			dict.Add("dperf", delegate (object me) { return (object)(me as Perforation).Diameter; });
			dict.Add("lperf", delegate (object me) { return (object)(me as Perforation).Length; });
			dict.Add("phaseangle", delegate (object me) { return (object)(me as Perforation).PhaseAngle; });
			dict.Add("shots", delegate (object me) { return (object)(me as Perforation).ShotDensity; });
			dict.Add("perflength", delegate (object me) { return (object)(me as Perforation).PenetrationDepth; });
			dict.Add("FluidEntryType", delegate (object me) { return (object)(me as Perforation).FluidEntryType; });
			dict.Add("GeometryProfileType", delegate (object me) { return (object)(me as Perforation).GeometryProfileType; });
			dict.Add("SandProductionRatio", delegate (object me) { return (object)(me as Perforation).SandProductionRatio; });
			dict.Add("SandGrainSize", delegate (object me) { return (object)(me as Perforation).SandGrainSize; });
			if (!dict.ContainsKey("DurableId"))
			{
				dict.Add("DurableId", delegate (object me) { return (me as Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.OdtDomainObjectBase).DurableId; });
			}
			base.GetAttributeValue(dict);
		}

		/// <inheritdoc />
		[SuppressMessage("Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Model Generated Code, Only used by nu framework.")]
		[SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1300:ElementMustBeginWithUpperCaseLetter", Justification = "Model Generated Code, Only used by nu framework.")]
		[SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1302:InterfaceNamesMustBeginWithI", Justification = "Model Generated Code, Only used by nu framework.")]
		[SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1306:FieldNamesMustBeginWithLowerCaseLetter", Justification = "Model Generated Code, Only used by nu framework.")]
		protected override void OnUncache()
		{
			base.OnUncache();
		}

		/// <inheritdoc />
		[SuppressMessage("Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Model Generated Code, Only used by nu framework.")]
		[SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1300:ElementMustBeginWithUpperCaseLetter", Justification = "Model Generated Code, Only used by nu framework.")]
		[SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1302:InterfaceNamesMustBeginWithI", Justification = "Model Generated Code, Only used by nu framework.")]
		[SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1306:FieldNamesMustBeginWithLowerCaseLetter", Justification = "Model Generated Code, Only used by nu framework.")]
		protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
		{
			dict["dperf"] = (me, value) => (me as Perforation).Diameter = (double)value;
			dict["lperf"] = (me, value) => (me as Perforation).Length = (double)value;
			dict["phaseangle"] = (me, value) => (me as Perforation).PhaseAngle = (double)value;
			dict["shots"] = (me, value) => (me as Perforation).ShotDensity = (double)value;
			dict["perflength"] = (me, value) => (me as Perforation).PenetrationDepth = (double)value;
			dict["FluidEntryType"] = (me, value) => (me as Perforation).FluidEntryType = (FluidEntryType)value;
			dict["GeometryProfileType"] = (me, value) => (me as Perforation).GeometryProfileType = (GeometryProfileType)value;
			dict["SandProductionRatio"] = (me, value) => (me as Perforation).SandProductionRatio = (double)value;
			dict["SandGrainSize"] = (me, value) => (me as Perforation).SandGrainSize = (double)value;
			base.SetAttributeValue(dict);
		}

		/// <inheritdoc />
		[SuppressMessage("Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Model Generated Code, Only used by nu framework.")]
		[SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1300:ElementMustBeginWithUpperCaseLetter", Justification = "Model Generated Code, Only used by nu framework.")]
		[SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1302:InterfaceNamesMustBeginWithI", Justification = "Model Generated Code, Only used by nu framework.")]
		[SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1306:FieldNamesMustBeginWithLowerCaseLetter", Justification = "Model Generated Code, Only used by nu framework.")]
		public override bool Equals(object o)
		{
			Perforation perforation = o as Perforation;
			if (o != null && perforation == null)
			{
				return false;
			}

			return this == perforation;
		}

		/// <inheritdoc />
		[SuppressMessage("Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Model Generated Code, Only used by nu framework.")]
		[SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1300:ElementMustBeginWithUpperCaseLetter", Justification = "Model Generated Code, Only used by nu framework.")]
		[SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1302:InterfaceNamesMustBeginWithI", Justification = "Model Generated Code, Only used by nu framework.")]
		[SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1306:FieldNamesMustBeginWithLowerCaseLetter", Justification = "Model Generated Code, Only used by nu framework.")]
		public override int GetHashCode()
		{
			return this.DurableId.GetHashCode();
		}

		/// <inheritdoc />
		[SuppressMessage("Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Model Generated Code, Only used by nu framework.")]
		[SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1300:ElementMustBeginWithUpperCaseLetter", Justification = "Model Generated Code, Only used by nu framework.")]
		[SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1302:InterfaceNamesMustBeginWithI", Justification = "Model Generated Code, Only used by nu framework.")]
		[SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1306:FieldNamesMustBeginWithLowerCaseLetter", Justification = "Model Generated Code, Only used by nu framework.")]
		public static bool operator !=(Perforation perforation1, Perforation perforation2)
		{
			return !(perforation1 == perforation2);
		}

		/// <inheritdoc />
		[SuppressMessage("Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Model Generated Code, Only used by nu framework.")]
		[SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1300:ElementMustBeginWithUpperCaseLetter", Justification = "Model Generated Code, Only used by nu framework.")]
		[SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1302:InterfaceNamesMustBeginWithI", Justification = "Model Generated Code, Only used by nu framework.")]
		[SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1306:FieldNamesMustBeginWithLowerCaseLetter", Justification = "Model Generated Code, Only used by nu framework.")]
		public static bool operator ==(Perforation perforation1, Perforation perforation2)
		{
			return OdtDomainObjectBase.OperatorEqualEqualHelper<Perforation>(perforation1, perforation2);

		}

		// Custom CreateArgs Code Inline Region Starts
		[ExcludeFromCodeCoverage]
		public class PerforationCreateArgs : ICreateArgs
		{
			private string m_Name;
			public string name
			{
				get
				{
					return this.m_Name;
				}

				set
				{
					this.m_Name = value;
				}
			}
		}

		#endregion
	}
}
