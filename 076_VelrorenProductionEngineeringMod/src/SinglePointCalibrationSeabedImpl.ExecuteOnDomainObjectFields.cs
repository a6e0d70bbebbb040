/*
 * Copies the reference-valued fields of this SinglePointCalibration version (the source) onto
 * another version of the same type (the target), following a per-field cloning rule that the
 * target supplies. For each field the rule picks one of three actions: visit the child now and
 * store what the visitor returns, register a deferred resolve whose callback writes the field
 * later, or clear the target field. Ten fields hold CalibrationPointSeabedImpl objects and ten
 * hold CalibrationFactorDataSeabedImpl objects. They are handled in a fixed order, followed by the
 * TestDataPoints collection, which is only visited, in Id order. The method returns the target, or
 * null when the target is not this type.
 */
using System;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	///<summary>Version Impl implementation class, containing data storage logic of SinglePointCalibration, used to integrate Pipesim and Offshore</summary>
	partial class SinglePointCalibrationSeabedImpl
	{
		/// <summary>
		/// The visitor does the actual per-child work. implVersion is the target that receives the
		/// results. cloningContext is used only to look up the cloning rules. destinationDataSource
		/// is passed unchanged to every Execute and Resolve call. Source values are read from this
		/// instance and are written only to implVersion.
		/// </summary>
		public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
		{
			// The as-cast turns both a null implVersion and one of another type into null. This
			// lets the next line reject either case without an exception, and no method is ever
			// called on a null target.
			SinglePointCalibrationSeabedImpl implVersionSinglePointCalibration = implVersion as SinglePointCalibrationSeabedImpl;
			// Returning null before any block runs means a mismatched target is left completely
			// unmodified, and no child is visited or registered.
			if (implVersionSinglePointCalibration == null) return null;
			
			// A null source field skips the whole block. The target field therefore keeps whatever
			// it already held, and even a Cloning rule does not clear it in that case.
			if (BubblepointSatGas != null)
			{
				// The rule is looked up on the target, not on this instance, using the property
				// name as a string key. If the property is renamed, this literal must change with
				// it, or the lookup will no longer refer to the same field.
				ChasingTechnique tech_BubblepointSatGas = implVersion.GetCloningRule("BubblepointSatGas", cloningContext);
				// Aggregation visits the child immediately and stores the visitor's result on the
				// target before the next field is examined.
				if (tech_BubblepointSatGas == ChasingTechnique.Aggregation)
				{
					// The explicit cast throws InvalidCastException if the stored object is not
					// exactly this concrete type or a subclass of it. In that case the method
					// stops, and fields earlier in the sequence stay already written.
					CalibrationPointSeabedImpl fieldBubblepointSatGas = (CalibrationPointSeabedImpl)BubblepointSatGas;
					// The returned IVersionableImpl is cast back to the field's type. A null
					// result stores null on the target, and a result of another type throws here.
					implVersionSinglePointCalibration.BubblepointSatGas = (Velroren.Production.Engineering.Model.StandardDomain.CalibrationPointSeabedImpl)visitor.Execute(fieldBubblepointSatGas, destinationDataSource);
				}
				// The three checks are separate ifs rather than else-ifs, but the rule is a single
				// value, so at most one of them runs. A rule value other than these three leaves
				// the target field unchanged.
				if (tech_BubblepointSatGas == ChasingTechnique.LazyLoading)
				{
					CalibrationPointSeabedImpl fieldBubblepointSatGas = (CalibrationPointSeabedImpl)BubblepointSatGas;
					// Resolve receives a callback instead of returning a value. The target field
					// is assigned only when the visitor invokes it, which may be after this method
					// has returned. The lambda captures the target local, so it always writes to
					// the target and never to this instance.
					visitor.Resolve(fieldBubblepointSatGas, destinationDataSource, obj => { implVersionSinglePointCalibration.BubblepointSatGas = (Velroren.Production.Engineering.Model.StandardDomain.CalibrationPointSeabedImpl)obj; });
				}
				// Cloning writes null to the target field. For example, if the source holds a
				// point and the rule for "BubblepointSatGas" returns Cloning, the target's
				// BubblepointSatGas becomes null, and the source object is not visited at all.
				if (tech_BubblepointSatGas == ChasingTechnique.Cloning)
				{
					implVersionSinglePointCalibration.BubblepointSatGas = null;
				}
			}
			 
			// The order of these blocks sets the order in which the visitor receives Execute and
			// Resolve calls for the children.
			if (AboveBBPDensity != null)
			{
				// Rules are queried again for every field on every call and are not cached. A rule
				// can therefore differ from one field to the next and from one cloning context to
				// the next.
				ChasingTechnique tech_AboveBBPDensity = implVersion.GetCloningRule("AboveBBPDensity", cloningContext);
				if (tech_AboveBBPDensity == ChasingTechnique.Aggregation)
				{
					CalibrationPointSeabedImpl fieldAboveBBPDensity = (CalibrationPointSeabedImpl)AboveBBPDensity;
					// The child is visited once per field that refers to it. If two fields of the
					// source share the same object, Execute is called for each of them in turn.
					implVersionSinglePointCalibration.AboveBBPDensity = (Velroren.Production.Engineering.Model.StandardDomain.CalibrationPointSeabedImpl)visitor.Execute(fieldAboveBBPDensity, destinationDataSource);
				}
				if (tech_AboveBBPDensity == ChasingTechnique.LazyLoading)
				{
					CalibrationPointSeabedImpl fieldAboveBBPDensity = (CalibrationPointSeabedImpl)AboveBBPDensity;
					// A registered callback overwrites the target field whenever it runs, so its
					// value replaces anything the target held at that point.
					visitor.Resolve(fieldAboveBBPDensity, destinationDataSource, obj => { implVersionSinglePointCalibration.AboveBBPDensity = (Velroren.Production.Engineering.Model.StandardDomain.CalibrationPointSeabedImpl)obj; });
				}
				if (tech_AboveBBPDensity == ChasingTechnique.Cloning)
				{
					implVersionSinglePointCalibration.AboveBBPDensity = null;
				}
			}
			 
			if (AboveBBPOFVF != null)
			{
				ChasingTechnique tech_AboveBBPOFVF = implVersion.GetCloningRule("AboveBBPOFVF", cloningContext);
				if (tech_AboveBBPOFVF == ChasingTechnique.Aggregation)
				{
					CalibrationPointSeabedImpl fieldAboveBBPOFVF = (CalibrationPointSeabedImpl)AboveBBPOFVF;
					implVersionSinglePointCalibration.AboveBBPOFVF = (Velroren.Production.Engineering.Model.StandardDomain.CalibrationPointSeabedImpl)visitor.Execute(fieldAboveBBPOFVF, destinationDataSource);
				}
				if (tech_AboveBBPOFVF == ChasingTechnique.LazyLoading)
				{
					CalibrationPointSeabedImpl fieldAboveBBPOFVF = (CalibrationPointSeabedImpl)AboveBBPOFVF;
					visitor.Resolve(fieldAboveBBPOFVF, destinationDataSource, obj => { implVersionSinglePointCalibration.AboveBBPOFVF = (Velroren.Production.Engineering.Model.StandardDomain.CalibrationPointSeabedImpl)obj; });
				}
				if (tech_AboveBBPOFVF == ChasingTechnique.Cloning)
				{
					implVersionSinglePointCalibration.AboveBBPOFVF = null;
				}
			}
			 
			if (AboveBBPUndersatOilViscosity != null)
			{
				ChasingTechnique tech_AboveBBPUndersatOilViscosity = implVersion.GetCloningRule("AboveBBPUndersatOilViscosity", cloningContext);
				if (tech_AboveBBPUndersatOilViscosity == ChasingTechnique.Aggregation)
				{
					CalibrationPointSeabedImpl fieldAboveBBPUndersatOilViscosity = (CalibrationPointSeabedImpl)AboveBBPUndersatOilViscosity;
					implVersionSinglePointCalibration.AboveBBPUndersatOilViscosity = (Velroren.Production.Engineering.Model.StandardDomain.CalibrationPointSeabedImpl)visitor.Execute(fieldAboveBBPUndersatOilViscosity, destinationDataSource);
				}
				if (tech_AboveBBPUndersatOilViscosity == ChasingTechnique.LazyLoading)
				{
					CalibrationPointSeabedImpl fieldAboveBBPUndersatOilViscosity = (CalibrationPointSeabedImpl)AboveBBPUndersatOilViscosity;
					visitor.Resolve(fieldAboveBBPUndersatOilViscosity, destinationDataSource, obj => { implVersionSinglePointCalibration.AboveBBPUndersatOilViscosity = (Velroren.Production.Engineering.Model.StandardDomain.CalibrationPointSeabedImpl)obj; });
				}
				if (tech_AboveBBPUndersatOilViscosity == ChasingTechnique.Cloning)
				{
					implVersionSinglePointCalibration.AboveBBPUndersatOilViscosity = null;
				}
			}
			 
			if (AboveBBPCompressibility != null)
			{
				ChasingTechnique tech_AboveBBPCompressibility = implVersion.GetCloningRule("AboveBBPCompressibility", cloningContext);
				if (tech_AboveBBPCompressibility == ChasingTechnique.Aggregation)
				{
					CalibrationPointSeabedImpl fieldAboveBBPCompressibility = (CalibrationPointSeabedImpl)AboveBBPCompressibility;
					implVersionSinglePointCalibration.AboveBBPCompressibility = (Velroren.Production.Engineering.Model.StandardDomain.CalibrationPointSeabedImpl)visitor.Execute(fieldAboveBBPCompressibility, destinationDataSource);
				}
				if (tech_AboveBBPCompressibility == ChasingTechnique.LazyLoading)
				{
					CalibrationPointSeabedImpl fieldAboveBBPCompressibility = (CalibrationPointSeabedImpl)AboveBBPCompressibility;
					visitor.Resolve(fieldAboveBBPCompressibility, destinationDataSource, obj => { implVersionSinglePointCalibration.AboveBBPCompressibility = (Velroren.Production.Engineering.Model.StandardDomain.CalibrationPointSeabedImpl)obj; });
				}
				if (tech_AboveBBPCompressibility == ChasingTechnique.Cloning)
				{
					implVersionSinglePointCalibration.AboveBBPCompressibility = null;
				}
			}
			 
			// The BelowBBP fields follow the same pattern and the same point type as the AboveBBP
			// fields. Each has its own rule key, so a rule set for an AboveBBP field does not
			// carry over to its BelowBBP counterpart.
			if (BelowBBPDensity != null)
			{
				ChasingTechnique tech_BelowBBPDensity = implVersion.GetCloningRule("BelowBBPDensity", cloningContext);
				if (tech_BelowBBPDensity == ChasingTechnique.Aggregation)
				{
					CalibrationPointSeabedImpl fieldBelowBBPDensity = (CalibrationPointSeabedImpl)BelowBBPDensity;
					implVersionSinglePointCalibration.BelowBBPDensity = (Velroren.Production.Engineering.Model.StandardDomain.CalibrationPointSeabedImpl)visitor.Execute(fieldBelowBBPDensity, destinationDataSource);
				}
				if (tech_BelowBBPDensity == ChasingTechnique.LazyLoading)
				{
					CalibrationPointSeabedImpl fieldBelowBBPDensity = (CalibrationPointSeabedImpl)BelowBBPDensity;
					visitor.Resolve(fieldBelowBBPDensity, destinationDataSource, obj => { implVersionSinglePointCalibration.BelowBBPDensity = (Velroren.Production.Engineering.Model.StandardDomain.CalibrationPointSeabedImpl)obj; });
				}
				if (tech_BelowBBPDensity == ChasingTechnique.Cloning)
				{
					implVersionSinglePointCalibration.BelowBBPDensity = null;
				}
			}
			 
			if (BelowBBPOFVF != null)
			{
				ChasingTechnique tech_BelowBBPOFVF = implVersion.GetCloningRule("BelowBBPOFVF", cloningContext);
				if (tech_BelowBBPOFVF == ChasingTechnique.Aggregation)
				{
					CalibrationPointSeabedImpl fieldBelowBBPOFVF = (CalibrationPointSeabedImpl)BelowBBPOFVF;
					implVersionSinglePointCalibration.BelowBBPOFVF = (Velroren.Production.Engineering.Model.StandardDomain.CalibrationPointSeabedImpl)visitor.Execute(fieldBelowBBPOFVF, destinationDataSource);
				}
				if (tech_BelowBBPOFVF == ChasingTechnique.LazyLoading)
				{
					CalibrationPointSeabedImpl fieldBelowBBPOFVF = (CalibrationPointSeabedImpl)BelowBBPOFVF;
					visitor.Resolve(fieldBelowBBPOFVF, destinationDataSource, obj => { implVersionSinglePointCalibration.BelowBBPOFVF = (Velroren.Production.Engineering.Model.StandardDomain.CalibrationPointSeabedImpl)obj; });
				}
				if (tech_BelowBBPOFVF == ChasingTechnique.Cloning)
				{
					implVersionSinglePointCalibration.BelowBBPOFVF = null;
				}
			}
			 
			if (BelowBBPLiveOilViscosity != null)
			{
				ChasingTechnique tech_BelowBBPLiveOilViscosity = implVersion.GetCloningRule("BelowBBPLiveOilViscosity", cloningContext);
				if (tech_BelowBBPLiveOilViscosity == ChasingTechnique.Aggregation)
				{
					CalibrationPointSeabedImpl fieldBelowBBPLiveOilViscosity = (CalibrationPointSeabedImpl)BelowBBPLiveOilViscosity;
					implVersionSinglePointCalibration.BelowBBPLiveOilViscosity = (Velroren.Production.Engineering.Model.StandardDomain.CalibrationPointSeabedImpl)visitor.Execute(fieldBelowBBPLiveOilViscosity, destinationDataSource);
				}
				if (tech_BelowBBPLiveOilViscosity == ChasingTechnique.LazyLoading)
				{
					CalibrationPointSeabedImpl fieldBelowBBPLiveOilViscosity = (CalibrationPointSeabedImpl)BelowBBPLiveOilViscosity;
					visitor.Resolve(fieldBelowBBPLiveOilViscosity, destinationDataSource, obj => { implVersionSinglePointCalibration.BelowBBPLiveOilViscosity = (Velroren.Production.Engineering.Model.StandardDomain.CalibrationPointSeabedImpl)obj; });
				}
				if (tech_BelowBBPLiveOilViscosity == ChasingTechnique.Cloning)
				{
					implVersionSinglePointCalibration.BelowBBPLiveOilViscosity = null;
				}
			}
			 
			if (BelowBBPGasViscosity != null)
			{
				ChasingTechnique tech_BelowBBPGasViscosity = implVersion.GetCloningRule("BelowBBPGasViscosity", cloningContext);
				if (tech_BelowBBPGasViscosity == ChasingTechnique.Aggregation)
				{
					CalibrationPointSeabedImpl fieldBelowBBPGasViscosity = (CalibrationPointSeabedImpl)BelowBBPGasViscosity;
					implVersionSinglePointCalibration.BelowBBPGasViscosity = (Velroren.Production.Engineering.Model.StandardDomain.CalibrationPointSeabedImpl)visitor.Execute(fieldBelowBBPGasViscosity, destinationDataSource);
				}
				if (tech_BelowBBPGasViscosity == ChasingTechnique.LazyLoading)
				{
					CalibrationPointSeabedImpl fieldBelowBBPGasViscosity = (CalibrationPointSeabedImpl)BelowBBPGasViscosity;
					visitor.Resolve(fieldBelowBBPGasViscosity, destinationDataSource, obj => { implVersionSinglePointCalibration.BelowBBPGasViscosity = (Velroren.Production.Engineering.Model.StandardDomain.CalibrationPointSeabedImpl)obj; });
				}
				if (tech_BelowBBPGasViscosity == ChasingTechnique.Cloning)
				{
					implVersionSinglePointCalibration.BelowBBPGasViscosity = null;
				}
			}
			 
			// BelowBBPGasZ is the last field of the CalibrationPointSeabedImpl type. After this
			// block, every field of that type has been processed before any factor-data field is
			// looked at.
			if (BelowBBPGasZ != null)
			{
				ChasingTechnique tech_BelowBBPGasZ = implVersion.GetCloningRule("BelowBBPGasZ", cloningContext);
				if (tech_BelowBBPGasZ == ChasingTechnique.Aggregation)
				{
					CalibrationPointSeabedImpl fieldBelowBBPGasZ = (CalibrationPointSeabedImpl)BelowBBPGasZ;
					implVersionSinglePointCalibration.BelowBBPGasZ = (Velroren.Production.Engineering.Model.StandardDomain.CalibrationPointSeabedImpl)visitor.Execute(fieldBelowBBPGasZ, destinationDataSource);
				}
				if (tech_BelowBBPGasZ == ChasingTechnique.LazyLoading)
				{
					CalibrationPointSeabedImpl fieldBelowBBPGasZ = (CalibrationPointSeabedImpl)BelowBBPGasZ;
					visitor.Resolve(fieldBelowBBPGasZ, destinationDataSource, obj => { implVersionSinglePointCalibration.BelowBBPGasZ = (Velroren.Production.Engineering.Model.StandardDomain.CalibrationPointSeabedImpl)obj; });
				}
				if (tech_BelowBBPGasZ == ChasingTechnique.Cloning)
				{
					implVersionSinglePointCalibration.BelowBBPGasZ = null;
				}
			}
			 
			// From here on, the fields hold CalibrationFactorDataSeabedImpl objects, and both the
			// source cast and the result cast use that type. Reusing the point type in these
			// blocks would throw at the cast.
			if (GorCalibrationFactorData != null)
			{
				ChasingTechnique tech_GorCalibrationFactorData = implVersion.GetCloningRule("GorCalibrationFactorData", cloningContext);
				if (tech_GorCalibrationFactorData == ChasingTechnique.Aggregation)
				{
					CalibrationFactorDataSeabedImpl fieldGorCalibrationFactorData = (CalibrationFactorDataSeabedImpl)GorCalibrationFactorData;
					// Execute has to return a CalibrationFactorDataSeabedImpl or null for this
					// assignment to succeed. For example, a visitor returning a
					// CalibrationPointSeabedImpl here would raise InvalidCastException.
					implVersionSinglePointCalibration.GorCalibrationFactorData = (Velroren.Production.Engineering.Model.StandardDomain.CalibrationFactorDataSeabedImpl)visitor.Execute(fieldGorCalibrationFactorData, destinationDataSource);
				}
				if (tech_GorCalibrationFactorData == ChasingTechnique.LazyLoading)
				{
					CalibrationFactorDataSeabedImpl fieldGorCalibrationFactorData = (CalibrationFactorDataSeabedImpl)GorCalibrationFactorData;
					// As with the point fields, the callback may run after this method has
					// returned, so callers should not expect this field to be set when the method
					// returns under LazyLoading.
					visitor.Resolve(fieldGorCalibrationFactorData, destinationDataSource, obj => { implVersionSinglePointCalibration.GorCalibrationFactorData = (Velroren.Production.Engineering.Model.StandardDomain.CalibrationFactorDataSeabedImpl)obj; });
				}
				if (tech_GorCalibrationFactorData == ChasingTechnique.Cloning)
				{
					implVersionSinglePointCalibration.GorCalibrationFactorData = null;
				}
			}
			 
			if (OilFvfAboveBpCalibrationFactorData != null)
			{
				ChasingTechnique tech_OilFvfAboveBpCalibrationFactorData = implVersion.GetCloningRule("OilFvfAboveBpCalibrationFactorData", cloningContext);
				if (tech_OilFvfAboveBpCalibrationFactorData == ChasingTechnique.Aggregation)
				{
					CalibrationFactorDataSeabedImpl fieldOilFvfAboveBpCalibrationFactorData = (CalibrationFactorDataSeabedImpl)OilFvfAboveBpCalibrationFactorData;
					implVersionSinglePointCalibration.OilFvfAboveBpCalibrationFactorData = (Velroren.Production.Engineering.Model.StandardDomain.CalibrationFactorDataSeabedImpl)visitor.Execute(fieldOilFvfAboveBpCalibrationFactorData, destinationDataSource);
				}
				if (tech_OilFvfAboveBpCalibrationFactorData == ChasingTechnique.LazyLoading)
				{
					CalibrationFactorDataSeabedImpl fieldOilFvfAboveBpCalibrationFactorData = (CalibrationFactorDataSeabedImpl)OilFvfAboveBpCalibrationFactorData;
					visitor.Resolve(fieldOilFvfAboveBpCalibrationFactorData, destinationDataSource, obj => { implVersionSinglePointCalibration.OilFvfAboveBpCalibrationFactorData = (Velroren.Production.Engineering.Model.StandardDomain.CalibrationFactorDataSeabedImpl)obj; });
				}
				if (tech_OilFvfAboveBpCalibrationFactorData == ChasingTechnique.Cloning)
				{
					implVersionSinglePointCalibration.OilFvfAboveBpCalibrationFactorData = null;
				}
			}
			 
			// OilFvfAboveBp and OilFvfAtOrBelowBp are two independent properties with distinct
			// rule keys. One can be aggregated while the other is cleared, depending on what the
			// target returns for each key.
			if (OilFvfAtOrBelowBpCalibrationFactorData != null)
			{
				ChasingTechnique tech_OilFvfAtOrBelowBpCalibrationFactorData = implVersion.GetCloningRule("OilFvfAtOrBelowBpCalibrationFactorData", cloningContext);
				if (tech_OilFvfAtOrBelowBpCalibrationFactorData == ChasingTechnique.Aggregation)
				{
					CalibrationFactorDataSeabedImpl fieldOilFvfAtOrBelowBpCalibrationFactorData = (CalibrationFactorDataSeabedImpl)OilFvfAtOrBelowBpCalibrationFactorData;
					implVersionSinglePointCalibration.OilFvfAtOrBelowBpCalibrationFactorData = (Velroren.Production.Engineering.Model.StandardDomain.CalibrationFactorDataSeabedImpl)visitor.Execute(fieldOilFvfAtOrBelowBpCalibrationFactorData, destinationDataSource);
				}
				if (tech_OilFvfAtOrBelowBpCalibrationFactorData == ChasingTechnique.LazyLoading)
				{
					CalibrationFactorDataSeabedImpl fieldOilFvfAtOrBelowBpCalibrationFactorData = (CalibrationFactorDataSeabedImpl)OilFvfAtOrBelowBpCalibrationFactorData;
					visitor.Resolve(fieldOilFvfAtOrBelowBpCalibrationFactorData, destinationDataSource, obj => { implVersionSinglePointCalibration.OilFvfAtOrBelowBpCalibrationFactorData = (Velroren.Production.Engineering.Model.StandardDomain.CalibrationFactorDataSeabedImpl)obj; });
				}
				if (tech_OilFvfAtOrBelowBpCalibrationFactorData == ChasingTechnique.Cloning)
				{
					implVersionSinglePointCalibration.OilFvfAtOrBelowBpCalibrationFactorData = null;
				}
			}
			 
			if (OilViscosityAboveBpCalibrationFactorData != null)
			{
				ChasingTechnique tech_OilViscosityAboveBpCalibrationFactorData = implVersion.GetCloningRule("OilViscosityAboveBpCalibrationFactorData", cloningContext);
				if (tech_OilViscosityAboveBpCalibrationFactorData == ChasingTechnique.Aggregation)
				{
					CalibrationFactorDataSeabedImpl fieldOilViscosityAboveBpCalibrationFactorData = (CalibrationFactorDataSeabedImpl)OilViscosityAboveBpCalibrationFactorData;
					implVersionSinglePointCalibration.OilViscosityAboveBpCalibrationFactorData = (Velroren.Production.Engineering.Model.StandardDomain.CalibrationFactorDataSeabedImpl)visitor.Execute(fieldOilViscosityAboveBpCalibrationFactorData, destinationDataSource);
				}
				if (tech_OilViscosityAboveBpCalibrationFactorData == ChasingTechnique.LazyLoading)
				{
					CalibrationFactorDataSeabedImpl fieldOilViscosityAboveBpCalibrationFactorData = (CalibrationFactorDataSeabedImpl)OilViscosityAboveBpCalibrationFactorData;
					visitor.Resolve(fieldOilViscosityAboveBpCalibrationFactorData, destinationDataSource, obj => { implVersionSinglePointCalibration.OilViscosityAboveBpCalibrationFactorData = (Velroren.Production.Engineering.Model.StandardDomain.CalibrationFactorDataSeabedImpl)obj; });
				}
				if (tech_OilViscosityAboveBpCalibrationFactorData == ChasingTechnique.Cloning)
				{
					implVersionSinglePointCalibration.OilViscosityAboveBpCalibrationFactorData = null;
				}
			}
			 
			// The viscosity factors are likewise split into Above and AtOrBelow, each with its own
			// key, null check and cast.
			if (OilViscosityAtOrBelowBpCalibrationFactorData != null)
			{
				ChasingTechnique tech_OilViscosityAtOrBelowBpCalibrationFactorData = implVersion.GetCloningRule("OilViscosityAtOrBelowBpCalibrationFactorData", cloningContext);
				if (tech_OilViscosityAtOrBelowBpCalibrationFactorData == ChasingTechnique.Aggregation)
				{
					CalibrationFactorDataSeabedImpl fieldOilViscosityAtOrBelowBpCalibrationFactorData = (CalibrationFactorDataSeabedImpl)OilViscosityAtOrBelowBpCalibrationFactorData;
					implVersionSinglePointCalibration.OilViscosityAtOrBelowBpCalibrationFactorData = (Velroren.Production.Engineering.Model.StandardDomain.CalibrationFactorDataSeabedImpl)visitor.Execute(fieldOilViscosityAtOrBelowBpCalibrationFactorData, destinationDataSource);
				}
				if (tech_OilViscosityAtOrBelowBpCalibrationFactorData == ChasingTechnique.LazyLoading)
				{
					CalibrationFactorDataSeabedImpl fieldOilViscosityAtOrBelowBpCalibrationFactorData = (CalibrationFactorDataSeabedImpl)OilViscosityAtOrBelowBpCalibrationFactorData;
					visitor.Resolve(fieldOilViscosityAtOrBelowBpCalibrationFactorData, destinationDataSource, obj => { implVersionSinglePointCalibration.OilViscosityAtOrBelowBpCalibrationFactorData = (Velroren.Production.Engineering.Model.StandardDomain.CalibrationFactorDataSeabedImpl)obj; });
				}
				if (tech_OilViscosityAtOrBelowBpCalibrationFactorData == ChasingTechnique.Cloning)
				{
					implVersionSinglePointCalibration.OilViscosityAtOrBelowBpCalibrationFactorData = null;
				}
			}
			 
			// DeadOilViscosityCalibrationFactorData is a separate property from the two
			// oil-viscosity factor fields above. It is looked up under its own key and is not tied
			// to the bubble-point split.
			if (DeadOilViscosityCalibrationFactorData != null)
			{
				ChasingTechnique tech_DeadOilViscosityCalibrationFactorData = implVersion.GetCloningRule("DeadOilViscosityCalibrationFactorData", cloningContext);
				if (tech_DeadOilViscosityCalibrationFactorData == ChasingTechnique.Aggregation)
				{
					CalibrationFactorDataSeabedImpl fieldDeadOilViscosityCalibrationFactorData = (CalibrationFactorDataSeabedImpl)DeadOilViscosityCalibrationFactorData;
					implVersionSinglePointCalibration.DeadOilViscosityCalibrationFactorData = (Velroren.Production.Engineering.Model.StandardDomain.CalibrationFactorDataSeabedImpl)visitor.Execute(fieldDeadOilViscosityCalibrationFactorData, destinationDataSource);
				}
				if (tech_DeadOilViscosityCalibrationFactorData == ChasingTechnique.LazyLoading)
				{
					CalibrationFactorDataSeabedImpl fieldDeadOilViscosityCalibrationFactorData = (CalibrationFactorDataSeabedImpl)DeadOilViscosityCalibrationFactorData;
					visitor.Resolve(fieldDeadOilViscosityCalibrationFactorData, destinationDataSource, obj => { implVersionSinglePointCalibration.DeadOilViscosityCalibrationFactorData = (Velroren.Production.Engineering.Model.StandardDomain.CalibrationFactorDataSeabedImpl)obj; });
				}
				if (tech_DeadOilViscosityCalibrationFactorData == ChasingTechnique.Cloning)
				{
					implVersionSinglePointCalibration.DeadOilViscosityCalibrationFactorData = null;
				}
			}
			 
			if (GasZCalibrationFactorData != null)
			{
				ChasingTechnique tech_GasZCalibrationFactorData = implVersion.GetCloningRule("GasZCalibrationFactorData", cloningContext);
				if (tech_GasZCalibrationFactorData == ChasingTechnique.Aggregation)
				{
					CalibrationFactorDataSeabedImpl fieldGasZCalibrationFactorData = (CalibrationFactorDataSeabedImpl)GasZCalibrationFactorData;
					implVersionSinglePointCalibration.GasZCalibrationFactorData = (Velroren.Production.Engineering.Model.StandardDomain.CalibrationFactorDataSeabedImpl)visitor.Execute(fieldGasZCalibrationFactorData, destinationDataSource);
				}
				if (tech_GasZCalibrationFactorData == ChasingTechnique.LazyLoading)
				{
					CalibrationFactorDataSeabedImpl fieldGasZCalibrationFactorData = (CalibrationFactorDataSeabedImpl)GasZCalibrationFactorData;
					visitor.Resolve(fieldGasZCalibrationFactorData, destinationDataSource, obj => { implVersionSinglePointCalibration.GasZCalibrationFactorData = (Velroren.Production.Engineering.Model.StandardDomain.CalibrationFactorDataSeabedImpl)obj; });
				}
				if (tech_GasZCalibrationFactorData == ChasingTechnique.Cloning)
				{
					implVersionSinglePointCalibration.GasZCalibrationFactorData = null;
				}
			}
			 
			if (GasViscosityCalibrationFactorData != null)
			{
				ChasingTechnique tech_GasViscosityCalibrationFactorData = implVersion.GetCloningRule("GasViscosityCalibrationFactorData", cloningContext);
				if (tech_GasViscosityCalibrationFactorData == ChasingTechnique.Aggregation)
				{
					CalibrationFactorDataSeabedImpl fieldGasViscosityCalibrationFactorData = (CalibrationFactorDataSeabedImpl)GasViscosityCalibrationFactorData;
					implVersionSinglePointCalibration.GasViscosityCalibrationFactorData = (Velroren.Production.Engineering.Model.StandardDomain.CalibrationFactorDataSeabedImpl)visitor.Execute(fieldGasViscosityCalibrationFactorData, destinationDataSource);
				}
				if (tech_GasViscosityCalibrationFactorData == ChasingTechnique.LazyLoading)
				{
					CalibrationFactorDataSeabedImpl fieldGasViscosityCalibrationFactorData = (CalibrationFactorDataSeabedImpl)GasViscosityCalibrationFactorData;
					visitor.Resolve(fieldGasViscosityCalibrationFactorData, destinationDataSource, obj => { implVersionSinglePointCalibration.GasViscosityCalibrationFactorData = (Velroren.Production.Engineering.Model.StandardDomain.CalibrationFactorDataSeabedImpl)obj; });
				}
				if (tech_GasViscosityCalibrationFactorData == ChasingTechnique.Cloning)
				{
					implVersionSinglePointCalibration.GasViscosityCalibrationFactorData = null;
				}
			}
			 
			// The water factor fields go through the same three-way choice. A null source value
			// here, as elsewhere, leaves the target's existing value in place.
			if (WaterFvfCalibrationFactorData != null)
			{
				ChasingTechnique tech_WaterFvfCalibrationFactorData = implVersion.GetCloningRule("WaterFvfCalibrationFactorData", cloningContext);
				if (tech_WaterFvfCalibrationFactorData == ChasingTechnique.Aggregation)
				{
					CalibrationFactorDataSeabedImpl fieldWaterFvfCalibrationFactorData = (CalibrationFactorDataSeabedImpl)WaterFvfCalibrationFactorData;
					implVersionSinglePointCalibration.WaterFvfCalibrationFactorData = (Velroren.Production.Engineering.Model.StandardDomain.CalibrationFactorDataSeabedImpl)visitor.Execute(fieldWaterFvfCalibrationFactorData, destinationDataSource);
				}
				if (tech_WaterFvfCalibrationFactorData == ChasingTechnique.LazyLoading)
				{
					CalibrationFactorDataSeabedImpl fieldWaterFvfCalibrationFactorData = (CalibrationFactorDataSeabedImpl)WaterFvfCalibrationFactorData;
					visitor.Resolve(fieldWaterFvfCalibrationFactorData, destinationDataSource, obj => { implVersionSinglePointCalibration.WaterFvfCalibrationFactorData = (Velroren.Production.Engineering.Model.StandardDomain.CalibrationFactorDataSeabedImpl)obj; });
				}
				if (tech_WaterFvfCalibrationFactorData == ChasingTechnique.Cloning)
				{
					implVersionSinglePointCalibration.WaterFvfCalibrationFactorData = null;
				}
			}
			 
			if (WaterViscosityCalibrationFactorData != null)
			{
				ChasingTechnique tech_WaterViscosityCalibrationFactorData = implVersion.GetCloningRule("WaterViscosityCalibrationFactorData", cloningContext);
				if (tech_WaterViscosityCalibrationFactorData == ChasingTechnique.Aggregation)
				{
					CalibrationFactorDataSeabedImpl fieldWaterViscosityCalibrationFactorData = (CalibrationFactorDataSeabedImpl)WaterViscosityCalibrationFactorData;
					implVersionSinglePointCalibration.WaterViscosityCalibrationFactorData = (Velroren.Production.Engineering.Model.StandardDomain.CalibrationFactorDataSeabedImpl)visitor.Execute(fieldWaterViscosityCalibrationFactorData, destinationDataSource);
				}
				if (tech_WaterViscosityCalibrationFactorData == ChasingTechnique.LazyLoading)
				{
					CalibrationFactorDataSeabedImpl fieldWaterViscosityCalibrationFactorData = (CalibrationFactorDataSeabedImpl)WaterViscosityCalibrationFactorData;
					visitor.Resolve(fieldWaterViscosityCalibrationFactorData, destinationDataSource, obj => { implVersionSinglePointCalibration.WaterViscosityCalibrationFactorData = (Velroren.Production.Engineering.Model.StandardDomain.CalibrationFactorDataSeabedImpl)obj; });
				}
				if (tech_WaterViscosityCalibrationFactorData == ChasingTechnique.Cloning)
				{
					implVersionSinglePointCalibration.WaterViscosityCalibrationFactorData = null;
				}
			}
			 
			// The collection is checked for null as a whole. An empty but non-null collection
			// still triggers the rule lookup, but the loop then runs zero times.
			if (TestDataPoints != null)
			{
				ChasingTechnique tech_TestDataPoints = implVersion.GetCloningRule("TestDataPoints", cloningContext);
				// Only Aggregation has a branch for this collection. Under LazyLoading or Cloning
				// nothing in this block runs, and the target's TestDataPoints is not touched here.
				if (tech_TestDataPoints == ChasingTechnique.Aggregation)
				{
					// Items are visited in ascending Id order, which fixes the visiting order
					// regardless of how the collection stores them. OrderBy keeps equal Ids in
					// their original relative order and reads the source collection once, when the
					// loop starts.
					foreach(IImplCalibrationTestData item in TestDataPoints.OrderBy(x => x.Id)) { 
					   // Each item must be a CalibrationTestDataSeabedImpl. An item of another
					   // implementation type throws at this cast, after the items before it have
					   // already been visited.
					   CalibrationTestDataSeabedImpl fieldTestDataPoints1 = (CalibrationTestDataSeabedImpl) item; 
					   IVersionableImpl ret = visitor.Execute(fieldTestDataPoints1, destinationDataSource); 
					}
				}
			}
			
			// Returns the same object that was passed in as implVersion. Fields under LazyLoading
			// may still be waiting for their callbacks when it is returned.
			return implVersionSinglePointCalibration;
		}
	}
}
