/*
 * Routes property reads and writes on IOdtDictionary domain objects through per-type hooks, and
 * falls back to plain dictionary indexing when no hook is registered for the object's exact
 * runtime type. GetValue and SetValue look up the getter or setter map by GetType() and pass the
 * object, key and value to the hook. Hooks for coordinate-bearing types convert between
 * latitude/longitude in radians and projected Y/X, using one coordinate service that all instances
 * share. Other hooks map surface properties such as IsInjection or UseOilFluid onto enum fields,
 * check input, or load files and pump data. A deprecated-property table lets names that are not
 * dictionary keys, such as IsInjection on WellHead, still be read, listed and validated.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers;
using Velroren.Production.Engineering.WebApi.Controllers.Helpers;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;
using Velroren.Production.Common.Radix;
using StingrayLinq = Velroren.Production.Engineering.Model.Infrastructure.Expressions;
using System.Net;
using Velroren.Production.Common.Diagnostics;
using static Velroren.Production.Common.Diagnostics.Status;

namespace Velroren.Production.Engineering.WebApi.Stingray
{
    public class WebApiValueAccessService : IWebApiValueAccessService
    {
        /// <summary>
        /// Names of properties whose stored value is a projected Y coordinate but which are exposed
        /// as latitude. TypeGetter and TypeSetter match on the bare name, so any object routed to
        /// them converts a key with one of these names.
        /// </summary>
        private static readonly string[] LatitudeProperties = new string[]
            {
                StingrayLinq.GetPropertyName<SurfaceLocation, double>(m => m.PhysicalLatitude),
                StingrayLinq.GetPropertyName<SurfaceLocation, double>(m => m.SchematicLatitude),
                StingrayLinq.GetPropertyName<SimpleGeographicSurvey, double>(m => m.Latitude),
                StingrayLinq.GetPropertyName<DetailedGeographicSurvey, double>(m => m.Latitude)
            };

        /// <summary>
        /// Longitude counterparts of LatitudeProperties, whose stored value is a projected X
        /// coordinate.
        /// </summary>
        private static readonly string[] LongitudeProperties = new string[]
            {
                StingrayLinq.GetPropertyName<SurfaceLocation, double>(m => m.PhysicalLongitude),
                StingrayLinq.GetPropertyName<SurfaceLocation, double>(m => m.SchematicLongitude),
                StingrayLinq.GetPropertyName<SimpleGeographicSurvey, double>(m => m.Longitude),
                StingrayLinq.GetPropertyName<DetailedGeographicSurvey, double>(m => m.Longitude)
            };
        
        /// <summary>
        /// Names keyed by exact runtime type that are not dictionary keys but are still reported by
        /// GetPropertyNames, IsPropertyValid and IsPropertyDeprecated. The WellHead hooks derive
        /// IsInjection from WellType.
        /// </summary>
        private static Dictionary<Type, IEnumerable<string>> _deprecatedProperties =new Dictionary<Type, IEnumerable<string>>() {
                {typeof(WellHead), new string[]{"IsInjection"}},
        };


        private static readonly ICoordinateConversionService _CoordinateConversionService;
        /// <summary>
        /// Runs once, before the class is first used. It registers a new
        /// CoordinateConversionService in ServiceDirectory, then stores whatever the directory
        /// returns for that interface in the shared field.
        /// </summary>
        static WebApiValueAccessService()
        {
            ServiceDirectory.AddService(typeof(ICoordinateConversionService), new CoordinateConversionService());
            _CoordinateConversionService = ServiceDirectory.GetService<ICoordinateConversionService>();
        }

        /// <summary>
        /// Getter hooks keyed by exact runtime type. A subclass of a listed type does not match and
        /// is read through the indexer unless AddGetFunc registers it. This is an instance field,
        /// so additions affect only this service instance.
        /// </summary>
        private readonly Dictionary<Type, Func<IOdtDictionary, string, object>> _getterFuncMap = new Dictionary<Type, Func<IOdtDictionary, string, object>>
        {
            { typeof(SurfaceLocation), TypeGetter },
            { typeof(SimpleGeographicSurvey), TypeGetter },
            { typeof(DetailedGeographicSurvey), TypeGetter },
            { typeof(WellHead), GetWellHeadPropertyValue },
            { typeof(WellString), GetWellStringPropertyValue },
            { typeof(DistributedCompletionModel), GetDistributedCompletionModelPropertyValue },
            { typeof(WellCalibrationOperation), GetWellCalibrationOperationPropertyValue },
        };

        /// <summary>
        /// Setter hooks, matched the same exact-type way. One hook can serve several types; for
        /// example, Source, Injector and Perforation all use FluidRatioSetter.
        /// </summary>
        private readonly Dictionary<Type, Action<IOdtDictionary, string, object>> _setterFuncMap = new Dictionary<Type, Action<IOdtDictionary, string, object>>
        {
            { typeof(SurfaceLocation), TypeSetter },
            { typeof(SimpleGeographicSurvey), TypeSetter },
            { typeof(DetailedGeographicSurvey), TypeSetter },
            { typeof(Borehole), BoreholeSetter},
            { typeof(MFLFluid), FileBasedFluidSetter },
            { typeof(PVTFluid), FileBasedFluidSetter },
            { typeof(VFPTablesOperation), VfpTablesOperationSetter },
            { typeof(Source), FluidRatioSetter },
            { typeof(Injector), FluidRatioSetter },
            { typeof(Perforation), FluidRatioSetter },
            { typeof(WellHead), WellHeadSetter },
            { typeof(WellString), WellStringSetter },
            { typeof(MelteToBoosterParameterBag), MelteToBoosterParameterBagSetter },
            { typeof(TubingSection), TubingSectionSetter },
            { typeof(WellCalibrationOperation), WellCalibrationOperationSetter },
        };

        #region implementing getters / setters
        /// <summary>
        /// For a WellHead, IsInjection is never read from storage: it is true exactly when WellType
        /// is Injection. Every other key, and any object that is not a WellHead, is read through
        /// the indexer.
        /// </summary>
        private static object GetWellHeadPropertyValue(IOdtDictionary odtDictionary, string propName)
        {
            var wellHead = odtDictionary as WellHead;
            if (wellHead != null && IsPropertyDeprecatedInternal(odtDictionary, propName))
            {
                if (propName == "IsInjection")
                {
                return (wellHead.WellType == WellType.Injection);
            }
            }
            return odtDictionary[propName];
        }

        /// <summary>
        /// HorizontalWellLength is answered by GetEffectiveHorizontalWellLength instead of the
        /// stored value; all other keys are read through the indexer.
        /// </summary>
        private static object GetDistributedCompletionModelPropertyValue(IOdtDictionary odtDictionary, string propName)
        {
            var distributedCompletionModel = odtDictionary as DistributedCompletionModel;
            if (distributedCompletionModel != null && propName == "HorizontalWellLength")
            {
                return distributedCompletionModel.GetEffectiveHorizontalWellLength();
            }

            return odtDictionary[propName];
        }

        /// <summary>
        /// When the string's borehole well head is of advanced type, OutletEquipmentId returns a
        /// label rather than a stored id. It gives an empty string when there is no outlet, the
        /// well string's own DisplayName when the outlet is a WellHead, and the outlet's Name
        /// otherwise. WellStringSetter accepts the DisplayName form back as meaning the well head.
        /// </summary>
        private static object GetWellStringPropertyValue(IOdtDictionary odtDictionary, string propName)
        {
            WellString wellstring = odtDictionary as WellString;
            if (wellstring != null && "OutletEquipmentId" == propName && wellstring.Borehole.WellHead.IsAdvancedType())
            {
                var outletEquipment = wellstring.OutletEquipment;
                if (outletEquipment == null)
                {
                    return string.Empty;
                }

                return outletEquipment is WellHead ? wellstring.DisplayName : outletEquipment.Name;
            }

            return odtDictionary[propName];
        }

        /// <summary>
        /// Reads the stored value first. Latitude and longitude keys must hold a boxed double
        /// because of the casts. A NaN value is returned unchanged, so an unset coordinate stays
        /// NaN instead of being converted.
        /// </summary>
        private static object TypeGetter(IOdtDictionary odtDictionary, string propName)
        {
            var value = odtDictionary[propName];

            if (LatitudeProperties.Contains(propName))
            {
                var doubleValue = (double)value;
                if (DataHelper.IsNaN((double)doubleValue)) return value;
                return _CoordinateConversionService.ConvertProjectedYToLatitudeSIUnit((double)value);
            }
            else if (LongitudeProperties.Contains(propName))
            {
                var doubleValue = (double)value;
                if (DataHelper.IsNaN((double)doubleValue)) return value;
                var longitudeValue = _CoordinateConversionService.ConvertProjectedXToLongitudeSIUnit((double)value);
                return longitudeValue;
            }

            return value;
        }

        /// <summary>
        /// Any write to IsSimple stores false, whatever value is given; for example, setting
        /// IsSimple to true still stores false. Other keys are stored as given.
        /// </summary>
        private static void BoreholeSetter(IOdtDictionary odtDictionary, string propName, object value)
        {
            if (propName == "IsSimple")
            {
                odtDictionary[propName] = false;
            }
            else
            {
                odtDictionary[propName] = value;
            }
        }

        /// <summary>
        /// Only a bool IsInjection on a WellHead is mapped, to WellType Injection or Production,
        /// and returns without writing the key. A non-bool value, or a non-WellHead object, falls
        /// through and stores IsInjection through the indexer.
        /// </summary>
        private static void WellHeadSetter(IOdtDictionary odtDictionary, string propName, object value)
        {
            if (propName == "IsInjection")
            {
                var wellHead = odtDictionary as WellHead;
                if (wellHead != null && value is bool)
                {
                    var isInjection = (bool)value;
                    if (wellHead.IsAdvancedType())
                    {
                        // This check comes before WellType is assigned, so an advanced well head
                        // is left unchanged when the HTTP 500 exception is thrown.
                        throw new HttpException((int)HttpStatusCode.InternalServerError, "Changing IsInjection for an advanced well is not supported.");
                    }

                    wellHead.WellType = isInjection ? WellType.Injection : WellType.Production;

                    return;
                }
            }

            odtDictionary[propName] = value;
        }

        /// <summary>
        /// UseOilFluid is derived from FluidTypeIsOil rather than read from storage.
        /// </summary>
        private static object GetWellCalibrationOperationPropertyValue(IOdtDictionary odtDictionary, string propName)
        {
            WellCalibrationOperation wellCalibrationOperation = odtDictionary as WellCalibrationOperation;
            if (wellCalibrationOperation != null && propName == "UseOilFluid")
            {
                return wellCalibrationOperation.FluidTypeIsOil;
            }

            return odtDictionary[propName];
        }

        /// <summary>
        /// A bool UseOilFluid selects CalibrationFluidType.Oil when true and Gas when false, so
        /// reading it back through the getter reflects FluidTypeIsOil. A non-bool value is stored
        /// through the indexer.
        /// </summary>
        private static void WellCalibrationOperationSetter(IOdtDictionary odtDictionary, string propName, object value)
        {
            if (propName == "UseOilFluid")
            {
                WellCalibrationOperation wellCalibrationOperation = odtDictionary as WellCalibrationOperation;
                if (wellCalibrationOperation != null && value is bool)
                {
                    var useOilFluidValue = (bool)value;
                    wellCalibrationOperation.FluidType = useOilFluidValue ? CalibrationFluidType.Oil : CalibrationFluidType.Gas;
                    return;
                }
            }

            odtDictionary[propName] = value;
        }

        /// <summary>
        /// For an advanced-well-head string, the OutletEquipmentId value is either the string's
        /// DisplayName, meaning its own well head, or a node reference that is resolved to an
        /// Equipment by id and type. A reference that cannot be resolved returns without changing
        /// anything.
        /// </summary>
        private static void WellStringSetter(IOdtDictionary odtDictionary, string propName, object value)
        {
            if (propName == "OutletEquipmentId")
            {
                var wellstring = odtDictionary as WellString;
                if (wellstring != null && wellstring.Borehole.WellHead.IsAdvancedType())
                {
                    // The status object is passed to SetEquipmentAsWellStreamOutlet and is
                    // disposed when the block exits, including on the throw paths.
                    using (var status = new TestingImplementation())
                    {
                        Equipment outletEquipment = null;
                        if (wellstring.DisplayName.Equals(value))
                        {
                            outletEquipment = wellstring.Borehole.WellHead;
                        }
                        else
                        {
                            // Drops as many leading characters as "Node?id=" has, then parses the
                            // rest for id and type. A failed parse (IsNone) returns with no
                            // change.
                            var nodeQuerystring = value.ToString().Substring("Node?id=".Length);
                            var fallibleIdAndTypePair = Utility.GetIdAndTypeFromQueryString(nodeQuerystring, new DoNothingImplementation(), HttpStatusCode.BadRequest);
                            if (fallibleIdAndTypePair.IsNone)
                            {
                                return;
                            }
                            var odtId = fallibleIdAndTypePair.Value.Id;
                            string odtType = fallibleIdAndTypePair.Value.Type;
                            // The type part is URL-decoded before the metadata provider resolves
                            // the object by type and id.
                            odtType = HttpUtility.UrlDecode(odtType);
                            var metadataProvider = ServiceDirectory.GetService<IDomainObjectMetadataProvider>();
                            var domainObject = metadataProvider.GetModelDomainObject(odtType, odtId);
                            if (domainObject.IsNone)
                            {
                                return;
                            }

                            // A found object that is not Equipment becomes null, and the check
                            // below then returns silently.
                            outletEquipment = domainObject.Value as Equipment;
                        }

                        if (outletEquipment == null)
                        {
                            return;
                        }

                        // The helper returns the well string that the equipment became the outlet
                        // of, or none.
                        var wellString = WellStreamHelper.SetEquipmentAsWellStreamOutlet(outletEquipment, status);
                        
                        // When the helper gives no well string, only the string's own well head is
                        // handled. In one transaction, every well string of the borehole is locked
                        // and gets the well head as outlet, then the transaction commits. Any
                        // other equipment leads to an HTTP 500 error.
                        if (wellString.IsNone || wellString.Value == null)
                        {
                            if (outletEquipment is WellHead && outletEquipment == wellstring.Borehole.WellHead)
                            {
                                using (var transaction = NuDataManager.NewTransaction())
                                {
                                    foreach (var ws in wellstring.Borehole.WellStrings)
                                    {
                                        transaction.Lock(ws);
                                        ws.OutletEquipment = outletEquipment;
                                    }

                                    transaction.Commit();
                                    return;
                                }
                            }

                            throw new HttpException((int)HttpStatusCode.InternalServerError, "Error setting wellstream.");
                        }

                        // Success means the outlet is a WellHead or the helper returned this same
                        // well string (equal Id). If a different well string's Id comes back, the
                        // error names the equipment by its Name.
                        if (outletEquipment is WellHead || wellString.Value.Id == wellstring.Id)
                        {
                            return;
                        }

                        var equipmentName = ((Equipment)outletEquipment)["Name"];
                        throw new HttpException((int)HttpStatusCode.InternalServerError, string.Format("{0} cannot be set as wellstream.", equipmentName));
                    }
                }
            }

            // Reached for other keys, for strings whose well head is not advanced type, and for
            // objects that are not a WellString.
            odtDictionary[propName] = value;
        }

        /// <summary>
        /// A double TopMeasuredDepth goes through UpdateTopMD. A value of any other boxed type,
        /// such as an int, is not double and is stored directly through the indexer.
        /// </summary>
        private static void TubingSectionSetter(IOdtDictionary odtDictionary, string propName, object value)
        {
            if (propName == "TopMeasuredDepth")
            {
                var tubingSection = odtDictionary as TubingSection;
                if (tubingSection != null && value is double)
                {
                    var newValue = (double)value;
                    tubingSection.UpdateTopMD(newValue);
                    return;
                }
            }

            odtDictionary[propName] = value;
        }

        /// <summary>
        /// The value is stored first for every key. For PumpModel on a MelteToBoosterParameterBag
        /// with a non-empty string, the matching pump's DataFile is also copied into PumpDataFile.
        /// If no provider is registered, only the stored value changes.
        /// </summary>
        private static void MelteToBoosterParameterBagSetter(IOdtDictionary odtDictionary, string propName, object value)
        {
            odtDictionary[propName] = value;

            if (propName != "PumpModel") return;

            var bag = odtDictionary as MelteToBoosterParameterBag;
            if (bag == null) return;

            string pumpModel = value as string;
            if (string.IsNullOrEmpty(pumpModel)) return;

            // Look up the pump model...
            IMultiphaseBoosterPumpDataProvider provider = ServiceDirectory.GetService<IMultiphaseBoosterPumpDataProvider>();
            if (provider == null) return;

            // The "No such a pump" exception thrown here is caught by the handler below and
            // rewrapped as "Error setting PumpModel." plus the inner message. Because PumpModel
            // was already stored, an unknown model leaves the new name alongside the previous
            // PumpDataFile.
            try
            {
                IEnumerable<MultiphaseBoosterPumpData> pumps = provider.GetPumpData();
                MultiphaseBoosterPumpData pump = pumps.FirstOrDefault(p => p.PumpModel == pumpModel);
                if (pump == null)
                {
                    throw new HttpException((int)HttpStatusCode.InternalServerError, "No such a pump:. " + pumpModel);
                }

                bag.PumpDataFile = pump.DataFile;
            }
            catch (Exception ex)
            {
                throw new HttpException((int)HttpStatusCode.InternalServerError, "Error setting PumpModel. " + ex.Message);
            }
        }

        /// <summary>
        /// UseFluidOverrides on any IOverrideFluidSource calls TrySetOverridePhaseRatios with the
        /// bool. The effective ratios against the current model are passed as a delegate, so they
        /// are computed only if that call invokes it. The (bool) cast throws for a non-bool value.
        /// </summary>
        private static void FluidRatioSetter(IOdtDictionary odtDictionary, string propName, object value)
        {
            if (propName == "UseFluidOverrides")
            {
                var odtSource = odtDictionary as IOverrideFluidSource;
                if (odtSource != null)
                {
                    odtSource.TrySetOverridePhaseRatios((bool)value, () => odtSource.GetEffectivePhaseRatios(Velroren.Production.Engineering.Model.StandardDomain.Model.GetCurrentModel()));
                    return;
                }
            }

            odtDictionary[propName] = value;
        }

        /// <summary>
        /// A FluidFileName is turned into an absolute local path, fills Name from the file name
        /// when Name is empty, and then copies the file's bytes into FluidData. Other keys are
        /// stored as given.
        /// </summary>
        private static void FileBasedFluidSetter(IOdtDictionary odtDictionary, string propName, object value)
        {
            if (propName == "FluidFileName")
            {
                var fileBasedFluid = odtDictionary as FileBasedFluid;
                string filename = value != null ? value.ToString() : null;

                if (fileBasedFluid == null)
                {
                    throw new HttpException((int)HttpStatusCode.InternalServerError, "Fluid is null");
                }

                if (string.IsNullOrEmpty(filename))
                {
                    throw new HttpException((int)HttpStatusCode.InternalServerError, "Error parsing an empty filename");
                }

                try
                {
                    // An absolute URI is reduced to its LocalPath. A relative name is joined to
                    // the process's current directory first; for example, "oil.pvt" with current
                    // directory D becomes the local path D plus separator plus oil.pvt.
                    var uri = new Uri(filename, UriKind.RelativeOrAbsolute);
                    if (uri.IsAbsoluteUri)
                    {
                        filename = uri.LocalPath;
                    }
                    else
                    {
                        var currentPath = Environment.CurrentDirectory;
                        var fullPath = Path.Combine(currentPath, filename);
                        uri = new Uri(fullPath);
                        filename = uri.LocalPath;
                    }
                }
                catch (Exception e)
                {
                    throw new HttpException((int)HttpStatusCode.InternalServerError, "Error parsing the filename: " + filename + "  " + e.Message);
                }

                // FluidFileName and Name are assigned before the existence check, so a missing
                // file throws after both have already changed.
                fileBasedFluid.FluidFileName = filename;

                if (string.IsNullOrEmpty(fileBasedFluid.Name))
                {
                    fileBasedFluid.Name = Path.GetFileNameWithoutExtension(filename);
                }

                var fileList = File.Exists(filename) ? filename : null;
                if (string.IsNullOrEmpty(fileList))
                {
                    throw new HttpException((int)HttpStatusCode.InternalServerError, "Fluid file does not exist: " + filename);
                }

                // Writes FluidData from position 0, copies the file in, and then truncates the
                // stream at the last written position. For example, an old 1000-byte content
                // replaced by a 600-byte file leaves a length of 600. The stream obtained from
                // FluidData is disposed here.
                using (var sourceStream = new FileStream(fileList, FileMode.Open, FileAccess.Read))
                using (var targetStream = fileBasedFluid.FluidData)
                {
                    targetStream.Seek(0, SeekOrigin.Begin);
                    sourceStream.CopyTo(targetStream);
                    targetStream.SetLength(targetStream.Position);
                }
            }
            else
            {
                odtDictionary[propName] = value;
            }
        }

        /// <summary>
        /// GenerateInjectionTable also sets IsUserAskingForInjectionWell through a (bool) cast.
        /// Unlike most hooks here, it still stores the value through the indexer afterwards.
        /// </summary>
        private static void VfpTablesOperationSetter(IOdtDictionary odtDictionary, string propName, object value)
        {
            if (propName == "GenerateInjectionTable")
            {
                var vfpTablesOperation = odtDictionary as VFPTablesOperation;
                if (vfpTablesOperation != null)
                {
                    vfpTablesOperation.IsUserAskingForInjectionWell = (bool)value;
                }
            }

            odtDictionary[propName] = value;
        }

        /// <summary>
        /// Takes latitude/longitude in radians and stores projected Y/X, while NaN is stored as
        /// given. The bounds are inclusive: latitude must be within ±π/2 (about ±1.5708) and
        /// longitude within ±π. For example, latitude 0.5 is converted and stored, while 2.0 throws
        /// with BadRequest.
        /// </summary>
        private static void TypeSetter(IOdtDictionary odtDictionary, string propName, object value)
        {
            var newValue = value;

            if (LatitudeProperties.Contains(propName))
            {
                var doubleValue = (double)newValue;
                if (DataHelper.IsNaN((double)doubleValue))
                {
                    odtDictionary[propName] = newValue;
                    return;
                }

                if (((double)value < -Math.PI / 2) || ((double)value > Math.PI / 2))
                {
                    var errMessage = string.Format("Latitute values must be between {0} and {1} radians", -Math.PI / 2, Math.PI / 2);
                    throw new HttpResponseExceptionWithMessage(errMessage, System.Net.HttpStatusCode.BadRequest);
                }

                newValue = _CoordinateConversionService.ConvertLatitudeSIUnitToProjectedY((double)value);
            }

            // This is a separate if rather than an else, but no name appears in both lists, so at
            // most one conversion applies.
            if (LongitudeProperties.Contains(propName))
            {
                var doubleValue = (double)newValue;
                if (DataHelper.IsNaN((double)doubleValue))
                {
                    odtDictionary[propName] = newValue;
                    return;
                }

                if (((double)value < -Math.PI) || ((double)value > Math.PI))
                {
                    var errMessage = string.Format("Longitute values must be between {0} and {1} radians", -Math.PI, Math.PI);
                    throw new HttpResponseExceptionWithMessage(errMessage, System.Net.HttpStatusCode.BadRequest);
                }

                newValue = _CoordinateConversionService.ConvertLongitudeSIUnitToProjectedX((double)value);
            }

            odtDictionary[propName] = newValue;
        }

        #endregion

        /// <summary>
        /// Dispatches on the exact runtime type. Types with no getter hook are read straight
        /// through the indexer.
        /// </summary>
        public object GetValue(IOdtDictionary domainObject, string key)
        {
            if (_getterFuncMap.ContainsKey(domainObject.GetType()))
            {
                return _getterFuncMap[domainObject.GetType()](domainObject, key);
            }

            return domainObject[key];
        }

        /// <summary>
        /// Dispatches on the exact runtime type. Types with no setter hook are assigned straight
        /// through the indexer.
        /// </summary>
        public void SetValue(IOdtDictionary domainObject, string key, object value)
        {
            if (_setterFuncMap.ContainsKey(domainObject.GetType()))
            {
                _setterFuncMap[domainObject.GetType()](domainObject, key, value);
                return;
            }

            domainObject[key] = value;
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException when the type already has a hook, built-in ones
        /// included, so this cannot replace an existing setter; AddGetFunc below behaves the same
        /// way.
        /// </summary>
        public void AddSetFunc(Type type, Action<IOdtDictionary, string, object> setterFunc)
        {
            _setterFuncMap.Add(type, setterFunc);
        }

        public void AddGetFunc(Type type, Func<IOdtDictionary, string, object> getterFunc)
        {
            _getterFuncMap.Add(type, getterFunc);
        }

        /// <summary>
        /// Exposes the statically shared service that TypeGetter and TypeSetter use.
        /// </summary>
        public ICoordinateConversionService CoordinateConversionService
        {
            get { return _CoordinateConversionService; }
        }
        
        /// <summary>
        /// True for a deprecated name or an existing key; for example, IsInjection on a WellHead is
        /// valid even though it is not a key.
        /// </summary>
        public bool IsPropertyValid(IOdtDictionary domainObject, string key)
        {
            return IsPropertyDeprecatedInternal(domainObject, key) || domainObject.ContainsKey(key);
        }
        
        /// <summary>
        /// The lookup is done by property name on the supplied metadata alone.
        /// </summary>
        public DomainObjectMetadataProperty GetMetaProperty(IOdtDictionary domainObject, DomainObjectMetadata domainObjectMetaData, string property)
        {
            return domainObjectMetaData.GetProperty(property);
        }

        /// <summary>
        /// For types in the deprecated table, the deprecated names are appended after the real
        /// keys, so a WellHead lists its keys followed by IsInjection. Concat is lazy, so the
        /// sequence reflects the keys at the time it is enumerated.
        /// </summary>
        public IEnumerable<string> GetPropertyNames(IOdtDictionary domainObject)
        {
            IEnumerable<string> deprecatedProperties;
            if (!_deprecatedProperties.TryGetValue(domainObject.GetType(), out deprecatedProperties))
            {
                return domainObject.Keys;
            }

            return domainObject.Keys.Concat(deprecatedProperties);
        }

        public bool IsPropertyDeprecated(IOdtDictionary domainObject, string property)
        {
            return IsPropertyDeprecatedInternal(domainObject, property);
        }

        /// <summary>
        /// Matches the exact runtime type, then checks whether the name is in that type's
        /// deprecated list.
        /// </summary>
        private static bool IsPropertyDeprecatedInternal(IOdtDictionary domainObject, string property)
        {
            IEnumerable<string> deprecatedProperties;
            return _deprecatedProperties.TryGetValue(domainObject.GetType(), out deprecatedProperties) && deprecatedProperties.Contains(property);

        }

    }
}
