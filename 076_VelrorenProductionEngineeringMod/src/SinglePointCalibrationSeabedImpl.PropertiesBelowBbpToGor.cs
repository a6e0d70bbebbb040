/*
 * Exposes the below-bubble-point and related calibration settings of a single-point calibration as
 * properties stored on this object's root part. Reference properties load their target lazily
 * through a cache owned by that property. Their setters store the target's "AODID" integer in a
 * "$$" column and then refresh that cache. Enum properties are stored as strings in "$" columns.
 * Reads fetch the root part with DoNotCreate, while every write creates it if it is missing.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	[ExcludeFromCodeCoverage]
	public partial class SinglePointCalibrationSeabedImpl : BlackOilCalibrationSeabedImpl, IImplSinglePointCalibration
	{

		#region Properties

		/// <summary>
		/// Reads go through calibrationPointCache6, which calls LoadBelowBBPGasViscosity only when
		/// nothing is cached; each reference property has its own cache field, so a cache must stay
		/// paired with its property.
		/// </summary>
		[Cached]
		public IImplCalibrationPoint BelowBBPGasViscosity
		{
			get => calibrationPointCache6.Get(() => { return LoadBelowBBPGasViscosity(); });
			set
			{
				// A non-null value equal to the current one skips the whole update, but null
				// always proceeds, so assigning null again still rewrites the column and the
				// cache.
				if (value is null || value != BelowBBPGasViscosity)
				{
					IImplCalibrationPoint old = BelowBBPGasViscosity;
					// Registers OnBelowBBPGasViscosityDeleted for deletion of the newly assigned
					// point, whether or not its id ends up stored below.
					SubscribeToObjectDeleted(value, this, OnBelowBBPGasViscosityDeleted);
					calibrationPointCache6.Uncache();

					// The id is stored only when the value exists, reports IsGood and already has
					// a root part, which is read with DoNotCreate; for example, a non-null point
					// whose IsGood is false writes null to the column.
					if (value != null && value.IsGood && ((CalibrationPointSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate) != null)
					{
						PutColumn(this.GetRootPart(EntityCreateOption.CreateIfNotExist), "BelowBBPGasViscosity$$", ((CalibrationPointSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("AODID"));
					}
					else
					{
						PutColumn(this.GetRootPart(EntityCreateOption.CreateIfNotExist), "BelowBBPGasViscosity$$", null);
					}
					// The cache receives value itself rather than a reload, so until the next
					// Uncache the getter returns this object even when null was written, as with a
					// point that is not IsGood.
					calibrationPointCache6.Update(value);
				}
			}
		}

		[Cached]
		public IImplCalibrationPoint BelowBBPGasZ
		{
			// Same pattern as BelowBBPGasViscosity, backed by calibrationPointCache7, the
			// "BelowBBPGasZ$$" column and OnBelowBBPGasZDeleted.
			get => calibrationPointCache7.Get(() => { return LoadBelowBBPGasZ(); });
			set
			{
				if (value is null || value != BelowBBPGasZ)
				{
					IImplCalibrationPoint old = BelowBBPGasZ;
					SubscribeToObjectDeleted(value, this, OnBelowBBPGasZDeleted);
					calibrationPointCache7.Uncache();

					if (value != null && value.IsGood && ((CalibrationPointSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate) != null)
					{
						PutColumn(this.GetRootPart(EntityCreateOption.CreateIfNotExist), "BelowBBPGasZ$$", ((CalibrationPointSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("AODID"));
					}
					else
					{
						PutColumn(this.GetRootPart(EntityCreateOption.CreateIfNotExist), "BelowBBPGasZ$$", null);
					}
					calibrationPointCache7.Update(value);
				}
			}
		}

		[Cached]
		public IImplCalibrationPoint BelowBBPOFVF
		{
			// Same pattern, backed by calibrationPointCache9, the "BelowBBPOFVF$$" column and
			// OnBelowBBPOFVFDeleted.
			get => calibrationPointCache9.Get(() => { return LoadBelowBBPOFVF(); });
			set
			{
				if (value is null || value != BelowBBPOFVF)
				{
					IImplCalibrationPoint old = BelowBBPOFVF;
					SubscribeToObjectDeleted(value, this, OnBelowBBPOFVFDeleted);
					calibrationPointCache9.Uncache();

					if (value != null && value.IsGood && ((CalibrationPointSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate) != null)
					{
						PutColumn(this.GetRootPart(EntityCreateOption.CreateIfNotExist), "BelowBBPOFVF$$", ((CalibrationPointSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("AODID"));
					}
					else
					{
						PutColumn(this.GetRootPart(EntityCreateOption.CreateIfNotExist), "BelowBBPOFVF$$", null);
					}
					calibrationPointCache9.Update(value);
				}
			}
		}

		public CalibrationType BelowBBPType
		{
			// The string is read from the root part without creating it and turned into the enum
			// by ConvertToCalibrationType; the result for a missing part depends on GetString and
			// that converter.
			get => ConvertToCalibrationType(this.GetString(this.GetRootPart(EntityCreateOption.DoNotCreate), "BelowBBPType$"));
			// Writing creates the root part if needed and stores ConvertToString of the value
			// under "BelowBBPType$".
			set => PutString(GetRootPart(EntityCreateOption.CreateIfNotExist), "BelowBBPType$", ConvertToString(value), false, 64);
		}

		[Cached]
		public IImplCalibrationPoint BubblepointSatGas
		{
			// Same reference pattern, backed by calibrationPointCache10, the "BubblepointSatGas$$"
			// column and OnBubblepointSatGasDeleted.
			get => calibrationPointCache10.Get(() => { return LoadBubblepointSatGas(); });
			set
			{
				if (value is null || value != BubblepointSatGas)
				{
					IImplCalibrationPoint old = BubblepointSatGas;
					SubscribeToObjectDeleted(value, this, OnBubblepointSatGasDeleted);
					calibrationPointCache10.Uncache();

					if (value != null && value.IsGood && ((CalibrationPointSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate) != null)
					{
						PutColumn(this.GetRootPart(EntityCreateOption.CreateIfNotExist), "BubblepointSatGas$$", ((CalibrationPointSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("AODID"));
					}
					else
					{
						PutColumn(this.GetRootPart(EntityCreateOption.CreateIfNotExist), "BubblepointSatGas$$", null);
					}
					calibrationPointCache10.Update(value);
				}
			}
		}

		public CalibrationFluidType CalibrationFluidType
		{
			// Same string round-trip as BelowBBPType, using ConvertToCalibrationFluidType and the
			// "CalibrationFluidType$" key.
			get => ConvertToCalibrationFluidType(this.GetString(this.GetRootPart(EntityCreateOption.DoNotCreate), "CalibrationFluidType$"));
			set => PutString(GetRootPart(EntityCreateOption.CreateIfNotExist), "CalibrationFluidType$", ConvertToString(value), false, 64);
		}

		/// <summary>
		/// CalibrationMode and DeadOilViscCorrelation follow the same string round-trip, each with
		/// its own converter and "$" key.
		/// </summary>
		public CalibrationMode CalibrationMode
		{
			get => ConvertToCalibrationMode(this.GetString(this.GetRootPart(EntityCreateOption.DoNotCreate), "CalibrationMode$"));
			set => PutString(GetRootPart(EntityCreateOption.CreateIfNotExist), "CalibrationMode$", ConvertToString(value), false, 64);
		}

		public DeadOilViscosityCorrelation DeadOilViscCorrelation
		{
			get => ConvertToDeadOilViscosityCorrelation(this.GetString(this.GetRootPart(EntityCreateOption.DoNotCreate), "DeadOilViscCorrelation$"));
			set => PutString(GetRootPart(EntityCreateOption.CreateIfNotExist), "DeadOilViscCorrelation$", ConvertToString(value), false, 64);
		}

		[Cached]
		public IImplCalibrationFactorData DeadOilViscosityCalibrationFactorData
		{
			// The factor-data references use factorDataCache1 to factorDataCache4. Their setters
			// cast to CalibrationFactorDataSeabedImpl instead of CalibrationPointSeabedImpl, so a
			// non-null value of any other class implementing the interface throws
			// InvalidCastException there.
			get => factorDataCache1.Get(() => { return LoadDeadOilViscosityCalibrationFactorData(); });
			set
			{
				if (value is null || value != DeadOilViscosityCalibrationFactorData)
				{
					IImplCalibrationFactorData old = DeadOilViscosityCalibrationFactorData;
					SubscribeToObjectDeleted(value, this, OnDeadOilViscosityCalibrationFactorDataDeleted);
					factorDataCache1.Uncache();

					if (value != null && value.IsGood && ((CalibrationFactorDataSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate) != null)
					{
						// The column is named "DeadOilViscCalibrationFactorData$$", shorter than
						// the property name, so stored data is found only under this literal.
						PutColumn(this.GetRootPart(EntityCreateOption.CreateIfNotExist), "DeadOilViscCalibrationFactorData$$", ((CalibrationFactorDataSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("AODID"));
					}
					else
					{
						PutColumn(this.GetRootPart(EntityCreateOption.CreateIfNotExist), "DeadOilViscCalibrationFactorData$$", null);
					}
					factorDataCache1.Update(value);
				}
			}
		}

		[Cached]
		public IImplCalibrationFactorData GasViscosityCalibrationFactorData
		{
			// Same factor-data pattern, backed by factorDataCache2, the
			// "GasViscosityCalibrationFactorData$$" column and
			// OnGasViscosityCalibrationFactorDataDeleted.
			get => factorDataCache2.Get(() => { return LoadGasViscosityCalibrationFactorData(); });
			set
			{
				if (value is null || value != GasViscosityCalibrationFactorData)
				{
					IImplCalibrationFactorData old = GasViscosityCalibrationFactorData;
					SubscribeToObjectDeleted(value, this, OnGasViscosityCalibrationFactorDataDeleted);
					factorDataCache2.Uncache();

					if (value != null && value.IsGood && ((CalibrationFactorDataSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate) != null)
					{
						PutColumn(this.GetRootPart(EntityCreateOption.CreateIfNotExist), "GasViscosityCalibrationFactorData$$", ((CalibrationFactorDataSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("AODID"));
					}
					else
					{
						PutColumn(this.GetRootPart(EntityCreateOption.CreateIfNotExist), "GasViscosityCalibrationFactorData$$", null);
					}
					factorDataCache2.Update(value);
				}
			}
		}

		[Cached]
		public IImplCalibrationFactorData GasZCalibrationFactorData
		{
			// Same factor-data pattern, backed by factorDataCache3, the
			// "GasZCalibrationFactorData$$" column and OnGasZCalibrationFactorDataDeleted.
			get => factorDataCache3.Get(() => { return LoadGasZCalibrationFactorData(); });
			set
			{
				if (value is null || value != GasZCalibrationFactorData)
				{
					IImplCalibrationFactorData old = GasZCalibrationFactorData;
					SubscribeToObjectDeleted(value, this, OnGasZCalibrationFactorDataDeleted);
					factorDataCache3.Uncache();

					if (value != null && value.IsGood && ((CalibrationFactorDataSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate) != null)
					{
						PutColumn(this.GetRootPart(EntityCreateOption.CreateIfNotExist), "GasZCalibrationFactorData$$", ((CalibrationFactorDataSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("AODID"));
					}
					else
					{
						PutColumn(this.GetRootPart(EntityCreateOption.CreateIfNotExist), "GasZCalibrationFactorData$$", null);
					}
					factorDataCache3.Update(value);
				}
			}
		}

		[Cached]
		public IImplCalibrationFactorData GorCalibrationFactorData
		{
			// Same factor-data pattern, backed by factorDataCache4 and
			// OnGorCalibrationFactorDataDeleted.
			get => factorDataCache4.Get(() => { return LoadGorCalibrationFactorData(); });
			set
			{
				if (value is null || value != GorCalibrationFactorData)
				{
					IImplCalibrationFactorData old = GorCalibrationFactorData;
					SubscribeToObjectDeleted(value, this, OnGorCalibrationFactorDataDeleted);
					factorDataCache4.Uncache();

					if (value != null && value.IsGood && ((CalibrationFactorDataSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate) != null)
					{
						// The column is spelled "GORCalibrationFactorData$$" with upper-case
						// letters, unlike the property, so stored data must be looked up with this
						// exact key.
						PutColumn(this.GetRootPart(EntityCreateOption.CreateIfNotExist), "GORCalibrationFactorData$$", ((CalibrationFactorDataSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("AODID"));
					}
					else
					{
						PutColumn(this.GetRootPart(EntityCreateOption.CreateIfNotExist), "GORCalibrationFactorData$$", null);
					}
					factorDataCache4.Update(value);
				}
			}
		}

		#endregion

		#region Implementation of IDomainObjectImpl

		/// <summary>
		/// Reports IImplSinglePointCalibration as the interface this implementation stands for.
		/// </summary>
		public override Type InterfaceType => typeof(IImplSinglePointCalibration);

		#endregion
	}
}
