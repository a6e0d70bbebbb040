/*
 * Network acts as the domain facade for a production network: it creates and wires equipment,
 * builds the built-in template well, queries the network's members and walks its connection graph
 * into branches and paths. Most factory methods share one pattern: default a blank name from the
 * model's existing names, request write access or open a transaction, create the object in this
 * network's DataSource, then set its Network and Name. Any factory that generates a name reads
 * Model, so Model must be set before such a call unless a name is given. A freshly created network
 * defers building its template well until Model is assigned, using its own Changing event. Branch
 * discovery seeds a concurrent work queue from wells, sources and sinks and expands it in parallel
 * rounds until no unvisited equipment and connection pair remains.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain
{    
    [global::System.Serializable]
    [global::System.ComponentModel.Description("")]
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::JetBrains.Annotations.UsedImplicitly(global::JetBrains.Annotations.ImplicitUseTargetFlags.WithMembers)]
    public partial class Network : Velroren.Production.Engineering.Model.StandardDomain.ModelItem, Velroren.Production.Engineering.Model.StandardDomain.INetwork
    {
        /// <summary>
        /// Argument bag passed when a Network is created through the hosting layer; it carries only
        /// the initial name.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public class NetworkCreateArgs : Velroren.Production.Engineering.Model.Infrastructure.Hosting.ICreateArgs
        {
            /// <summary>
            /// Initial network name supplied at creation; nothing here trims or validates it.
            /// </summary>
            [global::JetBrains.Annotations.UsedImplicitly]
            public string name { get; set; }
        }
        /// <summary>
        /// Types that the network treats as boundary equipment: Source, Sink and WellHead. The set
        /// is static and shared by every Network instance.
        /// </summary>
        internal static global::System.Collections.Generic.HashSet<global::System.Type> BoudaryTypes = new global::System.Collections.Generic.HashSet<global::System.Type>
        {
            typeof(Velroren.Production.Engineering.Model.StandardDomain.Source),
            typeof(Velroren.Production.Engineering.Model.StandardDomain.Sink),
            typeof(Velroren.Production.Engineering.Model.StandardDomain.WellHead)
        };
        /// <summary>
        /// Property names for which ShouldValidateProperty always returns false, whatever the base
        /// class decides. Names match case-sensitively, because the set uses the default string
        /// comparer.
        /// </summary>
        private static global::System.Collections.Generic.HashSet<string> _IgnoredValidationProperties = new global::System.Collections.Generic.HashSet<string>
            {
"Model",
"Name",
"NetworkViews",
"PackerFluid",
"Wells",
"DefaultEnthalpyUnit",
"IsActualNetwork",
"AnnulusFluid",
"InjectionFluid",
            };
        /// <summary>
        /// Per-instance references to the network's child collections; OnUncache sets all six back
        /// to null.
        /// </summary>
        private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<Velroren.Production.Engineering.Model.StandardDomain.Connection> m_Connections;
        private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<Velroren.Production.Engineering.Model.StandardDomain.Equipment> m_Equipment;
        private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<Velroren.Production.Engineering.Model.StandardDomain.FlowCorrelation> m_FlowCorrelations;
        private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<Velroren.Production.Engineering.Model.StandardDomain.NetworkView> m_NetworkViews;
        private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<Velroren.Production.Engineering.Model.StandardDomain.Pipe> m_Pipes;
        private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<Velroren.Production.Engineering.Model.StandardDomain.Zone> m_Zones;

        /// <summary>
        /// The base initialization runs first, so template-well setup can rely on base state such
        /// as DataSource.
        /// </summary>
        public override void Initialize(bool isCreate, bool isClone)
        {
            base.Initialize(isCreate, isClone);
            // Only a brand-new network gets a template well; clones and reloaded objects skip it,
            // so re-initialization never adds a second template well.
            if (isCreate && !isClone)
                InitializeAsync();
        }
        /// <summary>
        /// Runs synchronously despite its name. With no Model yet it subscribes to Changing and
        /// waits; once Model is available it unsubscribes and builds the template well immediately.
        /// </summary>
        private void InitializeAsync()
        {
            if (Model == null)
            {
                // TemplateWellInitialize calls back into this method when the Model property
                // changes to a non-null value.
                Changing += TemplateWellInitialize;
            }
            else
            {
                // Detaching first makes later Model changes leave the template well alone, so it
                // is built only once.
                Changing -= TemplateWellInitialize;
                CreateAndInitializeWell(CoreResourceStrings.SimpleVerticalTemplate);
            }
        }
        /// <summary>
        /// Builds the built-in template well: a well bound to the model through the overload below,
        /// then fitted with default casing, tubing, packer and perforation values. Because its
        /// single-argument call prefers this overload over the public one with an optional flag,
        /// InitializeAsync ends up here.
        /// </summary>
        internal WellHead CreateAndInitializeWell(string name)
        {
            var service = global::Velroren.Production.Engineering.Model.Infrastructure.System.NuSystem.GetService<global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost>();
            // Passing true marks the well as a template and attaches it to Model rather than to
            // the network; the next lines then also mark it active and set its Network.
            var templateWell = CreateAndInitializeWell(name, true);
            templateWell.IsActive = true;
            templateWell.Network = this;
            templateWell.IsTemplate = true;
            // Assumes the well has at least one borehole; the overload above creates one whose
            // WellHead is this well.
            var templateBorehole = templateWell.Boreholes[0];
            templateBorehole.Trajectory.TrajectoryDependantParameter = TrajectoryDependantParameter.Angle;
            // The casing is the first well string that is not valid tubing; if none exists, every
            // geometry, packer and perforation step below is skipped and only the override cleanup
            // runs.
            var templateCasing = templateBorehole.WellStrings.FirstOrDefault(x => !x.IsValidTubing);
            if (templateCasing != (WellString)null)
            {
                // Each assignment fetches GetSections()[0] again, and at least one section must
                // exist. Diameters and wall thickness are written as the quoted figure divided by
                // 1000, so 220.49740 becomes 0.2204974.
                templateCasing.GetSections()[0].TopMeasuredDepth = 0;
                templateCasing.GetSections()[0].Length = 3048;
                templateCasing.GetSections()[0].WallThickness = 11.98880 / 1000;
                templateCasing.GetSections()[0].InnerDiameter = 220.49740 / 1000;
                templateCasing.GetSections()[0].Roughness = 0.0000254;
                
                // The tubing is the first valid tubing string; it is only sized when the casing
                // was found.
                var templateTubing = templateBorehole.WellStrings.FirstOrDefault(x => x.IsValidTubing);
                if (templateTubing != (WellString)null)
                {
                    templateTubing.GetSections()[0].TopMeasuredDepth = 0;
                    templateTubing.GetSections()[0].Length = 2743.2000000000003;
                    templateTubing.GetSections()[0].WallThickness = 9.5250 / 1000;
                    templateTubing.GetSections()[0].InnerDiameter = 69.85 / 1000;
                    templateTubing.GetSections()[0].Roughness = 0.0000254;
                }

                // The depths used here and below keep a fixed order along the string: packer
                // 2682.24, tubing end 2743.2, perforation 2804.16 and casing end 3048.
                var templatePacker = templateCasing.DownholeEquipment.OfType<Packer>().FirstOrDefault();
                // The packer is moved only when its Location is a DownholeLocation, so a packer
                // placed any other way keeps its position.
                if (templatePacker != (Packer)null && templatePacker.Location as global::Velroren.Production.Engineering.Model.StandardDomain.DownholeLocation != (global::Velroren.Production.Engineering.Model.StandardDomain.DownholeLocation)null)
                {
                    templatePacker.Location.DownholeLocation.TopMeasuredDepth = 2682.2400000000002;
                    templatePacker.Name = "Packer 1";
                }

                // A fresh downhole location, owned by this network's DataSource, positions the
                // perforation.
                var templateDownholeLocation = DownholeLocationAccessor.GetFacadeAccessor(service).Create(DataSource);
                templateDownholeLocation.TopMeasuredDepth = 2804.1600000000003;

                // The perforation is attached to the casing string rather than the tubing.
                var templatePerforation = PerforationAccessor.GetFacadeAccessor(service).Create(DataSource);
                templatePerforation.Name = "Perforation 1";
                templatePerforation.WellString = templateCasing;
                templatePerforation.Location = templateDownholeLocation;
                        
                // GetOrCreateCompletionModel returns the perforation's PIModel, creating it if
                // needed, so LiquidPI can be set directly.
                var completionModel = templatePerforation.GetOrCreateCompletionModel<global::Velroren.Production.Engineering.Model.StandardDomain.PIModel>();
                var templateGravel = GravelPackAccessor.GetFacadeAccessor(service).Create(DataSource);
                // A new gravel pack object is created and attached, with default values, after the
                // reservoir pressure and temperature are set.
                completionModel.LiquidPI = 1.6013304E-09;
                templatePerforation.ReservoirPressure = 27579029;
                templatePerforation.ReservoirTemperature = 366.483;
                templatePerforation.Gravel = templateGravel;
                templatePerforation.IsActive = true;
            }

            // Removes any override flow correlation, heat transfer options and corrosion models,
            // so the template well follows the model defaults.
            DeleteCorrelationsAndHeatTransfer(templateWell);
            DeleteCorrosionOverride(templateWell);
            return templateWell;
        }

        /// <summary>
        /// Handler for Changing. It acts only when the change lists "Model" and Model is now
        /// non-null, so unrelated property changes never trigger well creation.
        /// </summary>
        private void TemplateWellInitialize(object sender, global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectChangeEventArgs e)
        {
            if (e.PropertyNames.Contains("Model") && Model != (Model)null)
            {
                InitializeAsync();
            }
        }

        /// <summary>
        /// Prepares a well for normal use in this network: it zeroes the wellhead depth, attaches
        /// the well to the network, deletes the first packer found on its casing, and deletes every
        /// tubing section of every well string in the default borehole.
        /// </summary>
        public WellHead InitializeNonTemplateWell(WellHead well)
        {
            well.WellheadDepth = 0.0;
            var service = global::Velroren.Production.Engineering.Model.Infrastructure.Basics.ServiceDirectory.GetService<global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost>();
            var templateBorehole = well.DefaultBorehole;
            well.Network = this;
            // As in the template builder, the casing is the first string that is not valid tubing;
            // with no casing the packer step is skipped but section deletion still runs.
            var templateCasing = templateBorehole.WellStrings.FirstOrDefault(x => !x.IsValidTubing);
            if (templateCasing != (WellString)null)
            {
                var templatePacker = templateCasing.DownholeEquipment.FirstOrDefault(x => x is Packer);
                if (templatePacker != (Equipment)null)
                    global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Delete(templatePacker);
            }
            // After this loop the well strings remain but have no sections, so callers must add
            // sections before the geometry is used.
            foreach (var item in templateBorehole.WellStrings)
            {
                foreach (var sectionItem in item.GetSections())
                {
                    TubingSectionAccessor.GetFacadeAccessor(service).Delete(sectionItem);
                }
            }
            return well;
        }

        /// <summary>
        /// Creates a well with one borehole, a surface location and a packer. A template well is
        /// bound to Model and a normal well to this network, and the returned well is not placed in
        /// a transaction here.
        /// </summary>
        public WellHead CreateAndInitializeWell(string name, bool isTemplateWell = false)
        {
            var service = global::Velroren.Production.Engineering.Model.Infrastructure.System.NuSystem.GetService<global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost>();
            var well = WellHeadAccessor.GetFacadeAccessor(service).Create(DataSource);
            // The unique name is generated against this network's wells only, not the whole model,
            // so two networks can each get the same default name.
            if (string.IsNullOrWhiteSpace(name))
                name = DataHelper.GenerateUniqueName(CoreResourceStrings.EquipmentDataType_WellHead_SN, Wells.Select(x => x.Name).ToList());
            var wellheadLocation = SurfaceLocationAccessor.GetFacadeAccessor(service).Create(DataSource);
            well.Name = name.Trim();
            // IsBuiltinTemplate and IsTemplate are both set from the flag; CreateWell(name,
            // source) later clears IsBuiltinTemplate on clones.
            well.IsBuiltinTemplate = isTemplateWell;
            well.IsTemplate = isTemplateWell;
            well.SetDefaultValues();
            well.WellheadDepth = 0.0;
            well.Location = wellheadLocation;
            // A template well gets Model and no Network here. GetAllBranches only walks wells
            // whose Model is null, so templates stay out of branch results.
            if (isTemplateWell)
                well.Model = Model;
            else
                well.Network = this;
            // The well is its own outlet equipment.
            well.WellOutletEquipment = well;
            // The borehole is created in the well's DataSource and linked back to the well; each
            // well string it holds then gets the well as outlet equipment.
            var borehole = BoreholeAccessor.GetFacadeAccessor(service).Create(well.DataSource);
            borehole.WellHead = well;
            foreach (var ws in borehole.WellStrings)
                ws.OutletEquipment = well;

            // The downhole location is created without a depth; the template builder sets the
            // packer depth afterwards.
            var templateDownholeLocation = DownholeLocationAccessor.GetFacadeAccessor(service).Create(DataSource);
            var packer = PackerAccessor.GetFacadeAccessor(service).Create(DataSource);
            packer.Name = "Packer 1";
            packer.Location = templateDownholeLocation;
            // The packer joins the first non-tubing string; if none exists it keeps its location
            // but has no WellString.
            var wellstring = borehole.WellStrings.FirstOrDefault(x => !x.IsValidTubing);
            if (wellstring != (WellString)null)
                packer.WellString = wellstring;
            return well;
        }
        /// <summary>
        /// Creates a new well by versioning an existing one. The copy receives a new GUID as its
        /// version key, joins this network and is detached from Model, so it is neither bound to
        /// the model nor a built-in template.
        /// </summary>
        internal WellHead CreateWell(string name, WellHead source)
        {
            if (string.IsNullOrWhiteSpace(name))
                name = DataHelper.GenerateUniqueName(CoreResourceStrings.EquipmentDataType_WellHead_SN, Model.GetExistingNames());
            // Puts the dataobject in write mode                
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this, false);
            // CreateVersion is given a fresh GUID string, so repeated clones of the same source
            // never share a version key.
            var clone = global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.CreateVersion(source, Guid.NewGuid().ToString());
            clone.Network = this;
            clone.Name = name.Trim();
            // With Model null the clone matches the IS_NULL filter in GetAllBranches and
            // GetWellBranch, so its branches are included.
            clone.Model = null;
            clone.IsBuiltinTemplate = false;
            // The clone's outlet equipment is set to the clone itself.
            clone.WellOutletEquipment = clone;
            return clone;
        }
        /// <summary>
        /// Returns the first network view, creating one in its own committed transaction when none
        /// exists, so reading this property can write to the data source.
        /// </summary>
        public global::Velroren.Production.Engineering.Model.StandardDomain.NetworkView DefaultView
        {
            get
            {
                var view = NetworkViews.FirstOrDefault();
                if (view == (NetworkView)null)
                {
                    using (var transaction = global::Velroren.Production.Engineering.Model.Infrastructure.Data.NuDataManager.NewTransaction())
                    {
                        view = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Create<NetworkView>(DataSource);
                        view.Network = this;
                        transaction.Commit();
                    }
                }
                return view;
            }
        }
        /// <summary>
        /// Collects measurement points placed down hole. It goes from this network's wells to their
        /// boreholes, then to every well string, then to the points on those strings, and it
        /// returns an empty array as soon as any stage finds nothing.
        /// </summary>
        public System.Collections.Generic.IEnumerable<global::Velroren.Production.Engineering.Model.StandardDomain.MeasurementPoint> DownholeMeasurementPoints
        {
            get
            {
                IEnumerable<MeasurementPoint> result = new MeasurementPoint[] { };
                // Wells runs a fresh query, so the value is captured once and reused below.
                var wells = Wells;
                if (wells.Count > 0)
                {                    
                    BoreholeAccessor.QueryCriteria queryCriteria = new BoreholeAccessor.QueryCriteria
                    {
                        WellHead = new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<Velroren.Production.Engineering.Model.StandardDomain.WellHead>(wells.ToList())
                    };
                    // The query result is cast to ICollection so its Count can be checked.
                    var boreholes = (System.Collections.Generic.ICollection<Velroren.Production.Engineering.Model.StandardDomain.Borehole>)Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Query<Velroren.Production.Engineering.Model.StandardDomain.Borehole>(((global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectBase)this).DataSource, queryCriteria);
                    if (boreholes.Count > 0)
                    {
                        System.Collections.Generic.ICollection<Velroren.Production.Engineering.Model.StandardDomain.MeasurementPoint> mps = new MeasurementPoint[] { };
                        global::System.Collections.Generic.List<global::Velroren.Production.Engineering.Model.StandardDomain.WellString> wsList = new System.Collections.Generic.List<WellString>();
                        // The well strings of all boreholes are merged, so the points come back
                        // from one query rather than one query per string.
                        foreach (var bh in boreholes)
                        {                            
                            wsList.AddRange(bh.WellStrings);
                        }
                        // When boreholes exist but have no well strings, mps stays the empty array
                        // assigned above.
                        if (wsList.Count > 0) {                            
                            MeasurementPointAccessor.QueryCriteria queryCriteriaMp = new MeasurementPointAccessor.QueryCriteria
                            {
                                WellString = new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<Velroren.Production.Engineering.Model.StandardDomain.WellString>(wsList)
                            };
                            mps = (System.Collections.Generic.ICollection<Velroren.Production.Engineering.Model.StandardDomain.MeasurementPoint>)Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Query<Velroren.Production.Engineering.Model.StandardDomain.MeasurementPoint>(((global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectBase)this).DataSource, queryCriteriaMp);
                        }
                        // The result is whatever the query returned, in query order, with no
                        // de-duplication.
                        result = mps;
                    }
                }
                return result;
            }
        }
        /// <summary>
        /// Surface points come first, then downhole points; both properties re-query on every
        /// enumeration.
        /// </summary>
        public global::System.Collections.Generic.IEnumerable<global::Velroren.Production.Engineering.Model.StandardDomain.MeasurementPoint> MeasurementPoints
        {
            get
            {               
                return SurfaceMeasurementPoints.Concat(DownholeMeasurementPoints);
            }
        }

        /// <summary>
        /// Returns measurement points whose ConnectionPoint is one of this network's connections,
        /// or an empty array when the network has no connections.
        /// </summary>
        public global::System.Collections.Generic.IEnumerable<global::Velroren.Production.Engineering.Model.StandardDomain.MeasurementPoint> SurfaceMeasurementPoints
        {
            get
            {

                IEnumerable<MeasurementPoint> result = new MeasurementPoint[] { };
                var connections = Connections;
                // Connections is read once into a local, so the count check and the Contains
                // filter below use the same collection.
                if (connections.Count > 0)
                {
                    if (DataSource is Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtDataSource)
                    {
                        var odtDataSource = (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtDataSource)(object)DataSource;
                        var connToMpAttrs = new HashSet<string>(odtDataSource.StarfishMetaModel
                            .GetEntity("MeasurementPoint").Relationships
                            .SelectMany(x => x.SourceEntityKey.Attributes,
                                    (x, y) => y.Name));
                        if (connToMpAttrs.Count == 0)
                        {
                            global::Velroren.Production.Engineering.Model.Infrastructure.System.NuLogger.Warn("Net-MP: No relationship found between connection and measurement point.");
                        }
                    }
                    // The query fetches every measurement point in the data source that has any
                    // connection point; the filter to this network happens in memory below.
                    MeasurementPointAccessor.QueryCriteria query = new global::Velroren.Production.Engineering.Model.StandardDomain.MeasurementPointAccessor.QueryCriteria
                    {
                        ConnectionPoint = new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<global::Velroren.Production.Engineering.Model.StandardDomain.Connection>(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL)
                    };
                    var pmPoints = global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Query<global::Velroren.Production.Engineering.Model.StandardDomain.MeasurementPoint>(DataSource, query);
                    // The filtered points are copied into a list, so later enumerations of the
                    // result do not query again.
                    result = new global::System.Collections.Generic.List<MeasurementPoint>(pmPoints.Where(x => connections.Contains(x.ConnectionPoint)));
                }
                return result;
            }
        }
        /// <summary>
        /// HasAdvancedWells and HasActiveAdvancedWells both run the AdvancedWells query on each
        /// read; the second counts only wells with IsActive set.
        /// </summary>
        public bool HasAdvancedWells
        {
            get
            {
                return AdvancedWells.Any();
            }
        }
        public bool HasActiveAdvancedWells
        {
            get
            {
                return AdvancedWells.Any(x=>x.IsActive);
            }
        }
        /// <summary>
        /// Wells of this network whose IsTemplate flag is false, queried on every access.
        /// </summary>
        public global::System.Collections.Generic.IList<Velroren.Production.Engineering.Model.StandardDomain.WellHead> NoneTemplateWells
        {
            get
            {
                var queryConstraint = new WellHeadAccessor.QueryCriteria();
                queryConstraint.Network = new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<Velroren.Production.Engineering.Model.StandardDomain.Network>(this);
                queryConstraint.IsTemplate = new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<System.Boolean>(false);
                return global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Query<global::Velroren.Production.Engineering.Model.StandardDomain.WellHead>(DataSource, queryConstraint);
            }
        }
        /// <summary>
        /// All wells whose Network is this one, templates included, queried on every access with no
        /// caching.
        /// </summary>
        public global::System.Collections.Generic.ICollection<Velroren.Production.Engineering.Model.StandardDomain.WellHead> Wells
        {
            get
            {
                var queryConstraint = new WellHeadAccessor.QueryCriteria();
                queryConstraint.Network = new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<Velroren.Production.Engineering.Model.StandardDomain.Network>(this);
                return global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Query<global::Velroren.Production.Engineering.Model.StandardDomain.WellHead>(DataSource, queryConstraint);
            }
        }
        /// <summary>
        /// Wells of this network whose WellType is Advanced; FindPathsConnectedWithNode and
        /// FindPathsConnectingNodes check these for a two-tubing setup.
        /// </summary>
        public global::System.Collections.Generic.ICollection<WellHead> AdvancedWells
        {
            get
            {
                var queryConstraint = new WellHeadAccessor.QueryCriteria();
                queryConstraint.Network = new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<Velroren.Production.Engineering.Model.StandardDomain.Network>(this);
                queryConstraint.WellType = new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<Velroren.Production.Engineering.Model.StandardDomain.WellType>(global::Velroren.Production.Engineering.Model.StandardDomain.WellType.Advanced);
                return global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Query<global::Velroren.Production.Engineering.Model.StandardDomain.WellHead>(DataSource, queryConstraint);
            }
        }
        /// <summary>
        /// This and the five properties below use one pattern: a query for the given type with
        /// Network set to this network, run against DataSource on every access.
        /// </summary>
        public global::System.Collections.Generic.ICollection<Velroren.Production.Engineering.Model.StandardDomain.Flowline> Flowlines
        {
            get
            {
                var queryConstraint = new FlowlineAccessor.QueryCriteria();
                queryConstraint.Network = new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<Velroren.Production.Engineering.Model.StandardDomain.Network>(this);
                return global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Query<global::Velroren.Production.Engineering.Model.StandardDomain.Flowline>(DataSource, queryConstraint);
            }
        }
        public global::System.Collections.Generic.IEnumerable<Velroren.Production.Engineering.Model.StandardDomain.Junction> Junctions
        {
            get
            {
                var queryConstraint = new JunctionAccessor.QueryCriteria();
                queryConstraint.Network = new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<Velroren.Production.Engineering.Model.StandardDomain.Network>(this);
                return global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Query<global::Velroren.Production.Engineering.Model.StandardDomain.Junction>(DataSource, queryConstraint);
            }
        }
        public global::System.Collections.Generic.IEnumerable<Velroren.Production.Engineering.Model.StandardDomain.Source> Sources
        {
            get
            {
                var queryConstraint = new SourceAccessor.QueryCriteria();
                queryConstraint.Network = new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<Velroren.Production.Engineering.Model.StandardDomain.Network>(this);
                return global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Query<global::Velroren.Production.Engineering.Model.StandardDomain.Source>(DataSource, queryConstraint);
            }
        }
        public global::System.Collections.Generic.IEnumerable<Velroren.Production.Engineering.Model.StandardDomain.Sink> Sinks
        {
            get
            {
                var queryConstraint = new SinkAccessor.QueryCriteria();
                queryConstraint.Network = new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<Velroren.Production.Engineering.Model.StandardDomain.Network>(this);
                return global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Query<global::Velroren.Production.Engineering.Model.StandardDomain.Sink>(DataSource, queryConstraint);
            }
        }
        public global::System.Collections.Generic.IEnumerable<Velroren.Production.Engineering.Model.StandardDomain.Injector> Injectors
        {
            get
            {
                var queryConstraint = new InjectorAccessor.QueryCriteria();
                queryConstraint.Network = new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<Velroren.Production.Engineering.Model.StandardDomain.Network>(this);
                return global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Query<global::Velroren.Production.Engineering.Model.StandardDomain.Injector>(DataSource, queryConstraint);
            }
        }
        public global::System.Collections.Generic.IEnumerable<Velroren.Production.Engineering.Model.StandardDomain.TwoPhaseSeparator> TwoPhaseSeparators
        {
            get
            {
                var queryConstraint = new TwoPhaseSeparatorAccessor.QueryCriteria();
                queryConstraint.Network = new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<Velroren.Production.Engineering.Model.StandardDomain.Network>(this);
                return global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Query<global::Velroren.Production.Engineering.Model.StandardDomain.TwoPhaseSeparator>(DataSource, queryConstraint);
            }
        }
        public global::System.Collections.Generic.IEnumerable<Velroren.Production.Engineering.Model.StandardDomain.ThreePhaseSeparator> ThreePhaseSeparators
        {
            get
            {
                var queryConstraint = new ThreePhaseSeparatorAccessor.QueryCriteria();
                queryConstraint.Network = new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<Velroren.Production.Engineering.Model.StandardDomain.Network>(this);
                return global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Query<global::Velroren.Production.Engineering.Model.StandardDomain.ThreePhaseSeparator>(DataSource, queryConstraint);
            }
        }

        /// <summary>
        /// Tells a real network from a single chain: it returns true when any junction has more
        /// than two connections in total, or when any two-phase or three-phase separator has
        /// multiple outlets. For example, a junction with two inflows and one outflow counts 3,
        /// which is more than 2, so the result is true.
        /// </summary>
        public bool IsActualNetwork
        {
            get
            {
                // Incoming and outgoing connections are added together, so a junction with 1 in
                // and 1 out (total 2) does not count.
                if (Junctions.Any(x => x.ConnectionsFrom.Count + x.ConnectionsTo.Count > 2))
                    return true;
                if (TwoPhaseSeparators.Any(x => x.HasMultipleOutlets))
                    return true;
                if (ThreePhaseSeparators.Any(x => x.HasMultipleOutlets))
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Deletes the network's connections, equipment, flow correlations, views and zones in one
        /// transaction; the network object itself is kept.
        /// </summary>
        public void Clear()
        {
            using (var transaction = Velroren.Production.Engineering.Model.Infrastructure.Data.NuDataManager.NewTransaction())
            {
                // Each collection is copied into a List before deletion, so removing items does
                // not change the collection being enumerated. Connections go first, before the
                // equipment they point to.
                new List<Connection>(Connections).ForEach(x =>
                {
                    transaction.Lock(new[] { x });
                    global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Delete(x);
                });
                new List<Equipment>(Equipment).ForEach(x =>
                {
                    transaction.Lock(new[] { x });
                    global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Delete(x);
                });
                new List<FlowCorrelation>(FlowCorrelations).ForEach(x =>
                {
                    transaction.Lock(new[] { x });
                    global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Delete(x);
                });
                new List<NetworkView>(NetworkViews).ForEach(x =>
                {
                    transaction.Lock(new[] { x });
                    global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Delete(x);
                });
                new List<Zone>(Zones).ForEach(x =>
                {
                    transaction.Lock(new[] { x });
                    global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Delete(x);
                });
                // A single commit covers every deletion above.
                transaction.Commit();
            }
        }

        /// <summary>
        /// These overloads pass null for the missing well or name; a null name makes the full
        /// overload generate one.
        /// </summary>
        public Velroren.Production.Engineering.Model.StandardDomain.Choke CreateChoke() { return CreateChoke(null, null); }
        public Velroren.Production.Engineering.Model.StandardDomain.Choke CreateChoke(string name) { return CreateChoke(null, name); }
        public Velroren.Production.Engineering.Model.StandardDomain.Choke CreateChoke(Velroren.Production.Engineering.Model.StandardDomain.WellHead well) { return CreateChoke(well, null); }
        /// <summary>
        /// Creates a choke and, when a well is given, wires it downstream of the well, all inside
        /// one transaction.
        /// </summary>
        public Velroren.Production.Engineering.Model.StandardDomain.Choke CreateChoke(Velroren.Production.Engineering.Model.StandardDomain.WellHead well, string name)
        {
            // The name is generated from the model's existing names, so Model must be non-null
            // whenever the name is blank.
            if (string.IsNullOrWhiteSpace(name))
                name = DataHelper.GenerateUniqueName(CoreResourceStrings.EquipmentDataType_Choke_SN, Model.GetExistingNames());
            using (var transaction = global::Velroren.Production.Engineering.Model.Infrastructure.Data.NuDataManager.NewTransaction())
            {
                var choke = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Create<Choke>(DataSource);
                choke.Network = this;
                choke.Name = name.Trim();
                // With no well, the choke is created unconnected.
                if (well != (Equipment)null)
                {
                    // Only the well's first outgoing connection is considered.
                    var outletConnection = global::System.Linq.Enumerable.FirstOrDefault(Connection.GetConnectionsFrom(well));
                    // A dangling outgoing connection, one with no end equipment, is reused by
                    // attaching the choke's inlet to it, and no new connection is made.
                    if (outletConnection != (Connection)null && outletConnection.EndEquipment == (Equipment)null)
                    {
                        transaction.Lock(new[] { outletConnection });
                        outletConnection.EndEquipment = choke;
                        outletConnection.EndPort = choke.InletPort;
                    }
                    else
                    {
                        // Otherwise CreateConnection wires the well's outlet port to the choke's
                        // inlet port, reusing or creating a connection as that method decides.
                        CreateConnection(well, well.OutletPort, choke, choke.InletPort);
                        // The connection found earlier then has its start moved to the choke's
                        // outlet port.
                        if (outletConnection != (Connection)null)
                        {
                            transaction.Lock(new[] { outletConnection });
                            outletConnection.StartEquipment = choke;
                            outletConnection.StartPort = choke.OutletPort;
                        }
                    }
                }
                // The commit happens before the return; if any step throws, the commit is skipped.
                transaction.Commit();
                return choke;
            }
        }

        public Velroren.Production.Engineering.Model.StandardDomain.Compressor CreateCompressor() { return CreateCompressor(null); }

        /// <summary>
        /// Expander, compressor and the similar factories below create the object without a
        /// transaction, relying on WriteAccess instead, and then set Network and Name.
        /// </summary>
        public Velroren.Production.Engineering.Model.StandardDomain.Expander CreateExpander(string name)
        { 
            if (string.IsNullOrWhiteSpace(name))
                name = DataHelper.GenerateUniqueName(CoreResourceStrings.EquipmentDataType_Expander_SN, Model.GetExistingNames());
            // Puts the dataobject in write mode                
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this, false);
            var expander = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Create<Expander>(DataSource);
            expander.Network = this;
            expander.Name = name.Trim();
            return expander;
        }
        public Velroren.Production.Engineering.Model.StandardDomain.Expander CreateExpander() { return CreateExpander(null); }
        /// <summary>
        /// Creates a compressor with IsReciprocating set to false.
        /// </summary>
        public Velroren.Production.Engineering.Model.StandardDomain.Compressor CreateCompressor(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
                name = DataHelper.GenerateUniqueName(CoreResourceStrings.EquipmentDataType_Compressor_SN, Model.GetExistingNames());
            // Puts the dataobject in write mode                
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this, false);
            var compressor = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Create<Compressor>(DataSource);
            compressor.Network = this;
            // Compressors start as not reciprocating; change this after creation if needed.
            compressor.IsReciprocating = false;
            compressor.Name = name.Trim();
            return compressor;
        }

        public Velroren.Production.Engineering.Model.StandardDomain.GenericPump CreateGenericPump() { return CreateGenericPump(null); }

        /// <summary>
        /// Creates a generic pump whose route starts as Adiabatic.
        /// </summary>
        public Velroren.Production.Engineering.Model.StandardDomain.GenericPump CreateGenericPump(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
                name = DataHelper.GenerateUniqueName(CoreResourceStrings.EquipmentDataType_GenericPump_SN, Model.GetExistingNames());
            // Puts the dataobject in write mode                
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this, false);
            var genericPump = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Create<GenericPump>(DataSource);
            genericPump.Network = this;
            genericPump.Name = name.Trim();
            // Adiabatic is the starting route for every generic pump built here.
            genericPump.GenericPumpRoute = GenericPumpRoute.Adiabatic;
            return genericPump;
        }
        public Velroren.Production.Engineering.Model.StandardDomain.CheckValve CreateCheckValve() { return CreateCheckValve(null); }
        /// <summary>
        /// Creates a check valve with a generated name when none is given.
        /// </summary>
        public Velroren.Production.Engineering.Model.StandardDomain.CheckValve CreateCheckValve(string name) {
            if (string.IsNullOrWhiteSpace(name))
                name = DataHelper.GenerateUniqueName(CoreResourceStrings.EquipmentDataType_CheckValve_SN, Model.GetExistingNames());
            // Puts the dataobject in write mode                
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this, false);
            var checkValve = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Create<CheckValve>(DataSource);
            checkValve.Network = this;
            checkValve.Name = name.Trim();
            return checkValve;
        }

        public Velroren.Production.Engineering.Model.StandardDomain.SpotReport CreateSpotReport() { return CreateSpotReport(null); }
        /// <summary>
        /// Creates a spot report; it is the only factory with a literal fallback name.
        /// </summary>
        public Velroren.Production.Engineering.Model.StandardDomain.SpotReport CreateSpotReport(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
                name = DataHelper.GenerateUniqueName(CoreResourceStrings.EquipmentDataType_SpotReport_SN, Model.GetExistingNames());
            
            // If name generation itself yields a blank string, the fixed name "Spot Report" is
            // used, so Trim below never gets null.
            if (string.IsNullOrWhiteSpace(name))
                name = "Spot Report";

            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this, false);
            var spot = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Create<SpotReport>(DataSource);
            spot.Network = this;
            spot.Name = name.Trim();
            return spot;
        }
        /// <summary>
        /// Multiphase booster and multiplier-adder factories follow the same name, write access,
        /// create, then set Network and Name sequence.
        /// </summary>
        public Velroren.Production.Engineering.Model.StandardDomain.MultiphaseBooster CreateMultiphaseBooster() { return CreateMultiphaseBooster(null); }
        public Velroren.Production.Engineering.Model.StandardDomain.MultiphaseBooster CreateMultiphaseBooster(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
                name = DataHelper.GenerateUniqueName(CoreResourceStrings.EquipmentDataType_MultiphaseBooster_SN, Model.GetExistingNames());
            // Puts the dataobject in write mode                
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this, false);
            var multiphaseBooster = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Create<MultiphaseBooster>(DataSource);
            multiphaseBooster.Network = this;
            multiphaseBooster.Name = name.Trim();
            return multiphaseBooster;
        }
        public Velroren.Production.Engineering.Model.StandardDomain.MultiplierAdder CreateMultiplierAdder() { return CreateMultiplierAdder(null); }
        public Velroren.Production.Engineering.Model.StandardDomain.MultiplierAdder CreateMultiplierAdder(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
                name = DataHelper.GenerateUniqueName(CoreResourceStrings.EquipmentDataType_MultiplierAdder_SN, Model.GetExistingNames());
            // Puts the dataobject in write mode                
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this, false);
            var multiplierAdder = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Create<MultiplierAdder>(DataSource);
            multiplierAdder.Network = this;
            multiplierAdder.Name = name.Trim();
            return multiplierAdder;
        }

        /// <summary>
        /// Overloads forward to the full version with null for the missing equipment or name.
        /// </summary>
        public Velroren.Production.Engineering.Model.StandardDomain.NodalMeasurementPoint CreateNodalPoint() { return CreateNodalPoint(null, null); }
        public Velroren.Production.Engineering.Model.StandardDomain.NodalMeasurementPoint CreateNodalPoint(string name) { return CreateNodalPoint(null, name); }
        public Velroren.Production.Engineering.Model.StandardDomain.NodalMeasurementPoint CreateNodalPoint(Velroren.Production.Engineering.Model.StandardDomain.Equipment equipment) { return CreateNodalPoint(equipment, null); }
        /// <summary>
        /// Creates an active nodal measurement point, optionally attached to equipment, and
        /// registers it in the default view within one transaction.
        /// </summary>
        public Velroren.Production.Engineering.Model.StandardDomain.NodalMeasurementPoint CreateNodalPoint(Velroren.Production.Engineering.Model.StandardDomain.Equipment equipment, string name)
        {            
            if (string.IsNullOrWhiteSpace(name))
                name = DataHelper.GenerateUniqueName(CoreResourceStrings.ModelItemType_NodalPoint_SN, Model.GetExistingNames());
            using (var transaction = global::Velroren.Production.Engineering.Model.Infrastructure.Data.NuDataManager.NewTransaction())
            {
                var point = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Create<NodalMeasurementPoint>(DataSource);
                transaction.Lock(new[] { point });
                point.Name = name.Trim();
                point.IsActive = true;
                if (equipment != (Velroren.Production.Engineering.Model.StandardDomain.Equipment)null)
                {
                    // Attachment failure throws, so the commit below is skipped; the message asks
                    // for directly connected equipment.
                    if (!point.ConnectToEquipment(equipment))
                    {
                        throw new InvalidOperationException(@"Please select directly connected equipment to place input point.");
                    }
                }
                // DefaultView may create a view in its own transaction before the item view is
                // added; note that the untrimmed name is passed here while the point gets the
                // trimmed one.
                DefaultView.CreateItemView(name, point);
                transaction.Commit();
                return point;
            }
        }
    
        /// <summary>
        /// Connects the outlet port of one piece of equipment to the inlet port of another; both
        /// arguments must be non-null, because their ports are read here.
        /// </summary>
        public Velroren.Production.Engineering.Model.StandardDomain.Connection CreateConnection(Velroren.Production.Engineering.Model.StandardDomain.Equipment fromEquipment, Velroren.Production.Engineering.Model.StandardDomain.Equipment toEquipment)
        { 
            return CreateConnection(fromEquipment, fromEquipment.OutletPort, toEquipment, toEquipment.InletPort);
        }

        /// <summary>
        /// Port -1 for the end means the connection is left open, with no end lookup and no end
        /// equipment.
        /// </summary>
        public Velroren.Production.Engineering.Model.StandardDomain.Connection CreateConnection(Velroren.Production.Engineering.Model.StandardDomain.Equipment fromEquipment, int fromPort)
        {
            return CreateConnection(fromEquipment, fromPort, null, -1);
        }

        /// <summary>
        /// Creates or rewires the single connection between two ports. Existing connections on
        /// either port are reused rather than duplicated, and the one that is kept is returned.
        /// </summary>
        public Velroren.Production.Engineering.Model.StandardDomain.Connection CreateConnection(Velroren.Production.Engineering.Model.StandardDomain.Equipment fromEquipment, int fromPort, Velroren.Production.Engineering.Model.StandardDomain.Equipment toEquipment, int toPort)
        {
            // Port -1 on the start side skips the lookup, so a new connection is created unless
            // the end port already has one.
            var connectionFromPort = (fromPort != -1) ? global::System.Linq.Enumerable.FirstOrDefault(fromEquipment.GetConnections(fromPort)) : null;
            // The end lookup runs only with real end equipment and a port other than -1.
            var connectionToPort = (toEquipment != (Equipment)null && toPort != -1) ? global::System.Linq.Enumerable.FirstOrDefault(toEquipment.GetConnections(toPort)) : null;
            using (var transaction = global::Velroren.Production.Engineering.Model.Infrastructure.Data.NuDataManager.NewTransaction())
            {
                // Case table: neither port connected gives a new connection; only the end
                // connected rewires that one; only the start connected, or both with different
                // connections, rewires the start one; both on the same connection changes nothing.
                if (connectionFromPort == (Connection)null)
                {
                    // With both ports free, a brand-new connection is created in this network.
                    if (connectionToPort == (Connection)null)
                    {
                        connectionFromPort = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Create<Connection>(DataSource);
                        connectionFromPort.Network = this;
                        connectionFromPort.StartEquipment = fromEquipment;
                        connectionFromPort.StartPort = fromPort;
                        connectionFromPort.EndEquipment = toEquipment;
                        connectionFromPort.EndPort = toPort;
                    }
                    else
                    {
                        // Reusing the connection already on the end port keeps the end equipment
                        // from gaining a second inbound connection.
                        transaction.Lock(new[] { connectionToPort });
                        connectionToPort.StartEquipment = fromEquipment;
                        connectionToPort.StartPort = fromPort;
                        connectionToPort.EndEquipment = toEquipment;
                        connectionToPort.EndPort = toPort;
                    }
                }
                else if (connectionFromPort != connectionToPort)
                {
                    // The start-port connection is repointed to the requested end.
                    transaction.Lock(new[] { connectionFromPort });
                    connectionFromPort.StartEquipment = fromEquipment;
                    connectionFromPort.StartPort = fromPort;
                    connectionFromPort.EndEquipment = toEquipment;
                    connectionFromPort.EndPort = toPort;
                    // When the end port already had a different connection, that one is deleted,
                    // so each of the two ports keeps exactly one connection. For example, with A→X
                    // and Y→B, asking for A→B rewires the first connection to A→B and deletes Y→B.
                    if (connectionToPort != (Connection)null)
                    {
                        transaction.Lock(new[] { connectionToPort });
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Delete(connectionToPort);
                    }
                }
                transaction.Commit();                                
            }
            // In the new-connection case connectionFromPort holds the result; in the end-only
            // reuse case it is null, so the end connection is returned.
            return connectionFromPort ?? connectionToPort;
        }

        /// <summary>
        /// Chains the arguments in order, connecting each item's outlet to the next item's inlet;
        /// A, B, C yields two connections, A→B and B→C.
        /// </summary>
        public ICollection<Velroren.Production.Engineering.Model.StandardDomain.Connection> CreateConnections(params Equipment[] args)
        {
            var connectionList = new List<Connection>();
            // OfType drops null entries, so a null in the middle links its neighbours directly.
            var arguments = args.OfType<Equipment>().GetEnumerator();

            // With zero or one item, no connection is made and the empty list is returned.
            if (arguments.MoveNext())
            {                
                var prev = arguments.Current;
                // prev advances after each link, so every middle item is the end of one connection
                // and the start of the next.
                while (arguments.MoveNext())
                {
                    connectionList.Add(CreateConnection(prev, arguments.Current));
                    prev = arguments.Current;
                }
            }
            return connectionList;
        }

        /// <summary>
        /// Creates a flow correlation in this network, with a generated name when none is given.
        /// </summary>
        public Velroren.Production.Engineering.Model.StandardDomain.FlowCorrelation CreateFlowCorrelation() { return CreateFlowCorrelation(null); }
        public Velroren.Production.Engineering.Model.StandardDomain.FlowCorrelation CreateFlowCorrelation(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
                name = DataHelper.GenerateUniqueName(CoreResourceStrings.ModelItemType_FlowCorrelation_SN, Model.GetExistingNames());
            // Puts the dataobject in write mode                
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this, false);
            var flowCorrelation = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Create<FlowCorrelation>(DataSource);
            flowCorrelation.Network = this;
            flowCorrelation.Name = name.Trim();
            return flowCorrelation;
        }

        public Velroren.Production.Engineering.Model.StandardDomain.Flowline CreateFlowline() { return CreateFlowline(null); }
        /// <summary>
        /// Creates a flowline that is not shown as a riser.
        /// </summary>
        public Velroren.Production.Engineering.Model.StandardDomain.Flowline CreateFlowline(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
                name = DataHelper.GenerateUniqueName(CoreResourceStrings.EquipmentDataType_Flowline_SN, Model.GetExistingNames());
            // Puts the dataobject in write mode                
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this, false);
            var flowline = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Create<Flowline>(DataSource);
            flowline.Network = this;
            // ShowAsRiser is the only difference from CreateRiser apart from the ambient fluid;
            // both create the Flowline type.
            flowline.ShowAsRiser = false;
            flowline.Name = name.Trim();
            return flowline;
        }

        /// <summary>
        /// Creates a new simple geographic survey
        /// </summary>   
        /// <param name="flowline">The flowline</param>
        /// <param name="longitude">The longitude</param>
        /// <param name="latitude">The latitude</param>
        /// <param name="isVertex">True if the geographic point is a vertex; false otherwise</param>
        /// <returns>A simple geographic survey point</returns>        
        public Velroren.Production.Engineering.Model.StandardDomain.SimpleGeographicSurvey CreateSimpleGeographicSurvey(Velroren.Production.Engineering.Model.StandardDomain.Flowline flowline, double longitude, double latitude, bool isVertex)
        {
            // Puts the dataobject in write mode                
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this, false);
            // The survey point is linked to the flowline only; its Network is not set here, and it
            // has no name.
            var result = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Create<SimpleGeographicSurvey>(DataSource);
            result.Longitude = longitude;
            result.Latitude = latitude;
            result.IsVertex = isVertex;
            result.Flowline = flowline;
            return result;
        }

        public Velroren.Production.Engineering.Model.StandardDomain.Flowline CreateRiser() { return CreateRiser(null); }
        /// <summary>
        /// A riser is a Flowline shown as a riser, with water as its ambient fluid.
        /// </summary>
        public Velroren.Production.Engineering.Model.StandardDomain.Flowline CreateRiser(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
                name = DataHelper.GenerateUniqueName(CoreResourceStrings.EquipmentDataType_Riser_SN, Model.GetExistingNames());
            // Puts the dataobject in write mode                
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this, false);
            var riser = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Create<Flowline>(DataSource);
            riser.Network = this;
            riser.ShowAsRiser = true;
            riser.AmbientFluidType = AmbientFluidType.Water;
            riser.Name = name.Trim();
            return riser;
        }

        public Velroren.Production.Engineering.Model.StandardDomain.HeatExchanger CreateHeatExchanger() { return CreateHeatExchanger(null); }
        /// <summary>
        /// Creates a heat exchanger with a generated name when none is given.
        /// </summary>
        public Velroren.Production.Engineering.Model.StandardDomain.HeatExchanger CreateHeatExchanger(string name) {
            if (string.IsNullOrWhiteSpace(name))
                name = DataHelper.GenerateUniqueName(CoreResourceStrings.EquipmentDataType_HeatExchanger_SN, Model.GetExistingNames());
            // Puts the dataobject in write mode                
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this, false);
            var heatExchanger = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Create<HeatExchanger>(DataSource);
            heatExchanger.Network = this;
            heatExchanger.Name = name.Trim();
            return heatExchanger;
        }

        public Velroren.Production.Engineering.Model.StandardDomain.Injector CreateInjector() { return CreateInjector(null); }
        /// <summary>
        /// Creates an injector; the Injectors property later finds it through its Network.
        /// </summary>
        public Velroren.Production.Engineering.Model.StandardDomain.Injector CreateInjector(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
                name = DataHelper.GenerateUniqueName(CoreResourceStrings.EquipmentDataType_Injector_SN, Model.GetExistingNames());
            // Puts the dataobject in write mode                
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this, false);
            var injector = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Create<Injector>(DataSource);
            injector.Network = this;
            injector.Name = name.Trim();
            return injector;
        }

        /// <summary>
        /// Creates a surface location; any coordinate left out stays NaN, which leaves that
        /// position unset.
        /// </summary>
        public Velroren.Production.Engineering.Model.StandardDomain.SurfaceLocation CreateSurfaceLocation(double schematicLongitude = double.NaN, double schematicLatitude = double.NaN, double physicalLongitude = double.NaN, double physicalLatitude = double.NaN)
        {
            // Puts the dataobject in write mode                
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this, false);
            var result = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Create<SurfaceLocation>(DataSource);
            result.PhysicalLatitude = physicalLatitude;
            result.PhysicalLongitude = physicalLongitude;
            result.SchematicLatitude = schematicLatitude;
            result.SchematicLongitude = schematicLongitude;
            return result;
        }

        public Velroren.Production.Engineering.Model.StandardDomain.Junction CreateJunction() { return CreateJunction(null); }

        /// <summary>
        /// Creates a junction with TreatAsSource set to false.
        /// </summary>
        public Velroren.Production.Engineering.Model.StandardDomain.Junction CreateJunction(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
                name = DataHelper.GenerateUniqueName(CoreResourceStrings.EquipmentDataType_Junction_SN, Model.GetExistingNames());
            // Puts the dataobject in write mode                
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this, false);
            var junction = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Create<Junction>(DataSource);
            junction.Network = this;
            // New junctions never act as a source until a caller changes this flag.
            junction.TreatAsSource = false;
            junction.Name = name.Trim();
            return junction;
        }
        
        public Velroren.Production.Engineering.Model.StandardDomain.Sink CreateSink() { return CreateSink(null); }

        /// <summary>
        /// Creates a sink; Sinks and GetAllBranches find it through its Network.
        /// </summary>
        public Velroren.Production.Engineering.Model.StandardDomain.Sink CreateSink(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
                name = DataHelper.GenerateUniqueName(CoreResourceStrings.EquipmentDataType_Sink_SN, Model.GetExistingNames());
            // Puts the dataobject in write mode                
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this, false);
            var sink = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Create<Sink>(DataSource);
            sink.Network = this;
            sink.Name = name.Trim();
            return sink;
        }
        public Velroren.Production.Engineering.Model.StandardDomain.ThreePhaseSeparator CreateThreePhaseSeparator() { return CreateThreePhaseSeparator(null); }
        /// <summary>
        /// Three-phase and two-phase separator factories share the same sequence; IsActualNetwork
        /// checks their HasMultipleOutlets.
        /// </summary>
        public Velroren.Production.Engineering.Model.StandardDomain.ThreePhaseSeparator CreateThreePhaseSeparator(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
                name = DataHelper.GenerateUniqueName(CoreResourceStrings.EquipmentDataType_ThreePhaseSeparator_SN, Model.GetExistingNames());
            // Puts the dataobject in write mode                
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this, false);
            var threePhaseSeparator = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Create<ThreePhaseSeparator>(DataSource);
            threePhaseSeparator.Network = this;
            threePhaseSeparator.Name = name.Trim();
            return threePhaseSeparator;
        }

        public Velroren.Production.Engineering.Model.StandardDomain.TwoPhaseSeparator CreateTwoPhaseSeparator() { return CreateTwoPhaseSeparator(null); }
        public Velroren.Production.Engineering.Model.StandardDomain.TwoPhaseSeparator CreateTwoPhaseSeparator(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
                name = DataHelper.GenerateUniqueName(CoreResourceStrings.EquipmentDataType_TwoPhaseSeparator_SN, Model.GetExistingNames());
            // Puts the dataobject in write mode                
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this, false);
            var twoPhaseSeparator = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Create<TwoPhaseSeparator>(DataSource);
            twoPhaseSeparator.Network = this;
            twoPhaseSeparator.Name = name.Trim();
            return twoPhaseSeparator;
        }

        public Velroren.Production.Engineering.Model.StandardDomain.Source CreateSource() { return CreateSource(null); }

        /// <summary>
        /// Creates a source; GetAllBranches uses every source of this network as a starting point.
        /// </summary>
        public Velroren.Production.Engineering.Model.StandardDomain.Source CreateSource(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
                name = DataHelper.GenerateUniqueName(CoreResourceStrings.EquipmentDataType_Source_SN, Model.GetExistingNames());
            // Puts the dataobject in write mode                
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this, false);
            var source = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Create<Source>(DataSource);
            source.Network = this;
            source.Name = name.Trim();
            return source;
        }

        public Velroren.Production.Engineering.Model.StandardDomain.GenericEquipment CreateGenericEquipment() { return CreateGenericEquipment(null); }

        /// <summary>
        /// Creates generic equipment with a generated name when none is given.
        /// </summary>
        public Velroren.Production.Engineering.Model.StandardDomain.GenericEquipment CreateGenericEquipment(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
                name = DataHelper.GenerateUniqueName(CoreResourceStrings.EquipmentDataType_GenericEquipment_SN, Model.GetExistingNames());
            // Puts the dataobject in write mode                
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this, false);
            var genericEquipment = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Create<GenericEquipment>(DataSource);
            genericEquipment.Network = this;
            genericEquipment.Name = name.Trim();
            return genericEquipment;
        }
        /// <summary>
        /// Forwards with a null name, so the name is derived from the entry point's display name.
        /// </summary>
        public Velroren.Production.Engineering.Model.StandardDomain.UserEquipment CreateUserEquipment(global::Velroren.Production.Engineering.Model.Infrastructure.Plugins.UserEquipmentEntryPoint userEquipmentEntryPoint)
        {
            return CreateUserEquipment(null, userEquipmentEntryPoint);
        }
        /// <summary>
        /// Creates user equipment described by a plugin entry point; the type is always Surface
        /// here.
        /// </summary>
        public Velroren.Production.Engineering.Model.StandardDomain.UserEquipment CreateUserEquipment(string name, global::Velroren.Production.Engineering.Model.Infrastructure.Plugins.UserEquipmentEntryPoint userEquipmentEntryPoint)
        {
            // A null entry point is rejected with ArgumentException before any name generation or
            // write access happens.
            if (userEquipmentEntryPoint is null)
            {
                throw new ArgumentException($"The {nameof(userEquipmentEntryPoint)} is null.");
            }
            if (string.IsNullOrWhiteSpace(name))
            {
                // The default name comes from the entry point's display name rather than a
                // resource string.
                name = DataHelper.GenerateUniqueName(userEquipmentEntryPoint.DisplayName, Model.GetExistingNames());
            }
            // Puts the dataobject in write mode.
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this, false);

            // Created through CreateInstance with null create arguments, unlike the Create calls
            // used by the other factories.
            var userEquipment = global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.CreateInstance<UserEquipment>(DataSource, null/*args*/);
            userEquipment.Network = this;
            userEquipment.Name = name.Trim();
            userEquipment.UserEquipmentSource = userEquipmentEntryPoint.Plugin.DisplayName;
            userEquipment.UserEquipmentEntryPoint = userEquipmentEntryPoint.DisplayName;
            userEquipment.UserEquipmentType = UserEquipmentType.Surface;
            // Parameters are keyed by name; two parameters with the same Name make ToDictionary
            // throw ArgumentException after the object has already been created.
            userEquipment.Parameters = userEquipmentEntryPoint.Parameters.ToDictionary(parameter => parameter.Name);
            return userEquipment;
        }

        public Velroren.Production.Engineering.Model.StandardDomain.EngineKeywords CreateEngineKeywords() { return CreateEngineKeywords(null, null); }
        public Velroren.Production.Engineering.Model.StandardDomain.EngineKeywords CreateEngineKeywords(Velroren.Production.Engineering.Model.StandardDomain.WellHead well) { return CreateEngineKeywords(well, null); }
        public Velroren.Production.Engineering.Model.StandardDomain.EngineKeywords CreateEngineKeywords(string name) { return CreateEngineKeywords(null, name); }
        /// <summary>
        /// Creates an engine keywords item and, when a well is given, wires it downstream of the
        /// well, mirroring CreateChoke.
        /// </summary>
        public Velroren.Production.Engineering.Model.StandardDomain.EngineKeywords CreateEngineKeywords(Velroren.Production.Engineering.Model.StandardDomain.WellHead well, string name)
        {
            if (string.IsNullOrWhiteSpace(name))
                name = DataHelper.GenerateUniqueName(CoreResourceStrings.EquipmentDataType_EngineKeywords_SN, Model.GetExistingNames());
            using (var transaction = global::Velroren.Production.Engineering.Model.Infrastructure.Data.NuDataManager.NewTransaction())
            {
                global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this, false);
                var epkm = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Create<EngineKeywords>(DataSource);
                epkm.Network = this;
                epkm.Name = name.Trim();
                // The wiring rules match CreateChoke: a dangling first outlet connection gets the
                // new item on its end; otherwise a connection well to item is made and the old
                // connection's start moves to the item's outlet.
                if (well != (Equipment)null)
                {
                    var outletConnection = global::System.Linq.Enumerable.FirstOrDefault(Connection.GetConnectionsFrom(well));
                    if (outletConnection != (Connection)null && outletConnection.EndEquipment == (Equipment)null)
                    {
                        transaction.Lock(new[] { outletConnection });
                        outletConnection.EndEquipment = epkm;
                        outletConnection.EndPort = epkm.InletPort;
                    }
                    else
                    {
                        CreateConnection(well, well.OutletPort, epkm, epkm.InletPort);
                        if (outletConnection != (Connection)null)
                        {
                            transaction.Lock(new[] { outletConnection });
                            outletConnection.StartEquipment = epkm;
                            outletConnection.StartPort = epkm.OutletPort;
                        }
                    }
                }
                transaction.Commit();
                return epkm;
            }
        }
        public Velroren.Production.Engineering.Model.StandardDomain.WellHead CreateWell() { return CreateWell(null); }
        /// <summary>
        /// Creates a plain well head; unlike CreateAndInitializeWell it adds no borehole, location
        /// or packer.
        /// </summary>
        public Velroren.Production.Engineering.Model.StandardDomain.WellHead CreateWell(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
                name = DataHelper.GenerateUniqueName(CoreResourceStrings.EquipmentDataType_WellHead_SN, Model.GetExistingNames());
            // Puts the dataobject in write mode                
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this, false);
            var wellHead = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Create<WellHead>(DataSource);
            wellHead.Network = this;
            wellHead.Name = name.Trim();
            return wellHead;
        }
        /// <summary>
        /// Creates a new zone
        /// </summary>
        /// <param name="name">Name of the new zone</param>
        public Velroren.Production.Engineering.Model.StandardDomain.Zone CreateZone(string name)
        {
            // Creates a zone; no WriteAccess or transaction is requested here before creation.
            if (string.IsNullOrWhiteSpace(name))
                name = DataHelper.GenerateUniqueName(CoreResourceStrings.DomainObjectType_Zone_SN, Model.GetExistingNames());
            var zone = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Create<Zone>(DataSource);
            zone.Network = this;
            zone.Name = name.Trim();
            return zone;
        }

        /// <summary>
        /// Creates a comment with a generated name, empty content and default fonts and colours.
        /// </summary>
        public Velroren.Production.Engineering.Model.StandardDomain.Comment CreateComment()
        {
            // Puts the dataobject in write mode                
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this, false);
            var comment = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Create<Comment>(DataSource);
            // The name is always generated, so Model must be non-null for every call.
            comment.Name = DataHelper.GenerateUniqueName(CoreResourceStrings.EquipmentDataType_Comment_SN, Model.GetExistingNames());
            comment.Network = this;
            comment.Content = "";
            comment.FontName = "Arial";
            comment.FontSize = 14;
            comment.CharactersPerLine = 150;
            // The font is black, 0xFF000000, and the background white, 0xFFFFFFFF, both with full
            // alpha.
            comment.FontColor = RGB(0, 0, 0);
            comment.BackgroundColor = RGB(255, 255, 255);
            return comment;
        }
        /// <summary>
        /// Packs colour channels into a 32-bit ARGB integer with alpha fixed at 255.
        /// </summary>
        private int RGB(int r, int g, int b)
        {

            // Each channel is masked to 8 bits, so 300 becomes 44. RGB(255, 255, 255) is
            // 0xFFFFFFFF, which reads as -1 as an int, and unchecked allows the 0xFF000000
            // constant.
            return unchecked((int)0xFF000000) | ((r & 0xFF) << 16) | ((g & 0xFF) << 8) | ((b & 0xFF) << 0);
        }
        /// <summary>
        /// Finds the outgoing connection leading to active equipment, skipping self-loops
        /// </summary>       
        public global::Velroren.Production.Engineering.Model.StandardDomain.Connection FindSubConnection(global::Velroren.Production.Engineering.Model.StandardDomain.Equipment startEquipment)
        {
            // Returns the first outgoing connection whose end equipment is active, in
            // ConnectionsFrom order.
            foreach (var conn in startEquipment.ConnectionsFrom)
            {
                // A self-loop is skipped only when other outgoing connections exist; a lone
                // self-loop is still checked and may be returned.
                if (conn.EndEquipment == conn.StartEquipment && startEquipment.ConnectionsFrom.Count > 1)
                    continue;
                if (conn.EndEquipment.IsActive)
                    return conn;
            }
            // With no active end found, the first outgoing connection is returned anyway, or null
            // when there is none.
            return global::System.Linq.Enumerable.FirstOrDefault(startEquipment.ConnectionsFrom);
        }

        /// <summary>
        /// Finds all equipments on path, which has first equipment, start of the path
        /// </summary>
        /// <param name="equip">Starting place</param>
        /// <param name="includeInactiveEquipments">Should the inactive equipment be included into the result</param>
        /// <returns>Enumerable collection of equipments from start to all ends</returns>

        public IEnumerable<NamedItem> FindPathsConnectedWithNode(Equipment equip, bool includeInactiveEquipments = false)
        {
            // The result keeps the start first, then other nodes in the order met along each
            // branch, with no duplicates.
            var result = new List<NamedItem>();
            // A null or null-object start gives an empty list.
            if (DataHelper.IsNullObject(equip))
            {
                return result;
            }

            // The start is added only when active, unless inactive items are requested.
            if (includeInactiveEquipments || equip.IsActive)
            {
                result.Add(equip);
            }
            // When any advanced well uses a two-tubing setup, false is passed to
            // FindInnerBranches; otherwise true. The two path-finding methods use the same rule.
            var showTwoInTwoOut = (object)DataSource != null
                                         && AdvancedWells.Any(w => w.IsTwoTubingConfiguration());
            var innerBranches = equip.FindInnerBranches(!showTwoInTwoOut);
            // Only branches that begin or end at the start equipment are followed.
            var posibleBranches = innerBranches.Where(x => x.FirstNode == equip || x.LastNode == equip);

            foreach (var branch in posibleBranches)
            {
                IEnumerable<Equipment> path;
                // A branch ending at the start is reversed, so every path reads outward from the
                // start.
                if (branch.FirstNode == equip)
                {
                    path = branch.Nodes;
                }
                else
                {
                    path = branch.Nodes.Reverse();
                }
                // The start itself is excluded here, because it was handled above, and inactive
                // nodes are dropped unless requested.
                var candidates = path.Where(x => x != equip && (includeInactiveEquipments || x.IsActive));
                foreach (var c in candidates)
                {
                    // List.Contains keeps items shared by several branches once, at their first
                    // position.
                    if (!result.Contains(c))
                        result.Add(c);
                }
            }
            return result;
        }

        /// <summary>
        /// Finds branches connecting the start equipment with the end equipment
        /// </summary>
        /// <param name="equipStart">Starting place</param>
        /// <param name="equipEnd">Ending place; if null, all branches starting or ending at the start equipment</param>
        /// <returns>Enumerable collection of matching branches</returns>
        public IEnumerable<Branch> FindAllPathsConnectingNodes(Equipment equipStart, Equipment equipEnd)
        {
            // A null start gives an empty result.
            if (DataHelper.IsNullObject(equipStart))
            {
                return System.Linq.Enumerable.Empty<Branch>();
            }
            // With no end, every branch that begins or ends at the start is returned.
            if (DataHelper.IsNullObject(equipEnd))
            {
                return equipStart
                    .FindInnerBranches(true)
                    .Where(x => x.FirstNode == equipStart || x.LastNode == equipStart);
            }
            else
            {
                // With an end, every branch holding both items is returned, in any order. Unlike
                // the path methods, FindInnerBranches always gets true here, whatever the well
                // setup.
                return equipStart
                    .FindInnerBranches(true)
                    .Where(x => x.Nodes.Contains(equipEnd) && x.Nodes.Contains(equipStart));
            }
        }
        /// <summary>
        /// Finds all equipments on path from start equipment to end, path must be connected
        /// </summary>
        /// <param name="equipStart">Starting place</param>
        /// <param name="equipEnd">Ending place</param>
        /// <param name="includeInactiveEquipments">Should the inactive equipment be included into the result</param>
        /// <returns>Enumerable collection of equipments from start to end; if no path exists, only the start when it equals the end</returns>
        public IEnumerable<NamedItem> FindPathsConnectingNodes(Velroren.Production.Engineering.Model.StandardDomain.Equipment equipStart, Velroren.Production.Engineering.Model.StandardDomain.Equipment equipEnd, bool includeInactiveEquipments = false)
        {            
            // A null start gives an empty sequence.
            if (DataHelper.IsNullObject(equipStart))
            {
                return System.Linq.Enumerable.Empty<NamedItem> ();
            }

            // With no end, this falls back to every path leaving the start.
            if (DataHelper.IsNullObject(equipEnd))
            {
                return FindPathsConnectedWithNode(equipStart, includeInactiveEquipments);
            }
         
            var showTwoInTwoOut = (object)DataSource != null
                                        && AdvancedWells.Any(w => w.IsTwoTubingConfiguration());
            var innerBranches = equipStart.FindInnerBranches(!showTwoInTwoOut);

            // Branches are ordered by their first connection's Id, so the same branch is chosen
            // each time when several contain both items.
            var branch = innerBranches
                .OrderBy(x => x.FirstConnection.Id)
                .FirstOrDefault(x => x.Nodes.Contains(equipEnd) && x.Nodes.Contains(equipStart));

            if (branch != null)
            {
                // The nodes are reversed when the start is not the branch's first node, so reading
                // begins at the start's end of the branch.
                var path = branch.FirstNode == equipStart
                    ? branch.Nodes
                    : branch.Nodes.Reverse();

                // Nodes are taken up to, but not including, the end, and then the end is added.
                // For nodes A, B, C, D with start A and end C this gives A, B, C; with start D and
                // end B it gives D, C, B.
                var result = path.TakeWhile(x => x != (NamedItem)equipEnd).Concat(new NamedItem[] { equipEnd }); // get base path
                // The inactive filter runs after the path is built, so an inactive start or end is
                // also removed unless requested.
                return result.Where(x => includeInactiveEquipments || x.IsActive); // if required filter out the inactive equipment
            }
            else if (equipEnd == equipStart)
            {
                // With no branch and the start equal to the end, the single item is returned
                // unfiltered, even when inactive.
                return new[] { equipStart };            
            }
            else
            {
                return Enumerable.Empty<NamedItem>();
            }
        }

        /// <summary>
        /// Returns true if junction object has one inEdge and one OutEdge
        /// </summary>
        /// <param name="junction">A junction object</param>
        public bool IsDummyJunction(Junction junction)
        {
            // Self-loops are ignored in both counts, so a junction with one real inflow, one real
            // outflow and a loop on itself still counts as a dummy.
            return Connection.GetConnectionsFrom(junction).Where(x => x.EndEquipment != (Equipment)junction).Count() == 1
                && Connection.GetConnectionsTo(junction).Where(x => x.StartEquipment != (Equipment)junction).Count() == 1;            
        }

        /// <summary>
        /// Deletes an item's override flow correlation and heat transfer options and clears both
        /// references in one transaction; missing overrides are skipped.
        /// </summary>
        public static void DeleteCorrelationsAndHeatTransfer(IHeatTransferAndFlowCorrelations item) 
        {
            using (var transaction = Velroren.Production.Engineering.Model.Infrastructure.Data.NuDataManager.NewTransaction())
            {
                // The item is locked before its references are cleared.
                transaction.Lock(item);                
                // The override object is deleted before the reference is cleared, so no deleted
                // object stays referenced.
                if (item.OverrideCorrelation != (FlowCorrelation)null)
                {
                    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Delete(item.OverrideCorrelation);
                    item.OverrideCorrelation = null;
                }
                
                if (item.OverrideTransferOptions != (HeatTransferOptions)null)
                {
                    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Delete(item.OverrideTransferOptions);
                    item.OverrideTransferOptions = null;
                }
                // The commit runs even when nothing was deleted.
                transaction.Commit();                                
            }
        }

        /// <summary>
        /// Creates inactive override correlation and heat transfer options from the model defaults
        /// </summary>
        /// <param name="item"> property owner item</param>
        public static void CreateCorrelationsAndHeatTransfer(IHeatTransferAndFlowCorrelations item)
        {
            // Without a current workspace or workspace model, this returns silently and creates
            // nothing.
            if (WorkspaceDataRoot.Current == (WorkspaceDataRoot)null || WorkspaceDataRoot.Current.Model == (Model)null )
            {
                return;
            }
            // Defaults come from the current workspace's model, not from any model the item
            // belongs to.
            var model = WorkspaceDataRoot.Current.Model;

            using (var transaction = Velroren.Production.Engineering.Model.Infrastructure.Data.NuDataManager.NewTransaction())
            {
                transaction.Lock(item);
                // An existing override is kept; a new one is created only when the item has none
                // and a default exists.
                if (item.OverrideCorrelation == (FlowCorrelation)null && model.DefaultFlowCorrelation != (FlowCorrelation)null)
                {
                    // The override is a new version of the default under a fresh GUID key, so
                    // editing it leaves the default untouched.
                    item.OverrideCorrelation = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.CreateVersion(model.DefaultFlowCorrelation, Guid.NewGuid().ToString());
                    transaction.Lock(item.OverrideCorrelation);
                    // New overrides start inactive, so the item keeps using the defaults until the
                    // override is switched on.
                    item.OverrideCorrelation.IsActive = false;
                }

                if (item.OverrideTransferOptions == (HeatTransferOptions)null && model.DefaultHeatTransferOptions != (HeatTransferOptions)null)
                {
                    item.OverrideTransferOptions = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.CreateVersion(model.DefaultHeatTransferOptions, Guid.NewGuid().ToString());
                    transaction.Lock(item.OverrideTransferOptions);
                    item.OverrideTransferOptions.IsActive = false;
                }
                transaction.Commit();                                
            }
        }

        /// <summary>
        /// Creates override corrosion models from the model defaults
        /// </summary>
        /// <param name="item"> property owner item</param>
        public static void CreateCorrosionOverride(ICorrosionModel item)
        {
            // Without a current workspace or workspace model, the corrosion overrides are left
            // untouched, and OverrideCorrosion is not changed either.
            if (WorkspaceDataRoot.Current == (WorkspaceDataRoot)null || WorkspaceDataRoot.Current.Model == (Model)null)
            {
                return;
            }
            var model = WorkspaceDataRoot.Current.Model;

            using (var transaction = Velroren.Production.Engineering.Model.Infrastructure.Data.NuDataManager.NewTransaction())
            {
                transaction.Lock(item);

                // Each corrosion model is copied only when the item lacks it and the workspace
                // model has a default.
                if (item.OverrideDeWaardCorrosionModel == (DeWaardCorrosionModel)null && model.DefaultDeWaardCorrosionModel != (DeWaardCorrosionModel)null)
                {
                    item.OverrideDeWaardCorrosionModel = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.CreateVersion(model.DefaultDeWaardCorrosionModel, Guid.NewGuid().ToString());
                    transaction.Lock(item.OverrideDeWaardCorrosionModel);
                }

                if (item.OverrideTpaCorrosionModel == (TpaCorrosionModel)null && model.DefaultTpaCorrosionModel != (TpaCorrosionModel)null)
                {
                    item.OverrideTpaCorrosionModel = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.CreateVersion(model.DefaultTpaCorrosionModel, Guid.NewGuid().ToString());
                    transaction.Lock(item.OverrideDeWaardCorrosionModel);
                }
                // OverrideCorrosion is set to false on every completed call, even when both
                // overrides already existed.
                item.OverrideCorrosion = false;
                transaction.Commit();
            }
        }
        /// <summary>
        /// Removes the links to and destroys the override corrosion models
        /// </summary>
        public static void DeleteCorrosionOverride(ICorrosionModel item)
        {
            // Deletes both corrosion overrides, DeWaard and Tpa, and clears the item's references
            // in one transaction; OverrideCorrosion is left as it was.
            using (var transaction = Velroren.Production.Engineering.Model.Infrastructure.Data.NuDataManager.NewTransaction())
            {
                transaction.Lock(item);
                if (item.OverrideDeWaardCorrosionModel != (DeWaardCorrosionModel)null)
                {
                    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Delete(item.OverrideDeWaardCorrosionModel);
                    item.OverrideDeWaardCorrosionModel = null;
                }

                if (item.OverrideTpaCorrosionModel != (TpaCorrosionModel)null)
                {
                    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Delete(item.OverrideTpaCorrosionModel);
                    item.OverrideTpaCorrosionModel = null;
                }
                transaction.Commit();
            }
        }
        /// <summary>
        /// Collects all branches of the network, starting from its wells, sources and sinks
        /// </summary>                         
        public ICollection<Branch> GetAllBranches()
        {
            // Branches are stored by their three-part key; TryAdd keeps the first branch seen for
            // a key, so parallel workers never create duplicates.
            var branchMap = new global::System.Collections.Concurrent.ConcurrentDictionary<Tuple<int, int, int>, Branch>();
            // Work items pair a piece of equipment with one of its connections, meaning the walk
            // leaves that equipment along that connection.
            var pendingQueue = new System.Collections.Concurrent.ConcurrentQueue<Tuple<Equipment, Connection>>();
            // Records every pair already processed or scheduled; only its keys matter, and the
            // stored value is always null.
            var visitedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<Tuple<Equipment, Connection>, Branch>();

            // Wells whose Model is set, such as templates, are excluded, so only wells belonging
            // to the network are walked.
            var wellQuery = new WellHeadAccessor.QueryCriteria { Network = this, Model = new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<Model>(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL) };
            var sourceQuery = new SourceAccessor.QueryCriteria { Network = this };
            var sinkQuery = new SinkAccessor.QueryCriteria { Network = this };

            // The branching flag is read once before the parallel work starts, so every worker
            // uses the same value; Model must be non-null.
            var singleEquipmentBranching = this.Model.IsSingleEquipmentBranching;
            // Wells, sources and sinks are queried and seeded at the same time; each task adds one
            // work item per connection to the shared concurrent queue.
            var source = global::System.Threading.Tasks.Task.Factory.StartNew(() => GetNextNodeForEquipmentList(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Query<WellHead>(this.DataSource, wellQuery), pendingQueue));
            var intermediateSource = global::System.Threading.Tasks.Task.Factory.StartNew(() => GetNextNodeForEquipmentList(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Query<Source>(this.DataSource, sourceQuery), pendingQueue));
            var sink = global::System.Threading.Tasks.Task.Factory.StartNew(() => GetNextNodeForEquipmentList(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Query<Sink>(this.DataSource, sinkQuery), pendingQueue));

            // All seeding must finish before the loop below, because the loop condition reads the
            // queue count.
            global::System.Threading.Tasks.Task.WaitAll(source, intermediateSource, sink);

            // Each round processes one batch and collects newly found pairs in a fresh queue; the
            // loop ends when a round adds nothing new.
            while (pendingQueue.Count > 0)
            {
                // TryAdd removes pairs already visited and duplicates within this batch; ToList is
                // needed so the filter runs before pendingQueue is replaced on the next line.
                var local = pendingQueue.Where(x => visitedMap.TryAdd(x, null)).ToList();
                // The workers' lambda reads the pendingQueue variable itself, so after this
                // reassignment new items go to the fresh queue and not into the batch being
                // processed.
                pendingQueue = new global::System.Collections.Concurrent.ConcurrentQueue<Tuple<Equipment, Connection>>();
                // Load-balanced partitioning spreads the batch across threads, since walks differ
                // in length; every shared structure here is a concurrent collection.
                System.Threading.Tasks.Parallel.ForEach(System.Collections.Concurrent.Partitioner.Create(local, loadBalance: true), x => ExtractNetworkBranchList(x.Item1, x.Item2, branchMap, pendingQueue, visitedMap, singleEquipmentBranching));
            }


            // The values are returned in the dictionary's own order, not in discovery order.
            return branchMap.Values;
        }

        /// <summary>
        /// Uses the same round-based walk as GetAllBranches, but seeds it only with the given
        /// well's connections, so the result holds branches reachable from that well.
        /// </summary>
        public ICollection<Branch> GetWellBranch(WellHead well)
        {
            var branchMap = new global::System.Collections.Concurrent.ConcurrentDictionary<Tuple<int, int, int>, Branch>();
            var pendingQueue = new System.Collections.Concurrent.ConcurrentQueue<Tuple<Equipment, Connection>>();
            var visitedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<Tuple<Equipment, Connection>, Branch>();

            var wellQuery = new WellHeadAccessor.QueryCriteria { Network = this, Model = new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<Model>(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL) };
            var singleEquipmentBranching = this.Model.IsSingleEquipmentBranching;            
            // Only one seeding task runs, and it is awaited at once below.
            var source = global::System.Threading.Tasks.Task.Factory.StartNew(() => GetNextNodeForEquipmentList(new[] { well }, pendingQueue));
            
            global::System.Threading.Tasks.Task.WaitAll(source);
            // Round by round, as in GetAllBranches, until no new equipment and connection pair
            // appears.
            while (pendingQueue.Count > 0)
            {
                var local = pendingQueue.Where(x => visitedMap.TryAdd(x, null)).ToList();
                pendingQueue = new global::System.Collections.Concurrent.ConcurrentQueue<Tuple<Equipment, Connection>>();
                System.Threading.Tasks.Parallel.ForEach(System.Collections.Concurrent.Partitioner.Create(local, loadBalance: true), x => ExtractNetworkBranchList(x.Item1, x.Item2, branchMap, pendingQueue, visitedMap, singleEquipmentBranching));
            }
            return branchMap.Values;
        }

        /// <summary>
        /// Seeds the queue with every connection of each item in the list.
        /// </summary>
        private void GetNextNodeForEquipmentList(IEnumerable<Equipment> equipments, System.Collections.Concurrent.ConcurrentQueue<Tuple<Equipment, Connection>> pendingQueue)
        {
            foreach (var equipment in equipments)
            {
                GetNextNodeForEquipment(equipment, pendingQueue);
            }
        }

        /// <summary>
        /// Adds one work item per connection of the equipment; the visited filter is applied later
        /// by the caller's round loop.
        /// </summary>
        private void GetNextNodeForEquipment(Equipment equipment, System.Collections.Concurrent.ConcurrentQueue<Tuple<Equipment, Connection>> pendingQueue)
        {

            var equipmentConnections = equipment.GetConnections();
            foreach (var connection in equipmentConnections)
            {
                pendingQueue.Enqueue(new Tuple<Equipment, Connection>(equipment, connection));
            }
        }

        /// <summary>
        /// Processes one work item: it records the branches found from the equipment along the
        /// connection, then schedules the equipment where that walk stopped.
        /// </summary>
        private void ExtractNetworkBranchList(Equipment equipment, Connection connection, System.Collections.Concurrent.ConcurrentDictionary<Tuple<int, int, int>, Branch> branchMap, System.Collections.Concurrent.ConcurrentQueue<Tuple<Equipment, Connection>> pendingQueue, System.Collections.Concurrent.ConcurrentDictionary<Tuple<Equipment, Connection>, Branch> visitedMap, bool singleEquipmentBranching)
        {
            Equipment nextEquipment;
            Connection nextConnection;
            // FindInnerBranches also reports, through its out parameters, where the walk stopped;
            // the false argument and the branching flag are passed through unchanged.
            foreach (var branch in equipment.FindInnerBranches(connection, false, out nextEquipment, out nextConnection, singleEquipmentBranching))
            {
                // A key already present keeps its first branch, so the same branch found from both
                // ends is stored once.
                branchMap.TryAdd(branch.Key, branch);
            }
            Tuple<Equipment, Connection> next;
            // When the walk did not move past the starting equipment, the next step is the other
            // end of the current connection, which keeps the walk advancing.
            if (nextEquipment == equipment)
            {
                next = connection.StartEquipment == equipment
                    ? new Tuple<Equipment, Connection>(connection.EndEquipment, connection)
                    : new Tuple<Equipment, Connection>(connection.StartEquipment, connection);
            }
            else
            {
                next = new Tuple<Equipment, Connection>(nextEquipment, nextConnection);
            }
            // The pair is marked visited before its equipment's connections are added, so the next
            // round's filter skips the connection it arrived on; a null far end, as on an open
            // connection, is marked but not expanded.
            if (visitedMap.TryAdd(next, null) && next.Item1 != (Equipment)null)
            {
                GetNextNodeForEquipment(next.Item1, pendingQueue);
            }
        }

        /// <summary>
        /// Finds all equipments on path from start equipment to end, path must be connected
        /// </summary>
        /// <param name="producer">If null, all outflow for terminator.</param>
        /// <param name="terminator">If null, all inflow for producer.</param>                
        public List<NamedItem> FindActiveBranchEquipments(Equipment producer, Equipment terminator)
        {
            // Starts empty, so a null producer gives an empty list whatever the terminator.
            var result = new List<NamedItem>();

            // Inactive items are always excluded; with a null terminator this returns everything
            // reachable from the producer through FindPathsConnectedWithNode.
            if (!DataHelper.IsNullObject(producer)) { result = FindPathsConnectingNodes(producer, terminator, false).ToList(); }
            // Only Equipment instances are kept, so other named items on a path are dropped.
            return result.Where(x => x is Equipment).ToList();
        }

        /// <summary>
        /// Returns true only when the property is not in the ignored set and the base class returns
        /// false.
        /// </summary>
        protected override bool ShouldValidateProperty(string propertyName)
        {
            return !_IgnoredValidationProperties.Contains(propertyName) 
                && !base.ShouldValidateProperty(propertyName);
        }

        /// <summary>
        /// Builds the facade with a null accessor, for callers that only have the implementation
        /// object.
        /// </summary>
        internal Network(global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl)
            : base((global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.IFacadeAccessor)null, domainObjectImpl)
        {
        }

        /// <summary>
        /// Builds the facade around an implementation object using the given accessor.
        /// </summary>
        internal Network(global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.IFacadeAccessor accessor, global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        /// <summary>
        /// The underlying implementation cast to IImplNetwork; every persisted property in this
        /// class reads or writes through it.
        /// </summary>
        private IImplNetwork mp_c
        {
            get { return (IImplNetwork)Implementation; }
        }

        /// <summary>
        /// The implementation interface type this facade wraps.
        /// </summary>
        public static global::System.Type InterfaceType
        {
            get { return typeof(IImplNetwork); }
        }

        /// <summary>
        /// The owning model, converted between facade and implementation through the host's admin
        /// service on each access.
        /// </summary>
        [global::System.ComponentModel.Description("")]
        public Model Model
        {
            get
            {
                // A null implementation converts to whatever facade ToFacade returns for null;
                // callers compare with the == operator below.
                return base.FacadeAccessor.Host.Admin.ToFacade<Model>((global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl)mp_c.Model);
            }
            set
            {
                // Write access is requested before the implementation changes, so Model is never
                // set on a read-only object.
                global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                mp_c.Model = (IImplModel)base.FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        /// <summary>
        /// Network name stored in the implementation; the setter requests write access first and
        /// does not trim.
        /// </summary>
        [global::System.ComponentModel.Description("Name")]
        public string Name
        {
            get
            {
                return mp_c.Name;
            }
            set
            {
                global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                mp_c.Name = value;
            }
        }

        /// <summary>
        /// Returns the facade produced for a null implementation, which DataHelper.IsNullObject
        /// style checks can recognise.
        /// </summary>
        public virtual Network NullObject
        {
            get
            {
                return base.FacadeAccessor.Host.Admin.ToFacade<Network>((global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl)null);
            }
        }

        /// <summary>
        /// Defined as the negation of ==, so the two always agree.
        /// </summary>
        public static bool operator !=(Network network1, Network network2)
        {
            return !(network1 == network2);
        }

        /// <summary>
        /// Equality is delegated to the shared helper, which also handles null operands.
        /// </summary>
        public static bool operator ==(Network network1, Network network2)
        {
            return global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.OdtDomainObjectBase.OperatorEqualEqualHelper<Network>(network1, network2);
        }

        /// <summary>
        /// Registers name-based getters for persisted attributes and child collections, then lets
        /// the base add its own.
        /// </summary>
        protected override void GetAttributeValue(global::System.Collections.Generic.IDictionary<string, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.OdtDictionaryBase.Getter> dict)
        {
            dict.Add("Name", me => (me as Network).Name);
            dict.Add("Model", me => (me as Network).Model);
            dict.Add("Connections", me => (me as Network).Connections);
            dict.Add("Equipment", me => (me as Network).Equipment);
            dict.Add("FlowCorrelations", me => (me as Network).FlowCorrelations);
            dict.Add("NetworkViews", me => (me as Network).NetworkViews);
            dict.Add("Pipes", me => (me as Network).Pipes);
            dict.Add("Zones", me => (me as Network).Zones);
            // DurableId is added only when missing, so a key placed earlier is not added twice,
            // which would make Add throw.
            if (!dict.ContainsKey("DurableId"))
            {
                dict.Add("DurableId", me => ((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.OdtDomainObjectBase)(me as Network)).DurableId);
            }
            // The base runs last and must not Add a key already registered above, or Add will
            // throw.
            base.GetAttributeValue(dict);
        }

        /// <summary>
        /// On uncache, the six collection fields are set to null after the base runs, so no stale
        /// collection reference is kept.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
            m_Connections = null;
            m_Equipment = null;
            m_FlowCorrelations = null;
            m_NetworkViews = null;
            m_Pipes = null;
            m_Zones = null;
        }

        /// <summary>
        /// Only Name and Model are writable through this map; the indexer overwrites existing
        /// entries, so the base can still replace them.
        /// </summary>
        protected override void SetAttributeValue(global::System.Collections.Generic.IDictionary<string, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.OdtDictionaryBase.Setter> dict)
        {
            dict["Name"] = (me, value) => { (me as Network).Name = (string)value; };
            dict["Model"] = (me, value) => { (me as Network).Model = (Model)value; };
            base.SetAttributeValue(dict);
        }

        /// <summary>
        /// Matches the == operator: a non-null object that is not a Network is never equal, and
        /// null is compared through the operator helper.
        /// </summary>
        public override bool Equals(object o)
        {
            var other = o as Network;
            if (o != null && (object)other == null)
                return false;
            return this == other;
        }

        /// <summary>
        /// The hash comes from DurableId, so objects that the == helper treats as equal should
        /// share a DurableId to keep hashing consistent.
        /// </summary>
        public override int GetHashCode()
        {
            return ((object)((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.OdtDomainObjectBase)this).DurableId).GetHashCode();
        }

        /// <summary>
        /// These six accessors return the implementation's raw collections straight from mp_c, with
        /// no facade conversion.
        /// </summary>
        private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplConnection> Connections_called_by_generated_code() { return mp_c.Connections; }
        private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplEquipment> Equipment_called_by_generated_code() { return mp_c.Equipment; }
        private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplFlowCorrelation> FlowCorrelations_called_by_generated_code() { return mp_c.FlowCorrelations; }
        private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplNetworkView> NetworkViews_called_by_generated_code() { return mp_c.NetworkViews; }
        private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplPipe> Pipes_called_by_generated_code() { return mp_c.Pipes; }
        private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplZone> Zones_called_by_generated_code() { return mp_c.Zones; }
    }
}
