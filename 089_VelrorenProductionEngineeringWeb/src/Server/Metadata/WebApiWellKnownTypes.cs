/*
 * Resolves a fixed set of metadata types into typed interfaces by asking a type store for each one
 * when it is read. The constructor keeps the store. Every property getter joins the store's
 * BaseUri with a relative reference of the form "metadata#Name_suffix", passes the resulting Uri
 * to GetWebApiType, and narrows the answer with an as cast to the property's own interface. No
 * result is cached, so each read repeats the Uri build and the lookup. An entry that is absent or
 * of another type comes back as null rather than as an exception. The store must be given to the
 * constructor before any property is read.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using NetAssert = System.Diagnostics.Debug;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    /// <summary>
    /// ExcludeFromCodeCoverage tells coverage tools to skip this class, so its getters neither
    /// raise nor lower measured coverage, even though each one builds a Uri and calls the store and
    /// can therefore fail at runtime.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class WebApiWellKnownTypes : IWebApiWellKnownTypes
    {
        /// <summary>
        /// This field is the only state in the class. The constructor sets it once and every getter
        /// reads it, and nothing in the class assigns it again. No getter checks it for null, so a
        /// null store makes any property read throw NullReferenceException before the Uri is even
        /// built.
        /// </summary>
        private DataModels.Public.TypeSystem.ITypeStore _typeStore;

        /// <summary>
        /// Like every getter below, this one has no backing field. The store is asked again on each
        /// read, so nothing in this class guarantees that two reads of the same property return the
        /// same instance.
        /// </summary>
        public IWebApiNodalMeasurementPoint NodalMeasurementPoint
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#NodalMeasurementPoint_2017.1");
                // The as cast turns two cases into null without throwing: the store returning
                // null, and the store returning an object that does not implement
                // IWebApiNodalMeasurementPoint. Callers therefore need a null check rather than a
                // try block around the read.
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiNodalMeasurementPoint;
            }
        }

        /// <summary>
        /// Each read of this or any other property costs one Uri parse plus one store lookup. A
        /// caller that needs the type inside a loop does less work by reading the property once
        /// into a local and reusing it.
        /// </summary>
        public IWebApiSpecialSensObject SpecialSensObject
        {
            get
            {
                // Everything after '#' is the Uri fragment. All getters share the same base and
                // the same "metadata" path, so the fragment alone tells one well-known type from
                // another in the Uri handed to the store.
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#SpecialSensObject_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiSpecialSensObject;
            }
        }

        /// <summary>
        /// The order of getters in the class has no effect on behaviour. Each property builds its
        /// own Uri and performs its own lookup, so members can be added, removed or moved without
        /// changing what the others return.
        /// </summary>
        public IWebApiRiskIndexLimits RiskIndexLimits
        {
            get
            {
                // The suffix here is _2020.1, where most neighbours use _2017.1. The whole
                // fragment is passed as written, so changing only the suffix changes which store
                // entry is requested while the cast target stays the same interface.
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#RiskIndexLimits_2020.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiRiskIndexLimits;
            }
        }
        
        public IWebApiNodalAnalysisLimits NodalAnalysisLimits
        {
            get
            {
                // Adding a well-known type means repeating this two-step shape: build a Uri from
                // the shared base plus a "Name_suffix" fragment, then cast with as to the matching
                // interface. If callers reach the type through IWebApiWellKnownTypes, the new
                // property must also be declared on that interface.
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#NodalAnalysisLimits_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiNodalAnalysisLimits;
            }
        }

        /// <summary>
        /// When the store has no matching entry, this returns null rather than a default instance.
        /// There is no fallback type and no second lookup under another name.
        /// </summary>
        public IWebApiDoubleValue DoubleValue
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#DoubleValue_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiDoubleValue;
            }
        }

        public IWebApiConnection Connection
        {
            get
            {
                // If BaseUri is null, the Uri constructor throws ArgumentNullException. A store
                // without a base therefore fails on the first property read instead of producing a
                // null result.
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#Connection_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiConnection;
            }
        }

        public IWebApiSensitivityVariable SensitivityVariable
        {
            get
            {
                // The base must be absolute. The Uri(Uri, string) constructor throws when its base
                // is a relative Uri, so every getter depends on the store exposing an absolute
                // BaseUri.
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#SensitivityVariable_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiSensitivityVariable;
            }
        }

        public IWebApiCalculationVariable CalculationVariable
        {
            get
            {
                // The fragment names in this class use only letters, digits, one underscore and a
                // dot. None of these needs escaping in a Uri, so the fragment reaches the store in
                // the same form it is written here.
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#CalculationVariable_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiCalculationVariable;
            }
        }

        public IWebApiTrajectoryMeasurement TrajectoryMeasurement
        {
            get
            {
                // A misspelled fragment is not caught at compile time. The store finds nothing, or
                // some other entry, and the as cast turns that into null, so a typo shows up only
                // as a null property at runtime.
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#TrajectoryMeasurement_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiTrajectoryMeasurement;
            }
        }

        public IWebApiFluidComponent FluidComponent
        {
            get
            {
                // Any exception thrown by GetWebApiType passes straight out of this getter,
                // because nothing here catches it. The same holds for every other property.
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#FluidComponent_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiFluidComponent;
            }
        }

        public IWebApiFluidComponentFraction FluidComponentFraction
        {
            get
            {
                // This fragment and FluidComponent's share a prefix but are separate strings. The
                // whole fragment is part of the Uri handed over, so this getter builds a different
                // Uri from the FluidComponent one and asks for a separate entry.
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#FluidComponentFraction_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiFluidComponentFraction;
            }
        }

        public IWebApiItemView ItemView
        {
            get
            {
                // The cast target and the fragment name must agree. If the fragment named another
                // type whose object does not implement IWebApiItemView, this property would return
                // null even though the store found an entry.
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#ItemView_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiItemView;
            }
        }

        /// <summary>
        /// The operation getters from here through VFPTablesOperation, and the GL operations after
        /// them, all use the _2017.1 suffix. Each still performs its own lookup with no setup
        /// shared between them.
        /// </summary>
        public IWebApiNetworkSimOperation NetworkSimOperation
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#NetworkSimOperation_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiNetworkSimOperation;
            }
        }

        public IWebApiFluidFlashOperation FluidFlashOperation
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#FluidFlashOperation_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiFluidFlashOperation;
            }
        }

        public IWebApiESPDesignOperation ESPDesignOperation
        {
            get
            {
                // Casing is kept as written. The fragment carries the upper-case ESP prefix
                // exactly as in the property name, and Uri does not change the case of a fragment,
                // so the store receives it in that form.
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#ESPDesignOperation_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiESPDesignOperation;
            }
        }

        public IWebApiModelCalibrationOperation ModelCalibrationOperation
        {
            get
            {
                // This getter is not tied to WellCalibrationOperation further down. The two use
                // different fragments and suffixes and are looked up independently of each other.
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#ModelCalibrationOperation_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiModelCalibrationOperation;
            }
        }

        public IWebApiNodalAnalysisOperation NodalAnalysisOperation
        {
            get
            {
                // This getter shares the NodalAnalysis prefix with NodalAnalysisLimits above but
                // asks for a separate entry. Reading one does not prepare or affect the other,
                // because this class keeps no cache.
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#NodalAnalysisOperation_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiNodalAnalysisOperation;
            }
        }
        
        public IWebApiPerforationAnalysisOperation PerforationAnalysisOperation
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#PerforationAnalysisOperation_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiPerforationAnalysisOperation;
            }
        }

        public IWebApiPressureTempProfileOperation PressureTempProfileOperation
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#PressureTempProfileOperation_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiPressureTempProfileOperation;
            }
        }

        public IWebApiSystemAnalysisOperation SystemAnalysisOperation
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#SystemAnalysisOperation_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiSystemAnalysisOperation;
            }
        }

        public IWebApiVFPTablesOperation VFPTablesOperation
        {
            get
            {
                // The literal here is a well-formed relative reference, so a failure while
                // building the Uri would come from BaseUri rather than from this string.
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#VFPTablesOperation_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiVFPTablesOperation;
            }
        }
        
        /// <summary>
        /// The four GL operation getters differ only in the middle of their fragment, so the store
        /// sees four distinct Uris. A null from one says nothing about whether the others resolve.
        /// </summary>
        public IWebApiGLDiagnosticsOperation GLDiagnosticsOperation
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#GLDiagnosticsOperation_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiGLDiagnosticsOperation;
            }
        }

        public IWebApiGLDipOperation GLDipOperation
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#GLDipOperation_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiGLDipOperation;
            }
        }

        public IWebApiGLDesignOperation GLDesignOperation
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#GLDesignOperation_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiGLDesignOperation;
            }
        }
        
        public IWebApiGLResponseOperation GLResponseOperation
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#GLResponseOperation_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiGLResponseOperation;
            }
        }

        public IWebApiCompletionConingPoint CompletionConingPoint
        {
            get
            {
                // The store is consulted on every read. An entry that the store can resolve only
                // after this object was built is therefore seen here without recreating the class.
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#CompletionConingPoint_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiCompletionConingPoint;
            }
        }

        /// <summary>
        /// GeographicSurvey, BasicDeviationSurvey and SimpleGeographicSurvey are three separate
        /// lookups. Nothing here links them, so a caller that treats them alike must read each
        /// property on its own.
        /// </summary>
        public IWebApiGeographicSurvey GeographicSurvey
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#GeographicSurvey_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiGeographicSurvey;
            }
        }

        public IWebApiBasicDeviationSurvey BasicDeviationSurvey
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#BasicDeviationSurvey_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiBasicDeviationSurvey;
            }
        }

        public IWebApiSimpleGeographicSurvey SimpleGeographicSurvey
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#SimpleGeographicSurvey_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiSimpleGeographicSurvey;
            }
        }

        public IWebApiUserEquipment UserEquipment
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#UserEquipment_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiUserEquipment;
            }
        }

        public IWebApiZone Zone
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#Zone_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiZone;
            }
        }

        public IWebApiInjector Injector
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#Injector_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiInjector;
            }
        }
        
        /// <summary>
        /// GeothermalSurvey, FlowlineGeothermalSurvey, BoreholeGeothermalSurvey and, further down,
        /// SeawaterGeothermalSurvey each have their own fragment. None of them is derived from
        /// another's result.
        /// </summary>
        public IWebApiGeothermalSurvey GeothermalSurvey
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#GeothermalSurvey_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiGeothermalSurvey;
            }
        }

        public IWebApiFlowlineGeothermalSurvey FlowlineGeothermalSurvey
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#FlowlineGeothermalSurvey_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiFlowlineGeothermalSurvey;
            }
        }

        public IWebApiBoreholeGeothermalSurvey BoreholeGeothermalSurvey
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#BoreholeGeothermalSurvey_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiBoreholeGeothermalSurvey;
            }
        }

        public IWebApiWellTrajectory WellTrajectory
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#WellTrajectory_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiWellTrajectory;
            }
        }
        
        public IWebApiPipeHeatTransfer PipeHeatTransfer
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#PipeHeatTransfer_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiPipeHeatTransfer;
            }
        }

        /// <summary>
        /// Like the other getters, this returns whatever the store yields for the exact fragment
        /// "PQData_2017.1", cast to IWebApiPQData. PQCurve below uses its own fragment and is not
        /// built from this result.
        /// </summary>
        public IWebApiPQData PQData
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#PQData_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiPQData;
            }
        }

        public IWebApiPQCurve PQCurve
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#PQCurve_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiPQCurve;
            }
        }

        /// <summary>
        /// A null here is indistinguishable from an entry of the wrong type. The as cast hides the
        /// difference, so diagnosing a missing Study type means inspecting the store directly.
        /// </summary>
        public IWebApiStudy Study
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#Study_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiStudy;
            }
        }

        public IWebApiWellHead WellHead
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#WellHead_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiWellHead;
            }
        }
        
        /// <summary>
        /// This is distinct from FlowlineGeothermalSurvey above. The fragment Flowline_2017.1
        /// differs from that longer name, so the two getters hand the store different Uris.
        /// </summary>
        public IWebApiFlowline Flowline
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#Flowline_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiFlowline;
            }
        }

        public IWebApiBorehole Borehole
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#Borehole_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiBorehole;
            }
        }

        public IWebApiWellString WellString
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#WellString_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiWellString;
            }
        }

        /// <summary>
        /// Source and Sink are read the same way with different fragments. The as cast to
        /// IWebApiSource yields an object only if it implements that interface, whichever entry the
        /// store returns.
        /// </summary>
        public IWebApiSource Source
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#Source_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiSource;
            }
        }

        public IWebApiSink Sink
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#Sink_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiSink;
            }
        }
        
        public IWebApiJunction Junction
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#Junction_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiJunction;
            }
        }

        /// <summary>
        /// Each fluid getter performs its own lookup: PVTFluid, CompositionalFluid, BlackOilFluid,
        /// MFLFluid, and SteamFluid further down. None is computed from another.
        /// </summary>
        public IWebApiPVTFluid PVTFluid
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#PVTFluid_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiPVTFluid;
            }
        }

        public IWebApiCompositionalFluid CompositionalFluid
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#CompositionalFluid_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiCompositionalFluid;
            }
        }

        public IWebApiBlackOilFluid BlackOilFluid
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#BlackOilFluid_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiBlackOilFluid;
            }
        }

        public IWebApiMFLFluid MFLFluid
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#MFLFluid_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiMFLFluid;
            }
        }
        
        /// <summary>
        /// Compressor, Pump and the later GenericPump are independent lookups. Choosing which one
        /// to read is left entirely to the caller.
        /// </summary>
        public IWebApiCompressor Compressor
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#Compressor_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiCompressor;
            }
        }

        public IWebApiPump Pump
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#Pump_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiPump;
            }
        }

        public IWebApiPerforation Perforation
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#Perforation_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiPerforation;
            }
        }

        public IWebApiGasLiftInjection GasLiftInjection
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#GasLiftInjection_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiGasLiftInjection;
            }
        }
        
        /// <summary>
        /// ESP, PCP and RodPump follow the same pattern. Each builds a fresh Uri per read, so
        /// repeated access in one method repeats all of that work.
        /// </summary>
        public IWebApiESP ESP
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#ESP_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiESP;
            }
        }

        public IWebApiPCP PCP
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#PCP_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiPCP;
            }
        }

        public IWebApiRodPump RodPump
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#RodPump_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiRodPump;
            }
        }

        public IWebApiChoke Choke
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#Choke_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiChoke;
            }
        }
        
        public IWebApiPacker Packer
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#Packer_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiPacker;
            }
        }

        /// <summary>
        /// The three separator getters differ only in fragment and interface. A null from one of
        /// them says nothing about the other two.
        /// </summary>
        public IWebApiSinglephaseSeparator SinglephaseSeparator
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#SinglephaseSeparator_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiSinglephaseSeparator;
            }
        }

        public IWebApiTwoPhaseSeparator TwoPhaseSeparator
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#TwoPhaseSeparator_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiTwoPhaseSeparator;
            }
        }

        public IWebApiThreePhaseSeparator ThreePhaseSeparator
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#ThreePhaseSeparator_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiThreePhaseSeparator;
            }
        }
        
        public IWebApiSlidingSleeve SlidingSleeve
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#SlidingSleeve_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiSlidingSleeve;
            }
        }

        /// <summary>
        /// The fragment is the upper-case name as written, SSSV_2017.1. It is passed to the store
        /// in the same case as the property name.
        /// </summary>
        public IWebApiSSSV SSSV
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#SSSV_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiSSSV;
            }
        }

        public IWebApiTubingPlug TubingPlug
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#TubingPlug_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiTubingPlug;
            }
        }

        public IWebApiTubingSection TubingSection
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#TubingSection_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiTubingSection;
            }
        }
        
        /// <summary>
        /// The completion model getters from here through VogelModel all use _2017.1, except
        /// TrilinearTransientModel, whose suffix is _2019.1. When a key in the store changes, the
        /// name and the suffix in the fragment must be edited together.
        /// </summary>
        public IWebApiBackPressureCompletionModel BackPressureCompletionModel
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#BackPressureCompletionModel_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiBackPressureCompletionModel;
            }
        }

        public IWebApiDarcyCompletionModel DarcyCompletionModel
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#DarcyCompletionModel_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiDarcyCompletionModel;
            }
        }

        public IWebApiTrilinearTransientModel TrilinearTransientModel
        {
            get
            {
                // This getter uses the _2019.1 suffix. Copying a neighbouring getter as a template
                // would carry _2017.1 over, so the suffix has to be checked for each type.
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#TrilinearTransientModel_2019.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiTrilinearTransientModel;
            }
        }
        
        public IWebApiDistributedCompletionModel DistributedCompletionModel
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#DistributedCompletionModel_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiDistributedCompletionModel;
            }
        }

        public IWebApiFetkovitchEquationModel FetkovitchEquationModel
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#FetkovitchEquationModel_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiFetkovitchEquationModel;
            }
        }

        public IWebApiForchheimerCompletionModel ForchheimerCompletionModel
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#ForchheimerCompletionModel_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiForchheimerCompletionModel;
            }
        }

        public IWebApiHydraulicFractureCompletionModel HydraulicFractureCompletionModel
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#HydraulicFractureCompletionModel_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiHydraulicFractureCompletionModel;
            }
        }
        
        public IWebApiJonesCompletionModel JonesCompletionModel
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#JonesCompletionModel_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiJonesCompletionModel;
            }
        }

        public IWebApiMultiPointIPRModel MultiPointIPRModel
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#MultiPointIPRModel_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiMultiPointIPRModel;
            }
        }

        public IWebApiPIModel PIModel
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#PIModel_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiPIModel;
            }
        }

        public IWebApiVogelModel VogelModel
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#VogelModel_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiVogelModel;
            }
        }

        /// <summary>
        /// BoundaryNode and BoundaryPair are separate lookups. Nothing in this class combines their
        /// results or requires one to be read before the other.
        /// </summary>
        public IWebApiBoundaryNode BoundaryNode
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#BoundaryNode_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiBoundaryNode;
            }
        }
        
        public IWebApiBoundaryPair BoundaryPair
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#BoundaryPair_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiBoundaryPair;
            }
        }

        public IWebApiRateConstraintItem RateConstraintItem
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#RateConstraintItem_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiRateConstraintItem;
            }
        }

        /// <summary>
        /// The result is returned as the store's object after the cast, without wrapping. Any state
        /// it carries is whatever the store holds.
        /// </summary>
        public IWebApiEngineKeywords EngineKeywords
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#EngineKeywords_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiEngineKeywords;
            }
        }

        public IWebApiFlowControlValve FlowControlValve
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#FlowControlValve_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiFlowControlValve;
            }
        }
        
        public IWebApiGenericEquipment GenericEquipment
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#GenericEquipment_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiGenericEquipment;
            }
        }

        public IWebApiHeatExchanger HeatExchanger
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#HeatExchanger_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiHeatExchanger;
            }
        }

        public IWebApiMultiphaseBooster MultiphaseBooster
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#MultiphaseBooster_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiMultiphaseBooster;
            }
        }

        public IWebApiMultiplierAdder MultiplierAdder
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#MultiplierAdder_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiMultiplierAdder;
            }
        }

        public IWebApiCheckValve CheckValve
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#CheckValve_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiCheckValve;
            }
        }
        
        /// <summary>
        /// SteamFluid is looked up on its own fragment, like the fluid getters above. It sits here
        /// among the equipment getters, but its position in the class does not affect the lookup.
        /// </summary>
        public IWebApiSteamFluid SteamFluid
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#SteamFluid_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiSteamFluid;
            }
        }

        public IWebApiPipe Pipe
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#Pipe_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiPipe;
            }
        }

        public IWebApiExpander Expander
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#Expander_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiExpander;
            }
        }

        public IWebApiGenericPump GenericPump
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#GenericPump_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiGenericPump;
            }
        }
        
        public IWebApiSurfaceLocation SurfaceLocation
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#SurfaceLocation_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiSurfaceLocation;
            }
        }

        public IWebApiDownholeLocation DownholeLocation
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#DownholeLocation_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiDownholeLocation;
            }
        }        

        /// <summary>
        /// The parameter bag getters here use _2017.1, except MelteToWetGasCompressorParameterBag,
        /// which uses _2017.2. That is the only suffix in the class ending in .2.
        /// </summary>
        public IWebApiGenericBoosterParameterBag GenericBoosterParameterBag
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#GenericBoosterParameterBag_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiGenericBoosterParameterBag;
            }
        }

        public IWebApiMelteToBoosterParameterBag MelteToBoosterParameterBag
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#MelteToBoosterParameterBag_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiMelteToBoosterParameterBag;
            }
        }

        public IWebApiMelteToWetGasCompressorParameterBag MelteToWetGasCompressorParameterBag
        {
            get
            {
                // The _2017.2 suffix is the only difference in form from its neighbours. Swapping
                // it for _2017.1 would make this getter ask the store for another key under the
                // same name.
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#MelteToWetGasCompressorParameterBag_2017.2");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiMelteToWetGasCompressorParameterBag;
            }
        }

        /// <summary>
        /// Model and WorkspaceDataRoot are plain lookups like the rest. Nothing in this class makes
        /// one the container or parent of another.
        /// </summary>
        public IWebApiModel Model
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#Model_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiModel;
            }
        }
        
        /// <summary>
        /// The catalog and curve data getters from here on are independent fragments. The
        /// compressor and reciprocating compressor variants each resolve their own entry rather
        /// than sharing one.
        /// </summary>
        public IWebApiReciprocatingCompressorCatalogData ReciprocatingCompressorCatalogData
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#ReciprocatingCompressorCatalogData_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiReciprocatingCompressorCatalogData;
            }
        }

        public IWebApiCompressorCatalogData CompressorCatalogData
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#CompressorCatalogData_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiCompressorCatalogData;
            }
        }

        public IWebApiGenericPumpCatalogData GenericPumpCatalogData
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#GenericPumpCatalogData_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiGenericPumpCatalogData;
            }
        }

        public IWebApiCurveData CurveData
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#CurveData_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiCurveData;
            }
        }
        
        public IWebApiCompressorCurveData CompressorCurveData
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#CompressorCurveData_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiCompressorCurveData;
            }
        }

        public IWebApiReciprocatingCompressorCurveData ReciprocatingCompressorCurveData
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#ReciprocatingCompressorCurveData_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiReciprocatingCompressorCurveData;
            }
        }

        public IWebApiWorkspaceDataRoot WorkspaceDataRoot
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#WorkspaceDataRoot_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiWorkspaceDataRoot;
            }
        }

        /// <summary>
        /// SpotReport uses the _2018.1 suffix. The fragment is otherwise built exactly like the
        /// _2017.1 ones, so only the text after the underscore differs in the resolved Uri.
        /// </summary>
        public IWebApiSpotReport SpotReport
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#SpotReport_2018.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiSpotReport;
            }
        }
        
        public IWebApiESPCatalogData ESPCatalogData
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#ESPCatalogData_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiESPCatalogData;
            }
        }

        public IWebApiPCPCatalogData PCPCatalogData
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#PCPCatalogData_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiPCPCatalogData;
            }
        }

        public IWebApiBlackOilThermalData BlackOilThermalData
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#BlackOilThermalData_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiBlackOilThermalData;
            }
        }

        public IWebApiBlackOilCalibration BlackOilCalibration
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#BlackOilCalibration_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiBlackOilCalibration;
            }
        }
        
        public IWebApiSinglePointCalibration SinglePointCalibration
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#SinglePointCalibration_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiSinglePointCalibration;
            }
        }

        public IWebApiCalibrationPoint CalibrationPoint
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#CalibrationPoint_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiCalibrationPoint;
            }
        }

        public IWebApiViscosityPoint ViscosityPoint
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#ViscosityPoint_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiViscosityPoint;
            }
        }

        /// <summary>
        /// GroupEntity, GroupItemId, WellCurvesOperation, WellOptimizerOperation and
        /// LocalConstraintItem all use _2018.1. FlowCorrelation, which follows them, returns to
        /// _2017.1.
        /// </summary>
        public IWebApiGroupEntity GroupEntity
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#GroupEntity_2018.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiGroupEntity;
            }
        }
        
        public IWebApiGroupItemId GroupItemId
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#GroupItemId_2018.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiGroupItemId;
            }
        }

        public IWebApiWellCurvesOperation WellCurvesOperation
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#WellCurvesOperation_2018.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiWellCurvesOperation;
            }
        }

        public IWebApiWellOptimizerOperation WellOptimizerOperation
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#WellOptimizerOperation_2018.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiWellOptimizerOperation;
            }
        }

        public IWebApiLocalConstraintItem LocalConstraintItem
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#LocalConstraintItem_2018.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiLocalConstraintItem;
            }
        }

        /// <summary>
        /// FlowCorrelation, MultiPhaseFlowCorrelation and SinglePhaseFlowCorrelation each pass
        /// their own fragment. The cast here applies only to the FlowCorrelation entry, not to the
        /// other two.
        /// </summary>
        public IWebApiFlowCorrelation FlowCorrelation
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#FlowCorrelation_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiFlowCorrelation;
            }
        }

        public IWebApiHeatTransferOptions HeatTransferOptions
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#HeatTransferOptions_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiHeatTransferOptions;
            }
        }
        
        public IWebApiCoatingHeatTransfer CoatingHeatTransfer
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#CoatingHeatTransfer_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiCoatingHeatTransfer;
            }
        }

        public IWebApiMultiPhaseFlowCorrelation MultiPhaseFlowCorrelation
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#MultiPhaseFlowCorrelation_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiMultiPhaseFlowCorrelation;
            }
        }

        public IWebApiSinglePhaseFlowCorrelation SinglePhaseFlowCorrelation
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#SinglePhaseFlowCorrelation_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiSinglePhaseFlowCorrelation;
            }
        }

        /// <summary>
        /// This getter completes the geothermal survey set. It uses _2017.1 like the others in that
        /// set and is looked up on its own.
        /// </summary>
        public IWebApiSeawaterGeothermalSurvey SeawaterGeothermalSurvey
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#SeawaterGeothermalSurvey_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiSeawaterGeothermalSurvey;
            }
        }
        
        /// <summary>
        /// ESPMotorCatalogData, CableCatalogData and ESPMotorCoefficient use _2020.1, while
        /// ESPCatalogData above uses _2017.1. Related-looking names do not imply matching suffixes
        /// here.
        /// </summary>
        public IWebApiESPMotorCatalogData ESPMotorCatalogData
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#ESPMotorCatalogData_2020.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiESPMotorCatalogData;
            }
        }

        public IWebApiCableCatalogData CableCatalogData
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#CableCatalogData_2020.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiCableCatalogData;
            }
        }

        public IWebApiESPMotorCoefficient ESPMotorCoefficient
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#ESPMotorCoefficient_2020.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiESPMotorCoefficient;
            }
        }

        public IWebApiCompletionTestPoint CompletionTestPoint
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#CompletionTestPoint_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiCompletionTestPoint;
            }
        }
        
        /// <summary>
        /// The two corrosion model getters use _2021.1. Their fragments differ from the completion
        /// model ones, so those lookups are separate.
        /// </summary>
        public IWebApiTpaCorrosionModel TpaCorrosionModel
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#TpaCorrosionModel_2021.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiTpaCorrosionModel;
            }
        }

        public IWebApiDeWaardCorrosionModel DeWaardCorrosionModel
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#DeWaardCorrosionModel_2021.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiDeWaardCorrosionModel;
            }
        }

        /// <summary>
        /// ValveCatalogData and ValveCoefficient both use _2023.1. They are looked up separately,
        /// and nothing here checks that the two results belong together.
        /// </summary>
        public IWebApiValveCatalogData ValveCatalogData
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#ValveCatalogData_2023.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiValveCatalogData;
            }
        }

        public IWebApiValveCoefficient ValveCoefficient
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#ValveCoefficient_2023.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiValveCoefficient;
            }
        }
        
        /// <summary>
        /// SystemPerformanceOperation uses _2022.1, while SystemAnalysisOperation above uses
        /// _2017.1. The two are different fragments and different interfaces.
        /// </summary>
        public IWebApiSystemPerformanceOperation SystemPerformanceOperation
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#SystemPerformanceOperation_2022.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiSystemPerformanceOperation;
            }
        }

        /// <summary>
        /// CalibrationTestData uses _2025.1. It is separate from WellCalibrationTestData below,
        /// which has its own fragment and suffix.
        /// </summary>
        public IWebApiCalibrationTestData CalibrationTestData
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#CalibrationTestData_2025.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiCalibrationTestData;
            }
        }

        /// <summary>
        /// DataMatchingOperation sits among later-suffixed getters but uses _2017.1. A suffix
        /// cannot be inferred from a getter's position in the class.
        /// </summary>
        public IWebApiDataMatchingOperation DataMatchingOperation
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#DataMatchingOperation_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiDataMatchingOperation;
            }
        }

        /// <summary>
        /// The five WellCalibration getters from here on all use _2026.1. Each is an independent
        /// lookup, so reading the operation does not load its test data, parameters, scalar items
        /// or factors.
        /// </summary>
        public IWebApiWellCalibrationOperation WellCalibrationOperation
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#WellCalibrationOperation_2026.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiWellCalibrationOperation;
            }
        }
        
        public IWebApiWellCalibrationTestData WellCalibrationTestData
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#WellCalibrationTestData_2026.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiWellCalibrationTestData;
            }
        }

        public IWebApiWellCalibrationParameter WellCalibrationParameter
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#WellCalibrationParameter_2026.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiWellCalibrationParameter;
            }
        }

        public IWebApiWellCalibrationScalarItem WellCalibrationScalarItem
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#WellCalibrationScalarItem_2026.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiWellCalibrationScalarItem;
            }
        }

        public IWebApiWellCalibrationParameterFactor WellCalibrationParameterFactor
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#WellCalibrationParameterFactor_2026.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiWellCalibrationParameterFactor;
            }
        }

        /// <summary>
        /// MeasuredDataPoint, EmulsionPoint and IPRModelDataPoint close the class with _2017.1
        /// fragments. They behave like every other getter: a fresh Uri, one store call, then an as
        /// cast.
        /// </summary>
        public IWebApiMeasuredDataPoint MeasuredDataPoint
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#MeasuredDataPoint_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiMeasuredDataPoint;
            }
        }
        
        public IWebApiEmulsionPoint EmulsionPoint
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#EmulsionPoint_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiEmulsionPoint;
            }
        }

        public IWebApiIPRModelDataPoint IPRModelDataPoint
        {
            get
            {
                Uri wellKnowTypeUri = new Uri(_typeStore.BaseUri, "metadata#IPRModelDataPoint_2017.1");
                return _typeStore.GetWebApiType(wellKnowTypeUri) as IWebApiIPRModelDataPoint;
            }
        }

        /// <summary>
        /// Ctor.
        /// </summary>
        /// <param name="typeStore">type store</param>
        public WebApiWellKnownTypes(Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem.ITypeStore typeStore)
        {
            // The reference is kept as given, with no null check. BaseUri is not read here, so a
            // null store or a bad base only surfaces when a property is first read.
            _typeStore = typeStore;
        }
    }
}
