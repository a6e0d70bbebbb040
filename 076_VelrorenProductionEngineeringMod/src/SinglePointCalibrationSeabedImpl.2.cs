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

		[Cached]
		public IImplCalibrationPoint BelowBBPGasViscosity
		{
			get => ouz1at5wwbwx576b7x3aw7.Get(() => { return LoadBelowBBPGasViscosity(); });
			set
			{
				if (value is null || value != BelowBBPGasViscosity)
				{
					IImplCalibrationPoint old = BelowBBPGasViscosity;
					SubscribeToObjectDeleted(value, this, OnBelowBBPGasViscosityDeleted);
					ouz1at5wwbwx576b7x3aw7.Uncache();

					if (value != null && value.IsGood && ((CalibrationPointSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate) != null)
					{
						PutColumn(this.GetRootPart(EntityCreateOption.CreateIfNotExist), "BelowBBPGasViscosity$$", ((CalibrationPointSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("AODID"));
					}
					else
					{
						PutColumn(this.GetRootPart(EntityCreateOption.CreateIfNotExist), "BelowBBPGasViscosity$$", null);
					}
					ouz1at5wwbwx576b7x3aw7.Update(value);
				}
			}
		}

		[Cached]
		public IImplCalibrationPoint BelowBBPGasZ
		{
			get => bh4qqfxswwwrkj.Get(() => { return LoadBelowBBPGasZ(); });
			set
			{
				if (value is null || value != BelowBBPGasZ)
				{
					IImplCalibrationPoint old = BelowBBPGasZ;
					SubscribeToObjectDeleted(value, this, OnBelowBBPGasZDeleted);
					bh4qqfxswwwrkj.Uncache();

					if (value != null && value.IsGood && ((CalibrationPointSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate) != null)
					{
						PutColumn(this.GetRootPart(EntityCreateOption.CreateIfNotExist), "BelowBBPGasZ$$", ((CalibrationPointSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("AODID"));
					}
					else
					{
						PutColumn(this.GetRootPart(EntityCreateOption.CreateIfNotExist), "BelowBBPGasZ$$", null);
					}
					bh4qqfxswwwrkj.Update(value);
				}
			}
		}

		[Cached]
		public IImplCalibrationPoint BelowBBPOFVF
		{
			get => ry19sblp3tmx89.Get(() => { return LoadBelowBBPOFVF(); });
			set
			{
				if (value is null || value != BelowBBPOFVF)
				{
					IImplCalibrationPoint old = BelowBBPOFVF;
					SubscribeToObjectDeleted(value, this, OnBelowBBPOFVFDeleted);
					ry19sblp3tmx89.Uncache();

					if (value != null && value.IsGood && ((CalibrationPointSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate) != null)
					{
						PutColumn(this.GetRootPart(EntityCreateOption.CreateIfNotExist), "BelowBBPOFVF$$", ((CalibrationPointSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("AODID"));
					}
					else
					{
						PutColumn(this.GetRootPart(EntityCreateOption.CreateIfNotExist), "BelowBBPOFVF$$", null);
					}
					ry19sblp3tmx89.Update(value);
				}
			}
		}

		public CalibrationType BelowBBPType
		{
			get => ConvertToCalibrationType(this.GetString(this.GetRootPart(EntityCreateOption.DoNotCreate), "BelowBBPType$"));
			set => PutString(GetRootPart(EntityCreateOption.CreateIfNotExist), "BelowBBPType$", ConvertToString(value), false, 64);
		}

		[Cached]
		public IImplCalibrationPoint BubblepointSatGas
		{
			get => bo8gaqwf6i4ltrptzdi.Get(() => { return LoadBubblepointSatGas(); });
			set
			{
				if (value is null || value != BubblepointSatGas)
				{
					IImplCalibrationPoint old = BubblepointSatGas;
					SubscribeToObjectDeleted(value, this, OnBubblepointSatGasDeleted);
					bo8gaqwf6i4ltrptzdi.Uncache();

					if (value != null && value.IsGood && ((CalibrationPointSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate) != null)
					{
						PutColumn(this.GetRootPart(EntityCreateOption.CreateIfNotExist), "BubblepointSatGas$$", ((CalibrationPointSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("AODID"));
					}
					else
					{
						PutColumn(this.GetRootPart(EntityCreateOption.CreateIfNotExist), "BubblepointSatGas$$", null);
					}
					bo8gaqwf6i4ltrptzdi.Update(value);
				}
			}
		}

		public CalibrationFluidType CalibrationFluidType
		{
			get => ConvertToCalibrationFluidType(this.GetString(this.GetRootPart(EntityCreateOption.DoNotCreate), "CalibrationFluidType$"));
			set => PutString(GetRootPart(EntityCreateOption.CreateIfNotExist), "CalibrationFluidType$", ConvertToString(value), false, 64);
		}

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
			get => wdkbroi38u2_gplm8_rbwoq385uypod6e_3fmsr.Get(() => { return LoadDeadOilViscosityCalibrationFactorData(); });
			set
			{
				if (value is null || value != DeadOilViscosityCalibrationFactorData)
				{
					IImplCalibrationFactorData old = DeadOilViscosityCalibrationFactorData;
					SubscribeToObjectDeleted(value, this, OnDeadOilViscosityCalibrationFactorDataDeleted);
					wdkbroi38u2_gplm8_rbwoq385uypod6e_3fmsr.Uncache();

					if (value != null && value.IsGood && ((CalibrationFactorDataSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate) != null)
					{
						PutColumn(this.GetRootPart(EntityCreateOption.CreateIfNotExist), "DeadOilViscCalibrationFactorData$$", ((CalibrationFactorDataSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("AODID"));
					}
					else
					{
						PutColumn(this.GetRootPart(EntityCreateOption.CreateIfNotExist), "DeadOilViscCalibrationFactorData$$", null);
					}
					wdkbroi38u2_gplm8_rbwoq385uypod6e_3fmsr.Update(value);
				}
			}
		}

		[Cached]
		public IImplCalibrationFactorData GasViscosityCalibrationFactorData
		{
			get => vuxa1jt5eahymclj4ot2kgzysrllvwxq09m.Get(() => { return LoadGasViscosityCalibrationFactorData(); });
			set
			{
				if (value is null || value != GasViscosityCalibrationFactorData)
				{
					IImplCalibrationFactorData old = GasViscosityCalibrationFactorData;
					SubscribeToObjectDeleted(value, this, OnGasViscosityCalibrationFactorDataDeleted);
					vuxa1jt5eahymclj4ot2kgzysrllvwxq09m.Uncache();

					if (value != null && value.IsGood && ((CalibrationFactorDataSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate) != null)
					{
						PutColumn(this.GetRootPart(EntityCreateOption.CreateIfNotExist), "GasViscosityCalibrationFactorData$$", ((CalibrationFactorDataSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("AODID"));
					}
					else
					{
						PutColumn(this.GetRootPart(EntityCreateOption.CreateIfNotExist), "GasViscosityCalibrationFactorData$$", null);
					}
					vuxa1jt5eahymclj4ot2kgzysrllvwxq09m.Update(value);
				}
			}
		}

		[Cached]
		public IImplCalibrationFactorData GasZCalibrationFactorData
		{
			get => sl16lcsof8okroaovn_h_2oo7f2.Get(() => { return LoadGasZCalibrationFactorData(); });
			set
			{
				if (value is null || value != GasZCalibrationFactorData)
				{
					IImplCalibrationFactorData old = GasZCalibrationFactorData;
					SubscribeToObjectDeleted(value, this, OnGasZCalibrationFactorDataDeleted);
					sl16lcsof8okroaovn_h_2oo7f2.Uncache();

					if (value != null && value.IsGood && ((CalibrationFactorDataSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate) != null)
					{
						PutColumn(this.GetRootPart(EntityCreateOption.CreateIfNotExist), "GasZCalibrationFactorData$$", ((CalibrationFactorDataSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("AODID"));
					}
					else
					{
						PutColumn(this.GetRootPart(EntityCreateOption.CreateIfNotExist), "GasZCalibrationFactorData$$", null);
					}
					sl16lcsof8okroaovn_h_2oo7f2.Update(value);
				}
			}
		}

		[Cached]
		public IImplCalibrationFactorData GorCalibrationFactorData
		{
			get => xptesd0zn17bnvmh9wpr7rxb2_.Get(() => { return LoadGorCalibrationFactorData(); });
			set
			{
				if (value is null || value != GorCalibrationFactorData)
				{
					IImplCalibrationFactorData old = GorCalibrationFactorData;
					SubscribeToObjectDeleted(value, this, OnGorCalibrationFactorDataDeleted);
					xptesd0zn17bnvmh9wpr7rxb2_.Uncache();

					if (value != null && value.IsGood && ((CalibrationFactorDataSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate) != null)
					{
						PutColumn(this.GetRootPart(EntityCreateOption.CreateIfNotExist), "GORCalibrationFactorData$$", ((CalibrationFactorDataSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("AODID"));
					}
					else
					{
						PutColumn(this.GetRootPart(EntityCreateOption.CreateIfNotExist), "GORCalibrationFactorData$$", null);
					}
					xptesd0zn17bnvmh9wpr7rxb2_.Update(value);
				}
			}
		}

		#endregion

		#region Implementation of IDomainObjectImpl

		public override Type InterfaceType => typeof(IImplSinglePointCalibration);

		#endregion
	}
}
