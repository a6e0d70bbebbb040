/*
 * Exposes the persisted properties of a seabed flowline, each read from and written to a named
 * column of the entity's root part. Scalar values go straight through GetDouble/GetInt/GetString
 * and their Put counterparts: booleans are stored as 0/1 integers and the interpolation method as
 * a string. Each reference to another domain object is stored as that object's RID and kept in a
 * per-property cache. A reference setter runs in a fixed order: subscribe to the new object's
 * deletion, drop the cache, write the RID or null, then put the assigned object into the cache.
 * Scalar getters ask for the root part with DoNotCreate, while every setter and every reference
 * getter uses Create, so those calls can bring the root part into existence.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using System;
    
    
    public partial class FlowlineSeabedImpl : Velroren.Production.Engineering.Model.StandardDomain.EquipmentSeabedImpl, Velroren.Production.Engineering.Model.StandardDomain.IImplFlowline, IImplEquipment, IImplNamedItem, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplNamedItem>, IEquatable<IImplEquipment>, IEquatable<IImplFlowline>
    {
        
        /// <summary>
        /// Getter and setter both go through cachedOverrideDeWaardCorrosionModel, so after the
        /// first resolution later reads skip the column lookup until the cache is dropped.
        /// </summary>
        [CachedAttribute()]
        public Velroren.Production.Engineering.Model.StandardDomain.IImplDeWaardCorrosionModel OverrideDeWaardCorrosionModel
        {
            get
            {
                // On a cache miss the delegate resolves the "OverrideDeWaardCorrosionModel" column
                // to an object and casts it to the interface; the result becomes the cached value.
                return this.cachedOverrideDeWaardCorrosionModel.Get(delegate
                        {
                            return ((Velroren.Production.Engineering.Model.StandardDomain.IImplDeWaardCorrosionModel)(this.GetColumnAsObject(this.GetRootPart(EntityCreateOption.Create), "OverrideDeWaardCorrosionModel")));
                        });
            }
            set
            {
                // Null always passes this guard, so assigning null rewrites the column even when
                // it is already empty. A non-null value is compared with != on an interface type,
                // which is reference equality: assigning the same instance again does nothing,
                // while a different instance is stored even if it represents the same record.
                if (((value == null) 
                            || (value != this.OverrideDeWaardCorrosionModel)))
                {
                    // Reading the property here runs before the Uncache below, so it sees the old
                    // cached reference (or loads it) rather than the new value.
                    Velroren.Production.Engineering.Model.StandardDomain.IImplDeWaardCorrosionModel newDeWaardCorrosionModel = this.OverrideDeWaardCorrosionModel;
                    // The handler takes the flowline from args.TargetObject instead of capturing
                    // it, and this flowline is passed in as that target. When the referenced model
                    // is deleted, the handler can drop this flowline's cached reference.
                    this.SubscribeToObjectDeleted(((IDomainObjectImpl)(value)), this, delegate (object sender, ObjectDeletedDispatchedEventArgs args)
                            {
                                ((FlowlineSeabedImpl)(args.TargetObject)).UncacheDeWaardCorrosionModelOnDeleted(args.DeletedObject, null);
                            });
                    // The cache is cleared before the column write so that no earlier value stays
                    // cached while the column changes.
                    this.cachedOverrideDeWaardCorrosionModel.Uncache();
                    // A RID is written only when the value is non-null, reports IsGood, and
                    // already has a root part. DoNotCreate keeps this check from creating a part
                    // on the referenced object. Any other case stores null, so an unbacked or bad
                    // object ends up as no reference in the column. The cast requires the value to
                    // be a DeWaardCorrosionModelSeabedImpl, and any other implementation throws
                    // InvalidCastException.
                    if ((((value != null) 
                                && ((IDomainObjectImpl)(value)).IsGood) 
                                && (((DeWaardCorrosionModelSeabedImpl)(value)).GetRootPart(EntityCreateOption.DoNotCreate) != null)))
                    {
                        // Only the referenced part's integer "RID" is persisted, not the object
                        // itself; the getter turns it back into an object through
                        // GetColumnAsObject.
                        this.PutColumn(this.GetRootPart(EntityCreateOption.Create), "OverrideDeWaardCorrosionModel", ((DeWaardCorrosionModelSeabedImpl)(value)).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("RID"));
                    }
                    else
                    {
                        this.PutColumn(this.GetRootPart(EntityCreateOption.Create), "OverrideDeWaardCorrosionModel", null);
                    }
                    // The cache receives the assigned object directly rather than re-reading the
                    // column, so the next get returns this instance without resolving the stored
                    // RID.
                    this.cachedOverrideDeWaardCorrosionModel.Update(value);
                }
            }
        }
        
        /// <summary>
        /// Stored as an integer column. The getter treats any nonzero value as true, so a stored 2
        /// or -1 reads back as true, and the setter only ever writes 1 or 0.
        /// </summary>
        public bool OverrideMAOP
        {
            get
            {
                int dbOverrideMAOP = this.GetInt(this.GetRootPart(EntityCreateOption.DoNotCreate), "OverrideMAOP");
                bool overrideMAOP = false;
                // Only zero maps to false; every other stored integer maps to true.
                if ((dbOverrideMAOP != 0))
                {
                    overrideMAOP = true;
                }
                return overrideMAOP;
            }
            set
            {
                int overrideMAOP = 0;
                if (((value == true) 
                            || value))
                {
                    overrideMAOP = 1;
                }
                this.PutInt(this.GetRootPart(EntityCreateOption.Create), "OverrideMAOP", overrideMAOP, false);
            }
        }
        
        /// <summary>
        /// Follows the same cached-reference pattern as the corrosion model, storing the RID of a
        /// MAOPModelSeabedImpl in the "OverrideMAOPModel" column.
        /// </summary>
        [CachedAttribute()]
        public Velroren.Production.Engineering.Model.StandardDomain.IImplMAOPModel OverrideMAOPModel
        {
            get
            {
                return this.cachedOverrideMAOPModel.Get(delegate
                        {
                            return ((Velroren.Production.Engineering.Model.StandardDomain.IImplMAOPModel)(this.GetColumnAsObject(this.GetRootPart(EntityCreateOption.Create), "OverrideMAOPModel")));
                        });
            }
            set
            {
                // Null always proceeds and clears the column; the same non-null instance is
                // skipped by reference comparison.
                if (((value == null) 
                            || (value != this.OverrideMAOPModel)))
                {
                    Velroren.Production.Engineering.Model.StandardDomain.IImplMAOPModel newMAOPModel = this.OverrideMAOPModel;
                    // On deletion of the referenced MAOP model, the handler calls
                    // UncacheMAOPModelOnDeleted on the flowline passed as the event target.
                    this.SubscribeToObjectDeleted(((IDomainObjectImpl)(value)), this, delegate (object sender, ObjectDeletedDispatchedEventArgs args)
                            {
                                ((FlowlineSeabedImpl)(args.TargetObject)).UncacheMAOPModelOnDeleted(args.DeletedObject, null);
                            });
                    this.cachedOverrideMAOPModel.Uncache();
                    // A value that is null, not IsGood, or lacks an existing root part is stored
                    // as null. A non-null value must be a MAOPModelSeabedImpl, or the cast throws.
                    if ((((value != null) 
                                && ((IDomainObjectImpl)(value)).IsGood) 
                                && (((MAOPModelSeabedImpl)(value)).GetRootPart(EntityCreateOption.DoNotCreate) != null)))
                    {
                        this.PutColumn(this.GetRootPart(EntityCreateOption.Create), "OverrideMAOPModel", ((MAOPModelSeabedImpl)(value)).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("RID"));
                    }
                    else
                    {
                        this.PutColumn(this.GetRootPart(EntityCreateOption.Create), "OverrideMAOPModel", null);
                    }
                    // The assigned object is cached as given, including in the cases where the
                    // column was written as null.
                    this.cachedOverrideMAOPModel.Update(value);
                }
            }
        }
        
        /// <summary>
        /// Cached reference to a TPA corrosion model, persisted as the RID of a
        /// TpaCorrosionModelSeabedImpl in the "OverrideTpaCorrosionModel" column.
        /// </summary>
        [CachedAttribute()]
        public Velroren.Production.Engineering.Model.StandardDomain.IImplTpaCorrosionModel OverrideTpaCorrosionModel
        {
            get
            {
                return this.cachedOverrideTpaCorrosionModel.Get(delegate
                        {
                            return ((Velroren.Production.Engineering.Model.StandardDomain.IImplTpaCorrosionModel)(this.GetColumnAsObject(this.GetRootPart(EntityCreateOption.Create), "OverrideTpaCorrosionModel")));
                        });
            }
            set
            {
                if (((value == null) 
                            || (value != this.OverrideTpaCorrosionModel)))
                {
                    Velroren.Production.Engineering.Model.StandardDomain.IImplTpaCorrosionModel newTpaCorrosionModel = this.OverrideTpaCorrosionModel;
                    // The deletion subscription for the new value routes to
                    // UncacheTpaCorrosionModelOnDeleted on this flowline.
                    this.SubscribeToObjectDeleted(((IDomainObjectImpl)(value)), this, delegate (object sender, ObjectDeletedDispatchedEventArgs args)
                            {
                                ((FlowlineSeabedImpl)(args.TargetObject)).UncacheTpaCorrosionModelOnDeleted(args.DeletedObject, null);
                            });
                    this.cachedOverrideTpaCorrosionModel.Uncache();
                    // The RID is written only for a good value that is backed by an existing root
                    // part; otherwise the column gets null.
                    if ((((value != null) 
                                && ((IDomainObjectImpl)(value)).IsGood) 
                                && (((TpaCorrosionModelSeabedImpl)(value)).GetRootPart(EntityCreateOption.DoNotCreate) != null)))
                    {
                        this.PutColumn(this.GetRootPart(EntityCreateOption.Create), "OverrideTpaCorrosionModel", ((TpaCorrosionModelSeabedImpl)(value)).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("RID"));
                    }
                    else
                    {
                        this.PutColumn(this.GetRootPart(EntityCreateOption.Create), "OverrideTpaCorrosionModel", null);
                    }
                    this.cachedOverrideTpaCorrosionModel.Update(value);
                }
            }
        }
        
        /// <summary>
        /// The property name, the column name "OverrideTransferOptions" and the cache field
        /// cachedOverrideHeatTransferOptions differ, so all three must be changed together when
        /// renaming.
        /// </summary>
        [CachedAttribute()]
        public Velroren.Production.Engineering.Model.StandardDomain.IImplHeatTransferOptions OverrideTransferOptions
        {
            get
            {
                return this.cachedOverrideHeatTransferOptions.Get(delegate
                        {
                            return ((Velroren.Production.Engineering.Model.StandardDomain.IImplHeatTransferOptions)(this.GetColumnAsObject(this.GetRootPart(EntityCreateOption.Create), "OverrideTransferOptions")));
                        });
            }
            set
            {
                if (((value == null) 
                            || (value != this.OverrideTransferOptions)))
                {
                    Velroren.Production.Engineering.Model.StandardDomain.IImplHeatTransferOptions newTransferOptions = this.OverrideTransferOptions;
                    // Deletion of the referenced heat transfer options triggers
                    // UncacheHeatTransferOptionsOnDeleted on this flowline.
                    this.SubscribeToObjectDeleted(((IDomainObjectImpl)(value)), this, delegate (object sender, ObjectDeletedDispatchedEventArgs args)
                            {
                                ((FlowlineSeabedImpl)(args.TargetObject)).UncacheHeatTransferOptionsOnDeleted(args.DeletedObject, null);
                            });
                    this.cachedOverrideHeatTransferOptions.Uncache();
                    // A non-null value must be a HeatTransferOptionsSeabedImpl with IsGood set and
                    // an existing root part for its RID to be stored.
                    if ((((value != null) 
                                && ((IDomainObjectImpl)(value)).IsGood) 
                                && (((HeatTransferOptionsSeabedImpl)(value)).GetRootPart(EntityCreateOption.DoNotCreate) != null)))
                    {
                        this.PutColumn(this.GetRootPart(EntityCreateOption.Create), "OverrideTransferOptions", ((HeatTransferOptionsSeabedImpl)(value)).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("RID"));
                    }
                    else
                    {
                        this.PutColumn(this.GetRootPart(EntityCreateOption.Create), "OverrideTransferOptions", null);
                    }
                    this.cachedOverrideHeatTransferOptions.Update(value);
                }
            }
        }
        
        /// <summary>
        /// The raw double is passed through unchanged here, and the Elevation unit attribute is the
        /// only unit information attached to it.
        /// </summary>
        [UnitMeasurementAttribute("Elevation")]
        public double PlatformHeight
        {
            get
            {
                return this.GetDouble(this.GetRootPart(EntityCreateOption.DoNotCreate), "PlatformHeight");
            }
            set
            {
                this.PutDouble(this.GetRootPart(EntityCreateOption.Create), "PlatformHeight", value, false);
            }
        }
        
        /// <summary>
        /// Builds a new StringDataModelType on every call, naming "FlowlineSeabed" as the root
        /// model type for this entity.
        /// </summary>
        public override IDataModelType RootModelType
        {
            get
            {
                return new StringDataModelType("FlowlineSeabed");
            }
        }
        
        /// <summary>
        /// Stored and read as a plain double column, tagged with the same Elevation unit as
        /// PlatformHeight.
        /// </summary>
        [UnitMeasurementAttribute("Elevation")]
        public double SeabedDepth
        {
            get
            {
                return this.GetDouble(this.GetRootPart(EntityCreateOption.DoNotCreate), "SeabedDepth");
            }
            set
            {
                this.PutDouble(this.GetRootPart(EntityCreateOption.Create), "SeabedDepth", value, false);
            }
        }
        
        /// <summary>
        /// The column is named "Section" and the cache field is cachedOverridePipe. It stores the
        /// RID of a PipeSeabedImpl through the same subscribe, uncache, write and update sequence
        /// as the other references.
        /// </summary>
        [CachedAttribute()]
        public Velroren.Production.Engineering.Model.StandardDomain.IImplPipe Section
        {
            get
            {
                return this.cachedOverridePipe.Get(delegate
                        {
                            return ((Velroren.Production.Engineering.Model.StandardDomain.IImplPipe)(this.GetColumnAsObject(this.GetRootPart(EntityCreateOption.Create), "Section")));
                        });
            }
            set
            {
                if (((value == null) 
                            || (value != this.Section)))
                {
                    Velroren.Production.Engineering.Model.StandardDomain.IImplPipe newSection = this.Section;
                    // When the referenced pipe is deleted, the handler calls UncachePipeOnDeleted
                    // on the flowline passed as the event target.
                    this.SubscribeToObjectDeleted(((IDomainObjectImpl)(value)), this, delegate (object sender, ObjectDeletedDispatchedEventArgs args)
                            {
                                ((FlowlineSeabedImpl)(args.TargetObject)).UncachePipeOnDeleted(args.DeletedObject, null);
                            });
                    this.cachedOverridePipe.Uncache();
                    // A pipe without an existing root part, or one that is not IsGood, is saved as
                    // a null Section.
                    if ((((value != null) 
                                && ((IDomainObjectImpl)(value)).IsGood) 
                                && (((PipeSeabedImpl)(value)).GetRootPart(EntityCreateOption.DoNotCreate) != null)))
                    {
                        this.PutColumn(this.GetRootPart(EntityCreateOption.Create), "Section", ((PipeSeabedImpl)(value)).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("RID"));
                    }
                    else
                    {
                        this.PutColumn(this.GetRootPart(EntityCreateOption.Create), "Section", null);
                    }
                    this.cachedOverridePipe.Update(value);
                }
            }
        }
        
        /// <summary>
        /// Boolean kept as an integer column, where any nonzero stored value reads true and writes
        /// are 1 or 0.
        /// </summary>
        public bool ShowAsRiser
        {
            get
            {
                int dbShowAsRiser = this.GetInt(this.GetRootPart(EntityCreateOption.DoNotCreate), "ShowAsRiser");
                bool showAsRiser = false;
                if ((dbShowAsRiser != 0))
                {
                    showAsRiser = true;
                }
                return showAsRiser;
            }
            set
            {
                int showAsRiser = 0;
                if (((value == true) 
                            || value))
                {
                    showAsRiser = 1;
                }
                this.PutInt(this.GetRootPart(EntityCreateOption.Create), "ShowAsRiser", showAsRiser, false);
            }
        }
        
        /// <summary>
        /// Read-only. On first access LoadTopologyPoints builds the collection, and
        /// cachedSurveyPoints then returns the cached collection instead of reloading it on later
        /// reads.
        /// </summary>
        [CachedAttribute()]
        public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<Velroren.Production.Engineering.Model.StandardDomain.IImplSimpleGeographicSurvey> SimpleGeographicSurveys
        {
            get
            {
                return this.cachedSurveyPoints.Get(delegate
                        {
                            return this.LoadTopologyPoints();
                        });
            }
        }
        
        /// <summary>
        /// Boolean flag persisted as an integer; reads map nonzero to true and writes store 1 or 0.
        /// </summary>
        public bool SurfaceTemperature
        {
            get
            {
                int dbSurfaceTemperature = this.GetInt(this.GetRootPart(EntityCreateOption.DoNotCreate), "SurfaceTemperature");
                bool surfaceTemperature = false;
                if ((dbSurfaceTemperature != 0))
                {
                    surfaceTemperature = true;
                }
                return surfaceTemperature;
            }
            set
            {
                int surfaceTemperature = 0;
                if (((value == true) 
                            || value))
                {
                    surfaceTemperature = 1;
                }
                this.PutInt(this.GetRootPart(EntityCreateOption.Create), "SurfaceTemperature", surfaceTemperature, false);
            }
        }
        
        /// <summary>
        /// Plain double column without a unit attribute, unlike the two elevation properties.
        /// </summary>
        public double UndulationRate
        {
            get
            {
                return this.GetDouble(this.GetRootPart(EntityCreateOption.DoNotCreate), "UndulationRate");
            }
            set
            {
                this.PutDouble(this.GetRootPart(EntityCreateOption.Create), "UndulationRate", value, false);
            }
        }
        
        /// <summary>
        /// Integer-backed flag: true is written as 1 and false as 0, and any nonzero stored value
        /// reads back as true.
        /// </summary>
        public bool UseDepth
        {
            get
            {
                int dbUseDepth = this.GetInt(this.GetRootPart(EntityCreateOption.DoNotCreate), "UseDepth");
                bool useDepth = false;
                if ((dbUseDepth != 0))
                {
                    useDepth = true;
                }
                return useDepth;
            }
            set
            {
                int useDepth = 0;
                if (((value == true) 
                            || value))
                {
                    useDepth = 1;
                }
                this.PutInt(this.GetRootPart(EntityCreateOption.Create), "UseDepth", useDepth, false);
            }
        }
        
        /// <summary>
        /// Integer-backed flag with the same 0/1 write and nonzero-is-true read mapping as the
        /// other boolean properties.
        /// </summary>
        public bool UseEnvironmentalData
        {
            get
            {
                int dbUseEnvironmentalData = this.GetInt(this.GetRootPart(EntityCreateOption.DoNotCreate), "UseEnvironmentalData");
                bool useEnvironmentalData = false;
                if ((dbUseEnvironmentalData != 0))
                {
                    useEnvironmentalData = true;
                }
                return useEnvironmentalData;
            }
            set
            {
                int useEnvironmentalData = 0;
                if (((value == true) 
                            || value))
                {
                    useEnvironmentalData = 1;
                }
                this.PutInt(this.GetRootPart(EntityCreateOption.Create), "UseEnvironmentalData", useEnvironmentalData, false);
            }
        }
        
        /// <summary>
        /// Persists as 1 or 0 in "UseGISData", and any nonzero value in that column reads as true.
        /// </summary>
        public bool UseGISData
        {
            get
            {
                int dbUseGISData = this.GetInt(this.GetRootPart(EntityCreateOption.DoNotCreate), "UseGISData");
                bool useGISData = false;
                if ((dbUseGISData != 0))
                {
                    useGISData = true;
                }
                return useGISData;
            }
            set
            {
                int useGISData = 0;
                if (((value == true) 
                            || value))
                {
                    useGISData = 1;
                }
                this.PutInt(this.GetRootPart(EntityCreateOption.Create), "UseGISData", useGISData, false);
            }
        }
        
        /// <summary>
        /// Integer-backed flag; a missing or zero value reads false only if GetInt yields 0 for it.
        /// </summary>
        public bool UseGlobalSettings
        {
            get
            {
                int dbUseGlobalSettings = this.GetInt(this.GetRootPart(EntityCreateOption.DoNotCreate), "UseGlobalSettings");
                bool useGlobalSettings = false;
                if ((dbUseGlobalSettings != 0))
                {
                    useGlobalSettings = true;
                }
                return useGlobalSettings;
            }
            set
            {
                int useGlobalSettings = 0;
                if (((value == true) 
                            || value))
                {
                    useGlobalSettings = 1;
                }
                this.PutInt(this.GetRootPart(EntityCreateOption.Create), "UseGlobalSettings", useGlobalSettings, false);
            }
        }
        
        /// <summary>
        /// The enum is persisted as text. ConvertToString produces the stored string and
        /// ConvertToWaterInterpolationMethod maps the stored string back, so both conversions must
        /// agree on the same spelling for each member.
        /// </summary>
        public Velroren.Production.Engineering.Model.StandardDomain.WaterInterpolationMethod WaterInterpolationMethod
        {
            get
            {
                // The getter reads the string column with DoNotCreate and converts it to the enum,
                // so it does not add a root part itself.
                return ConvertToWaterInterpolationMethod(this.GetString(this.GetRootPart(EntityCreateOption.DoNotCreate), "WaterInterpolationMethod"));
            }
            set
            {
                // The setter converts the enum to a string before storing it, and uses Create so
                // the write can add a root part.
                this.PutString(this.GetRootPart(EntityCreateOption.Create), "WaterInterpolationMethod", ConvertToString(value), false, 64);
            }
        }
    }
}
