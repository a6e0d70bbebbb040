#pragma warning disable 1591

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
	using global::System;
	using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
	using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
	using WebApi = Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;
	using global::System.Diagnostics.CodeAnalysis;

	/// <summary>
	///	Classes type
	/// </summary>
	[ExcludeFromCodeCoverage]
	internal class WebApiDistributedCompletionModel : Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl.WebApiType, IWebApiDistributedCompletionModel
	{
		/// <summary>
		/// ClassName is the qualified name of the JSON-LD class.
		/// </summary>
		public new const string ClassName = "metadata#DistributedCompletionModel_2017.1";

		/// <summary>
		/// RatioType
		/// </summary>
		public IWebApiProperty RatioType 
		{
			get 
			{
				// Each getter hands a literal key to GetProperty on every access, and nothing is
				// cached in this class. The key must match the JSON-LD property name character for
				// character, so renaming the C# property is safe but changing the string is not.
				return GetProperty("RatioType");
			}
		}

		/// <summary>
		/// DamagedZonePermRatio
		/// </summary>
		public IWebApiProperty DamagedZonePermRatio 
		{
			get 
			{
				return GetProperty("DamagedZonePermRatio");
			}
		}

		/// <summary>
		/// CompactedZonePermRatio
		/// </summary>
		public IWebApiProperty CompactedZonePermRatio 
		{
			get 
			{
				return GetProperty("CompactedZonePermRatio");
			}
		}

		/// <summary>
		/// CompletionVerticalPermRatio
		/// </summary>
		public IWebApiProperty CompletionVerticalPermRatio 
		{
			get 
			{
				return GetProperty("CompletionVerticalPermRatio");
			}
		}

		/// <summary>
		/// DamagedZoneSkin
		/// </summary>
		public IWebApiProperty DamagedZoneSkin 
		{
			get 
			{
				return GetProperty("DamagedZoneSkin");
			}
		}

		/// <summary>
		/// PerforationSkin
		/// </summary>
		public IWebApiProperty PerforationSkin 
		{
			get 
			{
				return GetProperty("PerforationSkin");
			}
		}

		/// <summary>
		/// CompactedZoneSkin
		/// </summary>
		public IWebApiProperty CompactedZoneSkin 
		{
			get 
			{
				return GetProperty("CompactedZoneSkin");
			}
		}

		/// <summary>
		/// PartialPenetrationSkin
		/// </summary>
		public IWebApiProperty PartialPenetrationSkin 
		{
			get 
			{
				return GetProperty("PartialPenetrationSkin");
			}
		}

		/// <summary>
		/// DeviationSkin
		/// </summary>
		public IWebApiProperty DeviationSkin 
		{
			get 
			{
				return GetProperty("DeviationSkin");
			}
		}

		/// <summary>
		/// GravelPackSkin
		/// </summary>
		public IWebApiProperty GravelPackSkin 
		{
			get 
			{
				return GetProperty("GravelPackSkin");
			}
		}

		/// <summary>
		/// FracPackSkin
		/// </summary>
		public IWebApiProperty FracPackSkin 
		{
			get 
			{
				return GetProperty("FracPackSkin");
			}
		}

		/// <summary>
		/// CalculateSkin
		/// </summary>
		public IWebApiProperty CalculateSkin 
		{
			get 
			{
				return GetProperty("CalculateSkin");
			}
		}

		/// <summary>
		/// ObsoleteCompactedZoneDiameter
		/// </summary>
		public IWebApiProperty ObsoleteCompactedZoneDiameter 
		{
			get 
			{
				// The key keeps the "Obsolete" prefix because it is the name the service metadata
				// uses. Dropping the prefix would make this getter look up a different property.
				return GetProperty("ObsoleteCompactedZoneDiameter");
			}
		}

		/// <summary>
		/// CompactedZoneThickness
		/// </summary>
		public IWebApiProperty CompactedZoneThickness 
		{
			get 
			{
				return GetProperty("CompactedZoneThickness");
			}
		}

		/// <summary>
		/// CompactedZonePermeability
		/// </summary>
		public IWebApiProperty CompactedZonePermeability 
		{
			get 
			{
				return GetProperty("CompactedZonePermeability");
			}
		}

		/// <summary>
		/// CompletionLength
		/// </summary>
		public IWebApiProperty CompletionLength 
		{
			get 
			{
				return GetProperty("CompletionLength");
			}
		}

		/// <summary>
		/// CompletionModelType
		/// </summary>
		public IWebApiProperty CompletionModelType 
		{
			get 
			{
				return GetProperty("CompletionModelType");
			}
		}

		/// <summary>
		/// ObsoleteDamagedZoneDiameter
		/// </summary>
		public IWebApiProperty ObsoleteDamagedZoneDiameter 
		{
			get 
			{
				// As with ObsoleteCompactedZoneDiameter, the string is the lookup key and must
				// keep its prefix even though DamagedZoneThickness sits beside it.
				return GetProperty("ObsoleteDamagedZoneDiameter");
			}
		}

		/// <summary>
		/// DamagedZoneThickness
		/// </summary>
		public IWebApiProperty DamagedZoneThickness 
		{
			get 
			{
				return GetProperty("DamagedZoneThickness");
			}
		}

		/// <summary>
		/// DamagedZonePermeability
		/// </summary>
		public IWebApiProperty DamagedZonePermeability 
		{
			get 
			{
				return GetProperty("DamagedZonePermeability");
			}
		}

		/// <summary>
		/// FluidOFVF
		/// </summary>
		public IWebApiProperty FluidOFVF 
		{
			get 
			{
				// The key is "FluidOFVF" exactly, with no expansion or respelling, because the
				// lookup is by literal string.
				return GetProperty("FluidOFVF");
			}
		}

		/// <summary>
		/// FluidViscosity
		/// </summary>
		public IWebApiProperty FluidViscosity 
		{
			get 
			{
				return GetProperty("FluidViscosity");
			}
		}

		/// <summary>
		/// GasPI
		/// </summary>
		public IWebApiProperty GasPI 
		{
			get 
			{
				return GetProperty("GasPI");
			}
		}

		/// <summary>
		/// GasZ
		/// </summary>
		public IWebApiProperty GasZ 
		{
			get 
			{
				return GetProperty("GasZ");
			}
		}

		/// <summary>
		/// GravelPackPermeability
		/// </summary>
		public IWebApiProperty GravelPackPermeability 
		{
			get 
			{
				return GetProperty("GravelPackPermeability");
			}
		}

		/// <summary>
		/// GravelPackTunnel
		/// </summary>
		public IWebApiProperty GravelPackTunnel 
		{
			get 
			{
				return GetProperty("GravelPackTunnel");
			}
		}

		/// <summary>
		/// IsGasModel
		/// </summary>
		public IWebApiProperty IsGasModel 
		{
			get 
			{
				return GetProperty("IsGasModel");
			}
		}

		/// <summary>
		/// LiquidPI
		/// </summary>
		public IWebApiProperty LiquidPI 
		{
			get 
			{
				return GetProperty("LiquidPI");
			}
		}

		/// <summary>
		/// LocationEccen
		/// </summary>
		public IWebApiProperty LocationEccen 
		{
			get 
			{
				return GetProperty("LocationEccen");
			}
		}

		/// <summary>
		/// LocationXPos
		/// </summary>
		public IWebApiProperty LocationXPos 
		{
			get 
			{
				return GetProperty("LocationXPos");
			}
		}

		/// <summary>
		/// LocationYPos
		/// </summary>
		public IWebApiProperty LocationYPos 
		{
			get 
			{
				return GetProperty("LocationYPos");
			}
		}

		/// <summary>
		/// LocationZPos
		/// </summary>
		public IWebApiProperty LocationZPos 
		{
			get 
			{
				return GetProperty("LocationZPos");
			}
		}

		/// <summary>
		/// PerforationDiameter
		/// </summary>
		public IWebApiProperty PerforationDiameter 
		{
			get 
			{
				return GetProperty("PerforationDiameter");
			}
		}

		/// <summary>
		/// PerforationLength
		/// </summary>
		public IWebApiProperty PerforationLength 
		{
			get 
			{
				return GetProperty("PerforationLength");
			}
		}

		/// <summary>
		/// PerforationShotDensity
		/// </summary>
		public IWebApiProperty PerforationShotDensity 
		{
			get 
			{
				return GetProperty("PerforationShotDensity");
			}
		}

		/// <summary>
		/// PermeabilityX
		/// </summary>
		public IWebApiProperty PermeabilityX 
		{
			get 
			{
				return GetProperty("PermeabilityX");
			}
		}

		/// <summary>
		/// PermeabilityY
		/// </summary>
		public IWebApiProperty PermeabilityY 
		{
			get 
			{
				return GetProperty("PermeabilityY");
			}
		}

		/// <summary>
		/// PermeabilityZ
		/// </summary>
		public IWebApiProperty PermeabilityZ 
		{
			get 
			{
				return GetProperty("PermeabilityZ");
			}
		}

		/// <summary>
		/// ReservoirExtent
		/// </summary>
		public IWebApiProperty ReservoirExtent 
		{
			get 
			{
				return GetProperty("ReservoirExtent");
			}
		}

		/// <summary>
		/// ReservoirThickness
		/// </summary>
		public IWebApiProperty ReservoirThickness 
		{
			get 
			{
				return GetProperty("ReservoirThickness");
			}
		}

		/// <summary>
		/// ReservoirXDim
		/// </summary>
		public IWebApiProperty ReservoirXDim 
		{
			get 
			{
				return GetProperty("ReservoirXDim");
			}
		}

		/// <summary>
		/// ReservoirYDim
		/// </summary>
		public IWebApiProperty ReservoirYDim 
		{
			get 
			{
				return GetProperty("ReservoirYDim");
			}
		}

		/// <summary>
		/// SpecifiedSkin
		/// </summary>
		public IWebApiProperty SpecifiedSkin 
		{
			get 
			{
				return GetProperty("SpecifiedSkin");
			}
		}

		/// <summary>
		/// UseDistributedPI
		/// </summary>
		public IWebApiProperty UseDistributedPI 
		{
			get 
			{
				return GetProperty("UseDistributedPI");
			}
		}

		/// <summary>
		/// WellLength
		/// </summary>
		public IWebApiProperty WellLength 
		{
			get 
			{
				return GetProperty("WellLength");
			}
		}

		/// <summary>
		/// HorizontalWellLength
		/// </summary>
		public IWebApiProperty HorizontalWellLength 
		{
			get 
			{
				return GetProperty("HorizontalWellLength");
			}
		}

		/// <summary>
		/// WellCompletionType
		/// </summary>
		public IWebApiProperty WellCompletionType 
		{
			get 
			{
				return GetProperty("WellCompletionType");
			}
		}

		/// <summary>
		/// FluidLink
		/// </summary>
		public IWebApiProperty FluidLink 
		{
			get 
			{
				// FluidLink appears in every completion and inflow model class here. Each class
				// looks it up again against its own type, so one class's result says nothing about
				// another's.
				return GetProperty("FluidLink");
			}
		}

		/// <summary>
		/// The constructor adds no state of its own and passes every argument unchanged to the base
		/// type. All property lookups below therefore depend only on what the base receives here:
		/// the type store, the global metadata triples, the node type, the id and the tag.
		/// </summary>
		public WebApiDistributedCompletionModel(
			ITypeStore typeStore, 
			IRdfTriples globalMetadata, 
			Uri absoluteNodeType, 
			Uri id, 
			DiscriminatedValueTag tag):
			base(
				typeStore, 
				globalMetadata, 
				absoluteNodeType, 
				id, 
				tag)
		{
		}
	}

	/// <summary>
	///	Classes type
	/// </summary>
	[ExcludeFromCodeCoverage]
	internal class WebApiFetkovitchEquationModel : Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl.WebApiType, IWebApiFetkovitchEquationModel
	{
		/// <summary>
		/// ClassName is the qualified name of the JSON-LD class.
		/// </summary>
		public new const string ClassName = "metadata#FetkovitchEquationModel_2017.1";

		/// <summary>
		/// AbsoluteOpenFlowPotential
		/// </summary>
		public IWebApiProperty AbsoluteOpenFlowPotential 
		{
			get 
			{
				return GetProperty("AbsoluteOpenFlowPotential");
			}
		}

		/// <summary>
		/// NExponent
		/// </summary>
		public IWebApiProperty NExponent 
		{
			get 
			{
				return GetProperty("NExponent");
			}
		}

		/// <summary>
		/// FluidLink
		/// </summary>
		public IWebApiProperty FluidLink 
		{
			get 
			{
				return GetProperty("FluidLink");
			}
		}

		/// <summary>
		/// The constructor forwards everything to the base type, like the other views in this file.
		/// Only the ClassName constant and the set of getters differ between these classes.
		/// </summary>
		public WebApiFetkovitchEquationModel(
			ITypeStore typeStore, 
			IRdfTriples globalMetadata, 
			Uri absoluteNodeType, 
			Uri id, 
			DiscriminatedValueTag tag):
			base(
				typeStore, 
				globalMetadata, 
				absoluteNodeType, 
				id, 
				tag)
		{
		}
	}

	/// <summary>
	///	Classes type
	/// </summary>
	[ExcludeFromCodeCoverage]
	internal class WebApiForchheimerCompletionModel : Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl.WebApiType, IWebApiForchheimerCompletionModel
	{
		/// <summary>
		/// ClassName is the qualified name of the JSON-LD class.
		/// </summary>
		public new const string ClassName = "metadata#ForchheimerCompletionModel_2017.1";

		/// <summary>
		/// CoefficientA
		/// </summary>
		public IWebApiProperty CoefficientA 
		{
			get 
			{
				return GetProperty("CoefficientA");
			}
		}

		/// <summary>
		/// CoefficientF
		/// </summary>
		public IWebApiProperty CoefficientF 
		{
			get 
			{
				return GetProperty("CoefficientF");
			}
		}

		/// <summary>
		/// FluidLink
		/// </summary>
		public IWebApiProperty FluidLink 
		{
			get 
			{
				return GetProperty("FluidLink");
			}
		}

		/// <summary>
		/// Same forwarding constructor. The only properties this view exposes are the two
		/// coefficients and FluidLink.
		/// </summary>
		public WebApiForchheimerCompletionModel(
			ITypeStore typeStore, 
			IRdfTriples globalMetadata, 
			Uri absoluteNodeType, 
			Uri id, 
			DiscriminatedValueTag tag):
			base(
				typeStore, 
				globalMetadata, 
				absoluteNodeType, 
				id, 
				tag)
		{
		}
	}

	/// <summary>
	///	Classes type
	/// </summary>
	[ExcludeFromCodeCoverage]
	internal class WebApiHydraulicFractureCompletionModel : Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl.WebApiType, IWebApiHydraulicFractureCompletionModel
	{
		/// <summary>
		/// ClassName is the qualified name of the JSON-LD class.
		/// </summary>
		public new const string ClassName = "metadata#HydraulicFractureCompletionModel_2017.1";

		/// <summary>
		/// FractureHalfLength
		/// </summary>
		public IWebApiProperty FractureHalfLength 
		{
			get 
			{
				return GetProperty("FractureHalfLength");
			}
		}

		/// <summary>
		/// FracturePermeability
		/// </summary>
		public IWebApiProperty FracturePermeability 
		{
			get 
			{
				return GetProperty("FracturePermeability");
			}
		}

		/// <summary>
		/// FractureWidth
		/// </summary>
		public IWebApiProperty FractureWidth 
		{
			get 
			{
				return GetProperty("FractureWidth");
			}
		}

		/// <summary>
		/// IsGasModel
		/// </summary>
		public IWebApiProperty IsGasModel 
		{
			get 
			{
				// IsGasModel is also declared on the distributed, Jones and PI views. Each
				// declaration resolves against the class this instance was built for.
				return GetProperty("IsGasModel");
			}
		}

		/// <summary>
		/// Porosity
		/// </summary>
		public IWebApiProperty Porosity 
		{
			get 
			{
				return GetProperty("Porosity");
			}
		}

		/// <summary>
		/// ReservoirPermeability
		/// </summary>
		public IWebApiProperty ReservoirPermeability 
		{
			get 
			{
				return GetProperty("ReservoirPermeability");
			}
		}

		/// <summary>
		/// ReservoirRadius
		/// </summary>
		public IWebApiProperty ReservoirRadius 
		{
			get 
			{
				return GetProperty("ReservoirRadius");
			}
		}

		/// <summary>
		/// ReservoirThickness
		/// </summary>
		public IWebApiProperty ReservoirThickness 
		{
			get 
			{
				return GetProperty("ReservoirThickness");
			}
		}

		/// <summary>
		/// Time
		/// </summary>
		public IWebApiProperty Time 
		{
			get 
			{
				return GetProperty("Time");
			}
		}

		/// <summary>
		/// TotalCompressibility
		/// </summary>
		public IWebApiProperty TotalCompressibility 
		{
			get 
			{
				return GetProperty("TotalCompressibility");
			}
		}

		/// <summary>
		/// UseTransientModel
		/// </summary>
		public IWebApiProperty UseTransientModel 
		{
			get 
			{
				return GetProperty("UseTransientModel");
			}
		}

		/// <summary>
		/// UseVogelBelowBubblepoint
		/// </summary>
		public IWebApiProperty UseVogelBelowBubblepoint 
		{
			get 
			{
				return GetProperty("UseVogelBelowBubblepoint");
			}
		}

		/// <summary>
		/// UseVogelWaterCutCorrection
		/// </summary>
		public IWebApiProperty UseVogelWaterCutCorrection 
		{
			get 
			{
				return GetProperty("UseVogelWaterCutCorrection");
			}
		}

		/// <summary>
		/// FluidLink
		/// </summary>
		public IWebApiProperty FluidLink 
		{
			get 
			{
				return GetProperty("FluidLink");
			}
		}

		/// <summary>
		/// Forwarding constructor. The argument order must stay typeStore, globalMetadata,
		/// absoluteNodeType, id, tag to match the base signature, because the two Uri parameters
		/// have the same type and would compile if swapped.
		/// </summary>
		public WebApiHydraulicFractureCompletionModel(
			ITypeStore typeStore, 
			IRdfTriples globalMetadata, 
			Uri absoluteNodeType, 
			Uri id, 
			DiscriminatedValueTag tag):
			base(
				typeStore, 
				globalMetadata, 
				absoluteNodeType, 
				id, 
				tag)
		{
		}
	}

	/// <summary>
	///	Classes type
	/// </summary>
	[ExcludeFromCodeCoverage]
	internal class WebApiJonesCompletionModel : Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl.WebApiType, IWebApiJonesCompletionModel
	{
		/// <summary>
		/// ClassName is the qualified name of the JSON-LD class.
		/// </summary>
		public new const string ClassName = "metadata#JonesCompletionModel_2017.1";

		/// <summary>
		/// GasCoefficientA
		/// </summary>
		public IWebApiProperty GasCoefficientA 
		{
			get 
			{
				return GetProperty("GasCoefficientA");
			}
		}

		/// <summary>
		/// GasCoefficientB
		/// </summary>
		public IWebApiProperty GasCoefficientB 
		{
			get 
			{
				return GetProperty("GasCoefficientB");
			}
		}

		/// <summary>
		/// IsGasModel
		/// </summary>
		public IWebApiProperty IsGasModel 
		{
			get 
			{
				return GetProperty("IsGasModel");
			}
		}

		/// <summary>
		/// LiquidCoefficientA
		/// </summary>
		public IWebApiProperty LiquidCoefficientA 
		{
			get 
			{
				return GetProperty("LiquidCoefficientA");
			}
		}

		/// <summary>
		/// LiquidCoefficientB
		/// </summary>
		public IWebApiProperty LiquidCoefficientB 
		{
			get 
			{
				return GetProperty("LiquidCoefficientB");
			}
		}

		/// <summary>
		/// FluidLink
		/// </summary>
		public IWebApiProperty FluidLink 
		{
			get 
			{
				return GetProperty("FluidLink");
			}
		}

		/// <summary>
		/// Forwarding constructor. The gas and liquid coefficient pairs are separate keys, so
		/// callers choose between them, for example by reading IsGasModel.
		/// </summary>
		public WebApiJonesCompletionModel(
			ITypeStore typeStore, 
			IRdfTriples globalMetadata, 
			Uri absoluteNodeType, 
			Uri id, 
			DiscriminatedValueTag tag):
			base(
				typeStore, 
				globalMetadata, 
				absoluteNodeType, 
				id, 
				tag)
		{
		}
	}

	/// <summary>
	///	Classes type
	/// </summary>
	[ExcludeFromCodeCoverage]
	internal class WebApiMultiPointIPRModel : Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl.WebApiType, IWebApiMultiPointIPRModel
	{
		/// <summary>
		/// ClassName is the qualified name of the JSON-LD class.
		/// </summary>
		public new const string ClassName = "metadata#MultiPointIPRModel_2017.1";

		/// <summary>
		/// FluidLink
		/// </summary>
		public IWebApiProperty FluidLink 
		{
			get 
			{
				return GetProperty("FluidLink");
			}
		}

		/// <summary>
		/// This view exposes only FluidLink. Any other property must be reached through the base
		/// type, because no typed getter exists here.
		/// </summary>
		public WebApiMultiPointIPRModel(
			ITypeStore typeStore, 
			IRdfTriples globalMetadata, 
			Uri absoluteNodeType, 
			Uri id, 
			DiscriminatedValueTag tag):
			base(
				typeStore, 
				globalMetadata, 
				absoluteNodeType, 
				id, 
				tag)
		{
		}
	}

	/// <summary>
	///	Classes type
	/// </summary>
	[ExcludeFromCodeCoverage]
	internal class WebApiPIModel : Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl.WebApiType, IWebApiPIModel
	{
		/// <summary>
		/// ClassName is the qualified name of the JSON-LD class.
		/// </summary>
		public new const string ClassName = "metadata#PIModel_2017.1";

		/// <summary>
		/// GasPI
		/// </summary>
		public IWebApiProperty GasPI 
		{
			get 
			{
				return GetProperty("GasPI");
			}
		}

		/// <summary>
		/// IsGasModel
		/// </summary>
		public IWebApiProperty IsGasModel 
		{
			get 
			{
				return GetProperty("IsGasModel");
			}
		}

		/// <summary>
		/// LiquidPI
		/// </summary>
		public IWebApiProperty LiquidPI 
		{
			get 
			{
				return GetProperty("LiquidPI");
			}
		}

		/// <summary>
		/// UseVogelBelowBubblepoint
		/// </summary>
		public IWebApiProperty UseVogelBelowBubblepoint 
		{
			get 
			{
				return GetProperty("UseVogelBelowBubblepoint");
			}
		}

		/// <summary>
		/// UseVogelWaterCutCorrection
		/// </summary>
		public IWebApiProperty UseVogelWaterCutCorrection 
		{
			get 
			{
				return GetProperty("UseVogelWaterCutCorrection");
			}
		}

		/// <summary>
		/// FluidLink
		/// </summary>
		public IWebApiProperty FluidLink 
		{
			get 
			{
				return GetProperty("FluidLink");
			}
		}

		/// <summary>
		/// Forwarding constructor. GasPI and LiquidPI here reuse the key strings used by the
		/// distributed completion view.
		/// </summary>
		public WebApiPIModel(
			ITypeStore typeStore, 
			IRdfTriples globalMetadata, 
			Uri absoluteNodeType, 
			Uri id, 
			DiscriminatedValueTag tag):
			base(
				typeStore, 
				globalMetadata, 
				absoluteNodeType, 
				id, 
				tag)
		{
		}
	}

	/// <summary>
	///	Classes type
	/// </summary>
	[ExcludeFromCodeCoverage]
	internal class WebApiVogelModel : Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl.WebApiType, IWebApiVogelModel
	{
		/// <summary>
		/// ClassName is the qualified name of the JSON-LD class.
		/// </summary>
		public new const string ClassName = "metadata#VogelModel_2017.1";

		/// <summary>
		/// AbsoluteOpenFlowPotential
		/// </summary>
		public IWebApiProperty AbsoluteOpenFlowPotential 
		{
			get 
			{
				return GetProperty("AbsoluteOpenFlowPotential");
			}
		}

		/// <summary>
		/// VogelCoefficient
		/// </summary>
		public IWebApiProperty VogelCoefficient 
		{
			get 
			{
				return GetProperty("VogelCoefficient");
			}
		}

		/// <summary>
		/// FluidLink
		/// </summary>
		public IWebApiProperty FluidLink 
		{
			get 
			{
				return GetProperty("FluidLink");
			}
		}

		/// <summary>
		/// Forwarding constructor. AbsoluteOpenFlowPotential shares its key string with the
		/// Fetkovitch view but is looked up against this class.
		/// </summary>
		public WebApiVogelModel(
			ITypeStore typeStore, 
			IRdfTriples globalMetadata, 
			Uri absoluteNodeType, 
			Uri id, 
			DiscriminatedValueTag tag):
			base(
				typeStore, 
				globalMetadata, 
				absoluteNodeType, 
				id, 
				tag)
		{
		}
	}

	/// <summary>
	///	Classes type
	/// </summary>
	[ExcludeFromCodeCoverage]
	internal class WebApiBoundaryNode : Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl.WebApiType, IWebApiBoundaryNode
	{
		/// <summary>
		/// ClassName is the qualified name of the JSON-LD class.
		/// </summary>
		public new const string ClassName = "metadata#BoundaryNode_2017.1";

		/// <summary>
		/// Name
		/// </summary>
		public IWebApiProperty Name 
		{
			get 
			{
				return GetProperty("Name");
			}
		}

		/// <summary>
		/// IsActive
		/// </summary>
		public IWebApiProperty IsActive 
		{
			get 
			{
				return GetProperty("IsActive");
			}
		}

		/// <summary>
		/// WellString
		/// </summary>
		public IWebApiProperty WellString 
		{
			get 
			{
				return GetProperty("WellString");
			}
		}

		/// <summary>
		/// Location
		/// </summary>
		public IWebApiProperty Location 
		{
			get 
			{
				return GetProperty("Location");
			}
		}

		/// <summary>
		/// Network
		/// </summary>
		public IWebApiProperty Network 
		{
			get 
			{
				return GetProperty("Network");
			}
		}

		/// <summary>
		/// Forwarding constructor for the boundary node view. Its five getters are plain key
		/// lookups with no ordering between them.
		/// </summary>
		public WebApiBoundaryNode(
			ITypeStore typeStore, 
			IRdfTriples globalMetadata, 
			Uri absoluteNodeType, 
			Uri id, 
			DiscriminatedValueTag tag):
			base(
				typeStore, 
				globalMetadata, 
				absoluteNodeType, 
				id, 
				tag)
		{
		}
	}

	/// <summary>
	///	Classes type
	/// </summary>
	[ExcludeFromCodeCoverage]
	internal class WebApiBoundaryPair : Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl.WebApiType, IWebApiBoundaryPair
	{
		/// <summary>
		/// ClassName is the qualified name of the JSON-LD class.
		/// </summary>
		public new const string ClassName = "metadata#BoundaryPair_2017.1";

		/// <summary>
		/// Operation
		/// </summary>
		public IWebApiProperty Operation 
		{
			get 
			{
				// The boundary pair carries many alternative inputs: flow rates, ratios and
				// equipment settings. This class only exposes them. Choosing between them happens
				// elsewhere, for example through flags such as UsePQCurve or FlowRateType.
				return GetProperty("Operation");
			}
		}

		/// <summary>
		/// UsePQCurve
		/// </summary>
		public IWebApiProperty UsePQCurve 
		{
			get 
			{
				return GetProperty("UsePQCurve");
			}
		}

		/// <summary>
		/// UseGasRatio
		/// </summary>
		public IWebApiProperty UseGasRatio 
		{
			get 
			{
				return GetProperty("UseGasRatio");
			}
		}

		/// <summary>
		/// UseWaterRatio
		/// </summary>
		public IWebApiProperty UseWaterRatio 
		{
			get 
			{
				return GetProperty("UseWaterRatio");
			}
		}

		/// <summary>
		/// IsSurfaceCondition
		/// </summary>
		public IWebApiProperty IsSurfaceCondition 
		{
			get 
			{
				return GetProperty("IsSurfaceCondition");
			}
		}

		/// <summary>
		/// BoundaryNode
		/// </summary>
		public IWebApiProperty BoundaryNode 
		{
			get 
			{
				return GetProperty("BoundaryNode");
			}
		}

		/// <summary>
		/// Temperature
		/// </summary>
		public IWebApiProperty Temperature 
		{
			get 
			{
				return GetProperty("Temperature");
			}
		}

		/// <summary>
		/// Pressure
		/// </summary>
		public IWebApiProperty Pressure 
		{
			get 
			{
				return GetProperty("Pressure");
			}
		}

		/// <summary>
		/// GasFlowRate
		/// </summary>
		public IWebApiProperty GasFlowRate 
		{
			get 
			{
				return GetProperty("GasFlowRate");
			}
		}

		/// <summary>
		/// LiquidFlowRate
		/// </summary>
		public IWebApiProperty LiquidFlowRate 
		{
			get 
			{
				return GetProperty("LiquidFlowRate");
			}
		}

		/// <summary>
		/// MassFlowRate
		/// </summary>
		public IWebApiProperty MassFlowRate 
		{
			get 
			{
				return GetProperty("MassFlowRate");
			}
		}

		/// <summary>
		/// GOR
		/// </summary>
		public IWebApiProperty GOR 
		{
			get 
			{
				// The ratio keys are short uppercase strings such as GOR, OGR, GLR, LGR, GWR and
				// WGR. Each is a distinct key, so a typo that still spells another ratio's name
				// would silently read the wrong property.
				return GetProperty("GOR");
			}
		}

		/// <summary>
		/// OGR
		/// </summary>
		public IWebApiProperty OGR 
		{
			get 
			{
				return GetProperty("OGR");
			}
		}

		/// <summary>
		/// GLR
		/// </summary>
		public IWebApiProperty GLR 
		{
			get 
			{
				return GetProperty("GLR");
			}
		}

		/// <summary>
		/// LGR
		/// </summary>
		public IWebApiProperty LGR 
		{
			get 
			{
				return GetProperty("LGR");
			}
		}

		/// <summary>
		/// WaterCut
		/// </summary>
		public IWebApiProperty WaterCut 
		{
			get 
			{
				return GetProperty("WaterCut");
			}
		}

		/// <summary>
		/// GWR
		/// </summary>
		public IWebApiProperty GWR 
		{
			get 
			{
				return GetProperty("GWR");
			}
		}

		/// <summary>
		/// WGR
		/// </summary>
		public IWebApiProperty WGR 
		{
			get 
			{
				return GetProperty("WGR");
			}
		}

		/// <summary>
		/// FlowRateType
		/// </summary>
		public IWebApiProperty FlowRateType 
		{
			get 
			{
				return GetProperty("FlowRateType");
			}
		}

		/// <summary>
		/// CompletionName
		/// </summary>
		public IWebApiProperty CompletionName 
		{
			get 
			{
				return GetProperty("CompletionName");
			}
		}

		/// <summary>
		/// IsBottomCompletion
		/// </summary>
		public IWebApiProperty IsBottomCompletion 
		{
			get 
			{
				return GetProperty("IsBottomCompletion");
			}
		}

		/// <summary>
		/// CasingHeadPressure
		/// </summary>
		public IWebApiProperty CasingHeadPressure 
		{
			get 
			{
				return GetProperty("CasingHeadPressure");
			}
		}

		/// <summary>
		/// LiquidLevel
		/// </summary>
		public IWebApiProperty LiquidLevel 
		{
			get 
			{
				return GetProperty("LiquidLevel");
			}
		}

		/// <summary>
		/// InjectionRate
		/// </summary>
		public IWebApiProperty InjectionRate 
		{
			get 
			{
				return GetProperty("InjectionRate");
			}
		}

		/// <summary>
		/// ESPOperatingFrequency
		/// </summary>
		public IWebApiProperty ESPOperatingFrequency 
		{
			get 
			{
				return GetProperty("ESPOperatingFrequency");
			}
		}

		/// <summary>
		/// PCPOperatingSpeed
		/// </summary>
		public IWebApiProperty PCPOperatingSpeed 
		{
			get 
			{
				return GetProperty("PCPOperatingSpeed");
			}
		}

		/// <summary>
		/// BeanSize
		/// </summary>
		public IWebApiProperty BeanSize 
		{
			get 
			{
				return GetProperty("BeanSize");
			}
		}

		/// <summary>
		/// WellStreamNode
		/// </summary>
		public IWebApiProperty WellStreamNode 
		{
			get 
			{
				return GetProperty("WellStreamNode");
			}
		}

		/// <summary>
		/// FlowDirectionType
		/// </summary>
		public IWebApiProperty FlowDirectionType 
		{
			get 
			{
				return GetProperty("FlowDirectionType");
			}
		}

		/// <summary>
		/// Name
		/// </summary>
		public IWebApiProperty Name 
		{
			get 
			{
				// Name and IsActive use the same key strings as on WebApiBoundaryNode. They are
				// resolved against this pair's own type, not against the node reached through
				// BoundaryNode.
				return GetProperty("Name");
			}
		}

		/// <summary>
		/// IsActive
		/// </summary>
		public IWebApiProperty IsActive 
		{
			get 
			{
				return GetProperty("IsActive");
			}
		}

		/// <summary>
		/// Forwarding constructor. Like every class in this file, it is marked
		/// ExcludeFromCodeCoverage because it adds no logic beyond the base type.
		/// </summary>
		public WebApiBoundaryPair(
			ITypeStore typeStore, 
			IRdfTriples globalMetadata, 
			Uri absoluteNodeType, 
			Uri id, 
			DiscriminatedValueTag tag):
			base(
				typeStore, 
				globalMetadata, 
				absoluteNodeType, 
				id, 
				tag)
		{
		}
	}
}
