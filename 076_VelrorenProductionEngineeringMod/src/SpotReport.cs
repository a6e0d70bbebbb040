/*
 * Wraps a spot report as an equipment facade over an implementation object: each report option
 * property reads from that implementation and writes to it, and each write first calls
 * Util.WriteAccess. GetAttributeValue and SetAttributeValue fill name-keyed getter and setter
 * tables over the same properties, so attribute-based code can reach them without knowing the
 * type. A freshly created report starts with FlowMap on. IsValidForSimulation accepts a report
 * only while it is active and has at least one output chosen. GetFileName builds a
 * file-system-safe name for a flow map file from the report and an operation, while hashing uses
 * the durable id and equality is handed to the shared domain-object helper.
 */
using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Newtonsoft.Json;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using System.Linq;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;


namespace Velroren.Production.Engineering.Model.StandardDomain
{
	[Serializable]
	[Description("")]
	[ExcludeFromCodeCoverage]
	public class SpotReport :
		Equipment,
		ISpotReport
	{
		#region Facade
		
		#region Constructors
		
		/* These constructors will be used by the Facade
		 */
		internal SpotReport(
			IFacadeAccessor accessor,
			IDomainObjectImpl domainObjectImpl
			)
			: base(accessor, domainObjectImpl) { }

		/// <summary>
		/// Passes a null accessor to the base, for callers that only have the implementation
		/// object.
		/// </summary>
		internal SpotReport(
			IDomainObjectImpl domainObjectImpl
			)
			: base(null, domainObjectImpl) { }
		
		#endregion

		#region Implementation

		/// <summary>
		/// Casts the base Implementation to the spot report interface and throws
		/// InvalidCastException if it is any other kind, so every property below needs the facade
		/// to be built over an IImplSpotReport.
		/// </summary>
		private IImplSpotReport SpotReportImpl
		{
			get
			{
				return (IImplSpotReport)Implementation;
			}
		}

		/// <summary>
		/// Lets callers find the implementation interface this facade needs without having an
		/// instance.
		/// </summary>
		public static Type InterfaceType
		{
			get
			{
				return typeof(IImplSpotReport);
			}
		}

		#endregion

		#region Properties

		[Description("")]
		public bool CompositionDetails
		{
			get
			{
				return SpotReportImpl.CompositionDetails;
			}
			// Util.WriteAccess(this) runs before the implementation value changes; every setter
			// here keeps that order, and a new property should too.
			set
			{
				Util.WriteAccess(this);
				SpotReportImpl.CompositionDetails = value;
			}
		}

		[Description("")]
		public bool CumulativeValues
		{
			get
			{
				return SpotReportImpl.CumulativeValues;
			}
			set
			{
				Util.WriteAccess(this);
				SpotReportImpl.CumulativeValues = value;
			}
		}

		[Description("")]
		public bool Custom
		{
			get
			{
				return SpotReportImpl.Custom;
			}
			set
			{
				Util.WriteAccess(this);
				SpotReportImpl.Custom = value;
			}
		}

		/// <summary>
		/// Comma-separated text that CustomCodes splits; it counts toward IsValidForSimulation only
		/// when Custom is true.
		/// </summary>
		[Description("")]
		public string CustomKeywords
		{
			get
			{
				return SpotReportImpl.CustomKeywords;
			}
			set
			{
				Util.WriteAccess(this);
				SpotReportImpl.CustomKeywords = value;
			}
		}

		[Description("")]
		public string CustomReportName
		{
			get
			{
				return SpotReportImpl.CustomReportName;
			}
			set
			{
				Util.WriteAccess(this);
				SpotReportImpl.CustomReportName = value;
			}
		}

		[Description("")]
		public bool FlowingFluid
		{
			get
			{
				return SpotReportImpl.FlowingFluid;
			}
			set
			{
				Util.WriteAccess(this);
				SpotReportImpl.FlowingFluid = value;
			}
		}

		[Description("")]
		public bool FlowMap
		{
			get
			{
				return SpotReportImpl.FlowMap;
			}
			set
			{
				Util.WriteAccess(this);
				SpotReportImpl.FlowMap = value;
			}
		}

		[Description("")]
		public bool HeatTransferValues
		{
			get
			{
				return SpotReportImpl.HeatTransferValues;
			}
			set
			{
				Util.WriteAccess(this);
				SpotReportImpl.HeatTransferValues = value;
			}
		}

		[Description("")]
		public bool MultiPhaseFlowValues
		{
			get
			{
				return SpotReportImpl.MultiPhaseFlowValues;
			}
			set
			{
				Util.WriteAccess(this);
				SpotReportImpl.MultiPhaseFlowValues = value;
			}
		}

		/// <summary>
		/// Asks the host, through this instance's FacadeAccessor, to turn a null implementation
		/// into a SpotReport facade.
		/// </summary>
		public virtual SpotReport NullObject
		{
			get
			{
				return FacadeAccessor.Host.Admin.ToFacade<SpotReport>((IDomainObjectImpl)null);
			}
		}

		[Description("")]
		public bool PhaseEnvelope
		{
			get
			{
				return SpotReportImpl.PhaseEnvelope;
			}
			set
			{
				Util.WriteAccess(this);
				SpotReportImpl.PhaseEnvelope = value;
			}
		}

		[Description("")]
		public bool PiggingValues
		{
			get
			{
				return SpotReportImpl.PiggingValues;
			}
			set
			{
				Util.WriteAccess(this);
				SpotReportImpl.PiggingValues = value;
			}
		}

		[Description("")]
		public bool SluggingValues
		{
			get
			{
				return SpotReportImpl.SluggingValues;
			}
			set
			{
				Util.WriteAccess(this);
				SpotReportImpl.SluggingValues = value;
			}
		}

		[Description("")]
		public bool StockTankFluid
		{
			get
			{
				return SpotReportImpl.StockTankFluid;
			}
			set
			{
				Util.WriteAccess(this);
				SpotReportImpl.StockTankFluid = value;
			}
		}

		#endregion
				
		#region Inheritance

		#endregion
		
		#region Public and protected methods

#pragma warning restore 1586

		/// <summary>
		/// Leading text of every name that GetFileName builds.
		/// </summary>
		public static readonly string FlowMapPrefix = CoreResourceStrings.SpotReport_FlowMapPrefix;

		/// <summary>What joins the report name to the station in a flow map file's name; GetFileName joins them with an underscore.</summary>
		public static readonly string StationPrefix = PipeSim.DomainConversion.CoreResources.Globalization.Symbols.Underscore;

		/// <summary>
		/// Registers one getter per property under a resolved key. The lambdas cast with as, so
		/// calling one with an object that is not a SpotReport throws NullReferenceException. Add
		/// throws on a key that is already present, which is why only the durable-id entry is
		/// guarded with ContainsKey. The base entries are added after these.
		/// </summary>
		protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
		{
			dict.Add(StringResolver.Resolve("", 64652), me => (me as SpotReport).FlowMap);
			dict.Add(StringResolver.Resolve("", 53814), me => (me as SpotReport).PhaseEnvelope);
			dict.Add(StringResolver.Resolve("", 27632), me => (me as SpotReport).CompositionDetails);
			dict.Add(StringResolver.Resolve("", 33960), me => (me as SpotReport).StockTankFluid);
			dict.Add(StringResolver.Resolve("", 22460), me => (me as SpotReport).FlowingFluid);
			dict.Add(StringResolver.Resolve("", 10674), me => (me as SpotReport).CumulativeValues);
			dict.Add(StringResolver.Resolve("", 47338), me => (me as SpotReport).MultiPhaseFlowValues);
			dict.Add(StringResolver.Resolve("", 49159), me => (me as SpotReport).SluggingValues);
			dict.Add(StringResolver.Resolve("", 39105), me => (me as SpotReport).PiggingValues);
			dict.Add(StringResolver.Resolve("", 55735), me => (me as SpotReport).HeatTransferValues);
			dict.Add(StringResolver.Resolve("", 31136), me => (me as SpotReport).Custom);
			dict.Add(StringResolver.Resolve("", 29521), me => (me as SpotReport).CustomReportName);
			dict.Add(StringResolver.Resolve("", 49045), me => (me as SpotReport).CustomKeywords);
			if (!dict.ContainsKey(StringResolver.Resolve("", 63954)))
			{
				dict.Add(StringResolver.Resolve("", 63954), me => ((OdtDomainObjectBase)(me as SpotReport)).DurableId);
			}
			base.GetAttributeValue(dict);
		}

		protected override void OnUncache()
		{
			base.OnUncache();
		}

		/// <summary>
		/// Uses the indexer, so a key that is already present is overwritten instead of throwing,
		/// and the base call comes last, so it can replace any of these entries. The (bool) casts
		/// throw if value is null or not a boxed bool, while the (string) casts accept null.
		/// </summary>
		protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
		{
			dict[StringResolver.Resolve("", 64652)] = (me, value) => (me as SpotReport).FlowMap = (bool)value;
			dict[StringResolver.Resolve("", 53814)] = (me, value) => (me as SpotReport).PhaseEnvelope = (bool)value;
			dict[StringResolver.Resolve("", 27632)] = (me, value) => (me as SpotReport).CompositionDetails = (bool)value;
			dict[StringResolver.Resolve("", 33960)] = (me, value) => (me as SpotReport).StockTankFluid = (bool)value;
			dict[StringResolver.Resolve("", 22460)] = (me, value) => (me as SpotReport).FlowingFluid = (bool)value;
			dict[StringResolver.Resolve("", 10674)] = (me, value) => (me as SpotReport).CumulativeValues = (bool)value;
			dict[StringResolver.Resolve("", 47338)] = (me, value) => (me as SpotReport).MultiPhaseFlowValues = (bool)value;
			dict[StringResolver.Resolve("", 49159)] = (me, value) => (me as SpotReport).SluggingValues = (bool)value;
			dict[StringResolver.Resolve("", 39105)] = (me, value) => (me as SpotReport).PiggingValues = (bool)value;
			dict[StringResolver.Resolve("", 55735)] = (me, value) => (me as SpotReport).HeatTransferValues = (bool)value;
			dict[StringResolver.Resolve("", 31136)] = (me, value) => (me as SpotReport).Custom = (bool)value;
			dict[StringResolver.Resolve("", 29521)] = (me, value) => (me as SpotReport).CustomReportName = (string)value;
			dict[StringResolver.Resolve("", 49045)] = (me, value) => (me as SpotReport).CustomKeywords = (string)value;
			base.SetAttributeValue(dict);
		}

		/// <summary>
		/// Any object that is not a SpotReport compares false at once; a null argument is not
		/// rejected here but passed with this to the == operator.
		/// </summary>
		public override bool Equals(object o)
		{
			SpotReport spotReport = o as SpotReport;
			if (o != null && ReferenceEquals(spotReport, null))
			{
				return false;
			}
			return this == spotReport;
		}

		/// <summary>
		/// Hashes only the durable id, so objects with the same durable id fall into the same hash
		/// bucket whatever their other property values.
		/// </summary>
		public override int GetHashCode()
		{
			return ((OdtDomainObjectBase)this).DurableId.GetHashCode();
		}
		#endregion

		#region Operators

		public static bool operator ==(SpotReport spotReport1, SpotReport spotReport2)
		{
			return OdtDomainObjectBase.OperatorEqualEqualHelper(spotReport1, spotReport2);
		}

		/// <summary>
		/// Defined as the negation of ==, so the two operators cannot disagree.
		/// </summary>
		public static bool operator !=(SpotReport spotReport1, SpotReport spotReport2)
		{
			return !(spotReport1 == spotReport2);
		}
		#endregion

		#region CreateArgs

		/// <summary>
		/// Creation arguments that carry only the name for a new spot report.
		/// </summary>
		[ExcludeFromCodeCoverage]
		public class SpotReportCreateArgs :
			ICreateArgs
		{
			#region Constructors

			public SpotReportCreateArgs()
			{
			}
			#endregion

			#region PropertiesInitOnly

			private string m_Name;
			public string name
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

			#endregion
		}
		#endregion

		/// <summary>
		/// The base runs first. After that, only a fresh creation turns FlowMap on, through its
		/// setter, while a clone keeps the values it was copied with.
		/// </summary>
		public override void Initialize(bool isCreate, bool isClone)
		{
			base.Initialize(isCreate, isClone);

			// default values when created but not cloned
			if (isCreate && !isClone)
			{
				FlowMap = true;
			}
		}

		public override bool IsValidationContextItem()
		{
			return IsActive;
		}

		/// <summary>
		/// Builds the validation label and adds a colon and the name only when Name is non-empty,
		/// so an unnamed report gets the label alone.
		/// </summary>
		internal override string GetValidationPath()
		{
			return
				CoreResourceStrings.Validation_SpotReport
				+ (string.IsNullOrEmpty(Name)
				   ? ""
				   : CoreResourceStrings.Validation_Colon
					 + Name);
		}

		public override bool HasDirection
		{
			get
			{
				return false;
			}
		}
		
		#endregion

		/// <summary>
		/// An inactive report is never valid. Otherwise any single output flag is enough, and
		/// Custom counts only with keywords. With every flag false, Custom true and CustomKeywords
		/// empty, the result is false, while CustomKeywords "A" makes it true. Even "," counts,
		/// because only emptiness is checked.
		/// </summary>
		public bool IsValidForSimulation
		{
			get
			{
				if (!IsActive) { return false; }
				bool result;
				result = FlowMap
				         || PhaseEnvelope
				         || CompositionDetails
				         || StockTankFluid
				         || FlowingFluid
				         || CumulativeValues
				         || SluggingValues
				         || PiggingValues
				         || MultiPhaseFlowValues
				         || HeatTransferValues
				         || (Custom && !string.IsNullOrEmpty(CustomKeywords));
				return result;
			}
		}

		/// <summary>
		/// Splits on commas without trimming or dropping empty entries, so "A, B,,C" yields "A", "
		/// B", "" and "C". Null or empty keywords give an empty sequence.
		/// </summary>
		public IEnumerable<string> CustomCodes
		{
			get
			{
				if (!string.IsNullOrEmpty(CustomKeywords))
				{
					return CustomKeywords.Split(',');
				}
				else
				{
					return Enumerable.Empty<string>();
				}
			}
		}

		/// <summary>
		/// Walks ConnectionsFrom in order and, for each connection, checks the end equipment before
		/// the start equipment, returning the first Flowline it finds. It returns null when there
		/// are no connections or none of them touches a Flowline.
		/// </summary>
		public Flowline ConnectedFlowline()
		{
			foreach (Connection connection in ConnectionsFrom)
			{
				Flowline flowLine = connection.EndEquipment as Flowline;
				if (flowLine != null)
					return flowLine;
				flowLine = connection.StartEquipment as Flowline;
				if (flowLine != null)
					return flowLine;
			}
			return null;
		}


		/// <summary>
		/// Joins FlowMapPrefix, Name, the underscore symbol and operation.Name, then replaces the
		/// Space resource text with the underscore symbol. Last, it swaps every character that
		/// Path.GetInvalidFileNameChars lists for '_'. For example, Name "A/B" with operation "C1"
		/// gives FlowMapPrefix followed by "A_B_C1". A null Name adds nothing, but a null operation
		/// throws NullReferenceException.
		/// </summary>
		public string GetFileName(IOperation operation)
		{
			string result = FlowMapPrefix + Name + PipeSim.DomainConversion.CoreResources.Globalization.Symbols.Underscore + operation.Name;
			result = result.Replace(CoreResourceStrings.Space, PipeSim.DomainConversion.CoreResources.Globalization.Symbols.Underscore);
			return System.IO.Path.GetInvalidFileNameChars().Aggregate(result, (current, c) => current.Replace(c, '_'));
		}
	}
}
