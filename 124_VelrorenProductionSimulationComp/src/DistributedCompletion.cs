/*
 * Copies a distributed completion model into the simulation engine's shared input structures. The
 * constructor first tags the engine completion type and then assigns each model value through a
 * property setter. Each numeric setter stores the value as given in its backing field and, in the
 * same step, writes a copy passed through ConvertValue into a field of EngineData.WCOPTION,
 * EngineData.horwell or EngineData.IFP. The getters return the stored value, not the engine copy.
 * Because the engine is written inside the setters, assigning a property after construction also
 * changes the engine input.
 */
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;

namespace Velroren.Production.Simulation.Components
{
	using System;
	using PipesimCSLink;

	internal class DistributedCompletion : Completion
	{
		/// <summary>
		/// Backing fields keep the values exactly as assigned, before any halving or unit
		/// conversion applied to the engine copy.
		/// </summary>
		private double _compactedZoneDiameter;
		private double _compactedZonePermeability;
		private double _perforationLength;
		private double _perforationDiameter;
		private double _perforationDensity;
		private DistributedCompletionType _distributedCompletionType;
		private double _damagedZoneDiameter;
		private double _damagedZonePermeability;
		private double _gravelPackPermeability;
		private double _gravelPackTunnelLength;
		private double _locationEccentricity;
		private double _locationXPosition;
		private double _locationYPosition;
		private double _locationZPosition;
		private double _permeabilityX;
		private double _permeabilityY;
		private double _permeabilityZ;
		private double _reservoirExtent = 0;
		private double _reservoirThickness;
		private double _reservoirXDim;
		private double _reservoirYDim;
		private double _wellLength;

		/// <summary>
		/// The DistributedCompletionType setter reads CompletionBasis, so its result depends on
		/// what that member holds once the base constructor has finished.
		/// </summary>
		public DistributedCompletion(DistributedCompletionModel completion, FluidMode fluidMode)
			: base(completion, fluidMode)
		{
			// Set CompletionType
			PsUtilities.StringToCharArray("DISTRIB", EngineData.completion_type);

			// Convert and initialize
			this.CompactedZoneDiameter = completion.ObsoleteCompactedZoneDiameter;
			// This permeability is not copied straight from the model: AbsolutePermValue receives
			// the model, the permeability and its ratio field and returns the value to store. The
			// damaged zone and Z permeabilities take the same route.
			this.CompactedZonePermeability = DistributedCompletionRatioConverter.AbsolutePermValue(completion, completion.CompactedZonePermeability, completion.CompactedZonePermRatio);
			this.PerforationLength = completion.PerforationLength;
			this.PerforationDiameter = completion.PerforationDiameter;
			this.PerforationDensity = completion.PerforationShotDensity;
			// Goes through a private setter that writes an engine model code rather than a
			// converted number.
			this.DistributedCompletionType = completion.CompletionModelType;
			this.DamagedZoneDiameter = completion.ObsoleteDamagedZoneDiameter;
			this.DamagedZonePermeability = DistributedCompletionRatioConverter.AbsolutePermValue(completion, completion.DamagedZonePermeability, completion.DamagedZonePermRatio);
			this.GravelPackPermeability = completion.GravelPackPermeability;
			this.GravelPackTunnelLength = completion.GravelPackTunnel;
			this.LocationEccentricity = completion.LocationEccen;
			this.LocationXPosition = completion.LocationXPos;
			this.LocationYPosition = completion.LocationYPos;
			this.LocationZPosition = completion.LocationZPos;
			this.PermeabilityX = completion.PermeabilityX;
			this.PermeabilityY = completion.PermeabilityY;
			this.PermeabilityZ = DistributedCompletionRatioConverter.AbsolutePermValue(completion, completion.PermeabilityZ, completion.CompletionVerticalPermRatio);
			this.ReservoirExtent = completion.ReservoirExtent;
			this.ReservoirThickness = completion.ReservoirThickness;
			this.ReservoirXDim = completion.ReservoirXDim;
			this.ReservoirYDim = completion.ReservoirYDim;
			this.WellLength = completion.WellLength;
		}

		public double CompactedZoneDiameter
		{
			get { return _compactedZoneDiameter; }
			// The engine field takes a radius, so the diameter is halved before conversion. For
			// example, a diameter of 0.5 reaches ConvertValue as 0.25, while the getter still
			// returns 0.5.
			set { _compactedZoneDiameter = value; EngineData.WCOPTION.RADCZ = ConvertValue("Diameter", (value / 2.0)); }
		}

		public double CompactedZonePermeability
		{
			get { return _compactedZonePermeability; }
			set { _compactedZonePermeability = value; EngineData.WCOPTION.PRMCZ = ConvertValue("Permeability", value); }
		}

		public double PerforationLength
		{
			get { return _perforationLength; }
			set { _perforationLength = value; EngineData.WCOPTION.LENPF = ConvertValue("Length", value); }
		}

		public double PerforationDiameter
		{
			get { return _perforationDiameter; }
			// Halved to a radius as with the compacted zone, so RADPF receives half of the stored
			// diameter.
			set { _perforationDiameter = value; EngineData.WCOPTION.RADPF = ConvertValue("Diameter", (value / 2.0)); }
		}

		public double PerforationDensity
		{
			get { return _perforationDensity; }
			set { _perforationDensity = value; EngineData.WCOPTION.DENSH = ConvertValue("Perforation_Shot_Density", value); }
		}

		public DistributedCompletionType DistributedCompletionType
		{
			get { return _distributedCompletionType; }
			// Chooses the engine code from both the type and CompletionBasis. SSJoshi gives SSGAS
			// on a gas basis and SSOIL on any other. PSSBabuOdeh gives PSSGAS or PSSOIL in the
			// same way.
			private set
			{
				this._distributedCompletionType = value;
				string completionTypeValue = null;
				switch (value)
				{
					case DistributedCompletionType.SSJoshi:
						completionTypeValue = CompletionBasis == CompletionType.Gas ? "SSGAS" : "SSOIL";
						break;
					case DistributedCompletionType.PSSBabuOdeh:
						completionTypeValue = CompletionBasis == CompletionType.Gas ? "PSSGAS" : "PSSOIL";
						break;
					// HorizontalPI, VerticalPI and any unlisted value fall through with no
					// code, and the null check below then skips the write.
					case DistributedCompletionType.HorizontalPI:
					case DistributedCompletionType.VerticalPI:

					default:
						break;
				}

				// When no code was chosen, ifptyp keeps whatever it held before.
				if (completionTypeValue != null)
				{
					PsUtilities.StringToCharArray(completionTypeValue, EngineData.IFP.ifptyp);
				}
			}
		}

		public double DamagedZoneDiameter
		{
			get { return _damagedZoneDiameter; }
			// Halved to a radius like the other diameters before it is written to RADDZ.
			set { _damagedZoneDiameter = value; EngineData.WCOPTION.RADDZ = ConvertValue("Diameter", (value / 2.0)); }
		}

		public double DamagedZonePermeability
		{
			get { return _damagedZonePermeability; }
			// The zone and gravel pack permeabilities are converted as Permeability, while the X,
			// Y and Z permeabilities below use Directional_Permeability.
			set { _damagedZonePermeability = value; EngineData.WCOPTION.PRMDZ = ConvertValue("Permeability", value); }
		}

		public double GravelPackPermeability
		{
			get { return _gravelPackPermeability; }
			set { _gravelPackPermeability = value; EngineData.WCOPTION.PRMGR = ConvertValue("Permeability", value); }
		}

		public double GravelPackTunnelLength
		{
			get { return _gravelPackTunnelLength; }
			set { _gravelPackTunnelLength = value; EngineData.WCOPTION.LENTUN = ConvertValue("Length", value); }
		}

		public double LocationEccentricity
		{
			get { return _locationEccentricity; }
			// Eccentricity is converted as a Length, like the location positions below.
			set { _locationEccentricity = value; EngineData.horwell.heccent = ConvertValue("Length", value); }
		}

		public double LocationXPosition
		{
			get { return _locationXPosition; }
			set { _locationXPosition = value; EngineData.horwell.hxzero = ConvertValue("Length", value); }
		}

		public double LocationYPosition
		{
			get { return _locationYPosition; }
			set { _locationYPosition = value; EngineData.horwell.hymid = ConvertValue("Length", value); }
		}

		public double LocationZPosition
		{
			get { return _locationZPosition; }
			set { _locationZPosition = value; EngineData.horwell.hzzero = ConvertValue("Length", value); }
		}

		public double PermeabilityX
		{
			get { return _permeabilityX; }
			set { _permeabilityX = value; EngineData.horwell.hkx = ConvertValue("Directional_Permeability", value); }
		}

		public double PermeabilityY
		{
			get { return _permeabilityY; }
			set { _permeabilityY = value; EngineData.horwell.hky = ConvertValue("Directional_Permeability", value); }
		}

		public double PermeabilityZ
		{
			get { return _permeabilityZ; }
			set { _permeabilityZ = value; EngineData.horwell.hkz = ConvertValue("Directional_Permeability", value); }
		}

		public double ReservoirExtent
		{
			get { return _reservoirExtent; }
			set { _reservoirExtent = value; EngineData.horwell.hrext = ConvertValue("Length", value); }
		}

		public double ReservoirThickness
		{
			get { return _reservoirThickness; }
			// Unlike the other reservoir dimensions, thickness goes into the IFP block rather than
			// horwell and is converted as Reservoir_Distance, not Length.
			set { _reservoirThickness = value; EngineData.IFP.ifpthk = ConvertValue("Reservoir_Distance", value); }
		}

		public double ReservoirXDim
		{
			get { return _reservoirXDim; }
			set { _reservoirXDim = value; EngineData.horwell.hadim = ConvertValue("Length", value); }
		}

		public double ReservoirYDim
		{
			get { return _reservoirYDim; }
			set { _reservoirYDim = value; EngineData.horwell.hbdim = ConvertValue("Length", value); }
		}

		public double WellLength
		{
			get { return _wellLength; }
			set { _wellLength = value; EngineData.horwell.well_length = ConvertValue("Length", value); }
		}
	}
}
