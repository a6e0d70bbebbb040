/*
 * Exposes a multiphase flow correlation as a domain facade and builds the list of flow correlation
 * entry points offered to callers. Each property reads or writes through the implementation object
 * obtained by casting Implementation. GetFlowCorrelationEntryPoints takes the built-in plugins
 * from every plugin service and appends four synthesized plugins: two vertical and two horizontal,
 * one per source list. It then keeps only the entry points whose type matches the request or is
 * Both. CorrelationSource and Correlation are matched case-insensitively against Constants values
 * to choose name lists, and the ODT dictionaries map "s=" keys onto the properties.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Plugins;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain {
    [Description("")]
    [Serializable]
    [ExcludeFromCodeCoverage]
    public partial class MultiPhaseFlowCorrelation : ModelItem, IMultiPhaseFlowCorrelation
    {
        /// <summary>
        /// Returns the inherited IsGood flag unchanged, so whether this item acts as a validation
        /// context depends entirely on that state.
        /// </summary>
        public override bool IsValidationContextItem()
        {
            return IsGood;
        }

        /// <summary>
        /// Compares the source and name of the flow correlation.
        /// </summary>
        /// <param name="sourceName">The name of the source.</param>
        /// <param name="targetName">Name of the target.</param>
        /// <returns>true if the flow correlation is correct</returns>
        public static bool CompareCorrelation(string sourceName, string targetName)
        {
            // Ordinal, case-insensitive comparison: "Abc" matches "aBC", and two null names
            // compare equal, because string.Compare treats null as equal to null and less than any
            // string.
            return string.Compare(sourceName, targetName, StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// Gets a list of flow correlation entry points based on a type.
        /// </summary>
        /// <param name="pluginServices">The plugin services.</param>
        /// <param name="type">The type to filter the flow correlation.</param>
        /// <returns>a list of available flow correlations</returns>
        public static IEnumerable<FlowCorrelationEntryPoint> GetFlowCorrelationEntryPoints(IEnumerable<IPluginService> pluginServices, FlowCorrelationEntryPointType type)
        {
            // The chain is lazy apart from argument checks, so each enumeration of the result
            // queries the plugin services again and creates new synthesized Plugin instances.
            return GetBuiltInPluginDummies(pluginServices).SelectMany(plugin =>
            {
                // OfType drops entry points of other kinds; IsFlowCorrelationType lets entries
                // marked Both through for either a vertical or a horizontal request.
                return plugin.EntryPoints.OfType<FlowCorrelationEntryPoint>()
                    .Where(flowCorrelation => IsFlowCorrelationType(flowCorrelation.EntryPointType, type));
            });
        }
        
        /// <summary>
        /// Determines whether the specified flow correlation type is the expected type.
        /// </summary>
        /// <param name="flowCorrelationType">Type of the flow correlation.</param>
        /// <param name="expectedType">The expected type.</param>
        /// <returns>
        ///   <c>true</c> if the specified flow correlation is the expected type; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsFlowCorrelationType(FlowCorrelationEntryPointType flowCorrelationType, FlowCorrelationEntryPointType expectedType)
        {
            // The test is not symmetric. A VerticalFlow request accepts VerticalFlow and Both
            // entries and rejects HorizontalFlow ones. A Both request accepts only entries that
            // are themselves Both.
            return flowCorrelationType == expectedType || flowCorrelationType == FlowCorrelationEntryPointType.Both;
        }

        /// <summary>
        /// Checks BJA first, then TULSA. A source matching neither, including null, yields a new
        /// empty list rather than null, so callers can enumerate the result without a check.
        /// </summary>
        public IEnumerable<string> GetHorizontalCorrelations()
        {
            if (CompareCorrelation(this.CorrelationSource, Constants.BJA))
            {
                return FlowCorrelation.HorizontalCorrelationsBja;
            }
            else if (CompareCorrelation(this.CorrelationSource, Constants.TULSA))
            {
                return FlowCorrelation.HorizontalCorrelationsTulsa;
            }
            return new List<string>();
        }

        /// <summary>
        /// Mirrors GetHorizontalCorrelations but returns the vertical name lists; an unknown or
        /// null source again gives an empty list.
        /// </summary>
        public IEnumerable<string> GetVerticalCorrelations()
        {
            if (CompareCorrelation(this.CorrelationSource, Constants.BJA))
            {
                return FlowCorrelation.VerticalCorrelationsBja;
            }
            else if (CompareCorrelation(this.CorrelationSource, Constants.TULSA))
            {
                return FlowCorrelation.VerticalCorrelationsTulsa;
            }
            return new List<string>();
        }

        /// <summary>
        /// True only when both parts match case-insensitively. For example, with CorrelationSource
        /// "X" and Correlation "Y", IsCorrelation("x", "y") is true and IsCorrelation("x", "z") is
        /// false.
        /// </summary>
        public bool IsCorrelation(string source, string name)
        {
            return CompareCorrelation(this.CorrelationSource, source) && CompareCorrelation(this.Correlation, name);
        }

        #region Private Methods
        /// <summary>
        /// Builds a Builtin plugin named after the source, with one entry point per correlation
        /// name. Each entry's Name comes from the converter applied to (name, source), its
        /// DisplayName keeps the raw name, and it refers back to the plugin. Duplicate input names
        /// give duplicate entries.
        /// </summary>
        private static Plugin CreateBJAFlowCorrelationPluginDummy(
            string source, 
            string displayName,
            IEnumerable<string> corrrelations, 
            FlowCorrelationEntryPointType type,
            Func<string, string, string> correlatoinNameConverterFunc)
        {
            var dummyPlugin = new Plugin
            {
                Name = source,
                DisplayName = displayName,
                PluginType = PluginType.Builtin
            };

            // ToList forces the lazy Select before ForEach runs, so all entry points are created
            // first and then added to EntryPoints in input order.
            corrrelations.Select(name =>
            {
                var temp = new FlowCorrelationEntryPoint
                {
                    Name = correlatoinNameConverterFunc(name, source),
                    DisplayName = name,
                    EntryPointType = type,
                    Plugin = dummyPlugin
                };
                return temp;

            }).ToList().ForEach(dummyPlugin.EntryPoints.Add);

            return dummyPlugin;
        }

        /// <summary>
        /// Output order is: built-in plugins from the services, then the vertical dummies, then the
        /// horizontal ones; GetFlowCorrelationEntryPoints keeps this order. A null pluginServices
        /// throws ArgumentNullException from SelectMany at call time.
        /// </summary>
        private static IEnumerable<Plugin> GetBuiltInPluginDummies(IEnumerable<IPluginService> pluginServices)
        {
            // get built-in plugins from all IPluginService instances
            var buildInPlugins = pluginServices
                .SelectMany(pluginService => pluginService.Plugins.Where(plugin => plugin.PluginType == PluginType.Builtin));

            // create the plugins with correlations
            return buildInPlugins.Concat(CreateMultipleVerticalFlowCorrlations())
                .Concat(CreateMultipleHorizontalFlowCorrelation());
        }

        /// <summary>
        /// Index 0 of the name and display-name tables is paired with the BJA list and index 1 with
        /// the TULSA list. Both tables need at least two entries in that order. Being an iterator,
        /// each plugin is built only when enumeration reaches it, so an index error surfaces then
        /// and not at the call.
        /// </summary>
        private static IEnumerable<Plugin> CreateMultipleVerticalFlowCorrlations()
        {
            yield return CreateBJAFlowCorrelationPluginDummy(
                FlowCorrelation.VerticalPhaseCorrelations[0],
                FlowCorrelation.VerticalPhaseCorrelationsDisplayName[0],
                FlowCorrelation.VerticalCorrelationsBja,
                FlowCorrelationEntryPointType.VerticalFlow,
                FlowCorrelation.VerticalFlowCorrelationConverter);

            yield return CreateBJAFlowCorrelationPluginDummy(
                FlowCorrelation.VerticalPhaseCorrelations[1],
                FlowCorrelation.VerticalPhaseCorrelationsDisplayName[1],
                FlowCorrelation.VerticalCorrelationsTulsa,
                FlowCorrelationEntryPointType.VerticalFlow,
                FlowCorrelation.VerticalFlowCorrelationConverter);
        }

        /// <summary>
        /// Same pairing as the vertical case, using index 0 with BJA and 1 with TULSA, with the
        /// HorizontalFlow type and the horizontal name converter.
        /// </summary>
        private static IEnumerable<Plugin> CreateMultipleHorizontalFlowCorrelation()
        {
            yield return CreateBJAFlowCorrelationPluginDummy(
                FlowCorrelation.HorizontalPhaseCorrelations[0],
                FlowCorrelation.HorizontalPhaseCorrelationsDisplayName[0],
                FlowCorrelation.HorizontalCorrelationsBja,
                FlowCorrelationEntryPointType.HorizontalFlow,
                FlowCorrelation.HorizontalFlowCorrelationConverter);

            yield return CreateBJAFlowCorrelationPluginDummy(
                FlowCorrelation.HorizontalPhaseCorrelations[1], 
                FlowCorrelation.HorizontalPhaseCorrelationsDisplayName[1],
                FlowCorrelation.HorizontalCorrelationsTulsa,
                FlowCorrelationEntryPointType.HorizontalFlow,
                FlowCorrelation.HorizontalFlowCorrelationConverter);
        }
        #endregion

        #region Implementation
        /// <summary>
        /// Passes a null facade accessor to the base. Members that go through FacadeAccessor, such
        /// as the calibration operation properties and NullObject, depend on what the base supplies
        /// in that case.
        /// </summary>
        internal MultiPhaseFlowCorrelation( IDomainObjectImpl domainObjectImpl)
            : base( (IFacadeAccessor)null, domainObjectImpl)
        {}

        internal MultiPhaseFlowCorrelation( IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {}

        /// <summary>
        /// Every property reads or writes through this cast; an Implementation of another type
        /// throws InvalidCastException on first access.
        /// </summary>
        private IImplMultiPhaseFlowCorrelation ImplMultiPhaseFlowCorrelation
        {
            get
            {
                return (IImplMultiPhaseFlowCorrelation)Implementation;
            }
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Returns the implementation interface that Implementation is cast to, not the facade
        /// interface IMultiPhaseFlowCorrelation.
        /// </summary>
        public static Type InterfaceType
        {
            get
            {
                return typeof(IImplMultiPhaseFlowCorrelation);
            }
        }
        #endregion

        #region FacadeAttributeAccessors
        
        /// <summary>
        /// Blob Data
        /// </summary>
        [Description("")]
        public System.IO.Stream BlobData
        {
            get
            {
                // BlobData is read-only here; it has no setter and no entry in SetAttributeValue.
                return ImplMultiPhaseFlowCorrelation.BlobData;
            }
        }

        /// <summary>
        /// Correlation
        /// </summary>
        [Description("Correlation")]
        public string Correlation
        {
            get
            {
                return ImplMultiPhaseFlowCorrelation.Correlation;
            }
            set
            {
                // Every setter calls Util.WriteAccess(this) before changing the implementation;
                // new setters should keep that order.
                Util.WriteAccess(this);
                ImplMultiPhaseFlowCorrelation.Correlation = value;
            }
        }

        /// <summary>
        /// Correlation Source
        /// </summary>
        [Description("Correlation Source")]
        public string CorrelationSource
        {
            get
            {
                return ImplMultiPhaseFlowCorrelation.CorrelationSource;
            }
            set
            {
                Util.WriteAccess(this);
                ImplMultiPhaseFlowCorrelation.CorrelationSource = value;
            }
        }

        /// <summary>
        /// Friction Factor
        /// </summary>
        [Description("Friction Factor"),
        Validator(GreaterThanOrEqualTo = 0.1, LessThanOrEqualTo = 10), DefaultValue(1)]
        public double FrictionFactor
        {
            get
            {
                // The Validator range of 0.1 to 10 and the DefaultValue of 1 are metadata only;
                // the setter passes the value through without checking it.
                return ImplMultiPhaseFlowCorrelation.FrictionFactor;
            }
            set
            {
                Util.WriteAccess(this);
                ImplMultiPhaseFlowCorrelation.FrictionFactor = value;
            }
        }

        /// <summary>
        /// Calibration
        /// </summary>
        [Description("")]
        public Velroren.Production.Engineering.Model.StandardDomain.ModelCalibrationOperation HModelCalibrationOperation
        { 
            get
            {
                // The getter wraps the implementation object in a facade through the host admin.
                // The setter reverses this with ToImpl and a cast to
                // IImplModelCalibrationOperation, which throws if the result is of another type.
                return FacadeAccessor.Host.Admin.ToFacade< Velroren.Production.Engineering.Model.StandardDomain.ModelCalibrationOperation >( ImplMultiPhaseFlowCorrelation. HModelCalibrationOperation );
            }
            set
            {
                Util.WriteAccess(this);
                ImplMultiPhaseFlowCorrelation. HModelCalibrationOperation = (IImplModelCalibrationOperation) FacadeAccessor.Host.Admin.ToImpl( value );
            }
        }

        /// <summary>
        /// Holdup Factor
        /// </summary>
        [Description("Holdup Factor"),
        Validator(GreaterThanOrEqualTo = 0.1, LessThanOrEqualTo = 10), DefaultValue(1)]
        public double HoldupFactor
        {
            get
            {
                return ImplMultiPhaseFlowCorrelation.HoldupFactor;
            }
            set
            {
                Util.WriteAccess(this);
                ImplMultiPhaseFlowCorrelation.HoldupFactor = value;
            }
        }

        /// <summary>
        /// Null Object
        /// </summary>
        public virtual MultiPhaseFlowCorrelation  NullObject
        { 
            get
            {
                // Builds a facade around a null implementation; each access asks the host admin
                // again rather than caching a value.
                return FacadeAccessor.Host.Admin.ToFacade< MultiPhaseFlowCorrelation  >( (IDomainObjectImpl) null);
            }
        }

        /// <summary>
        /// Calibration
        /// </summary>
        [Description("")]
        public Velroren.Production.Engineering.Model.StandardDomain.ModelCalibrationOperation VModelCalibrationOperation
        { 
            get
            {
                // Same conversion pattern as HModelCalibrationOperation, applied to the vertical
                // calibration operation.
                return FacadeAccessor.Host.Admin.ToFacade< Velroren.Production.Engineering.Model.StandardDomain.ModelCalibrationOperation >( ImplMultiPhaseFlowCorrelation. VModelCalibrationOperation );
            }
            set
            {
                Util.WriteAccess(this);
                ImplMultiPhaseFlowCorrelation. VModelCalibrationOperation = (IImplModelCalibrationOperation) FacadeAccessor.Host.Admin.ToImpl( value );
            }
        }

        #endregion

        #region ODT Methods
        /// <summary>
        /// Dictionary.Add throws ArgumentException on an existing key, so these property keys must
        /// be absent when this runs. Only the DurableId entry is guarded, so another override may
        /// already have added it. The base class is called last.
        /// </summary>
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            // Each getter casts its untyped argument back to MultiPhaseFlowCorrelation, so it only
            // works for instances of this class or a subclass.
            dict.Add("s=CorrelationSource", (me) => { return ((MultiPhaseFlowCorrelation)me).CorrelationSource; });
            dict.Add("s=Correlation", (me) => { return ((MultiPhaseFlowCorrelation)me).Correlation; });
            dict.Add("s=FrictionFactor", (me) => { return ((MultiPhaseFlowCorrelation)me).FrictionFactor; });
            dict.Add("s=HoldupFactor", (me) => { return ((MultiPhaseFlowCorrelation)me).HoldupFactor; });
            dict.Add("s=BlobData", (me) => { return ((MultiPhaseFlowCorrelation)me).BlobData; });
            dict.Add("s=VModelCalibrationOperation", (me) => { return ((MultiPhaseFlowCorrelation)me).VModelCalibrationOperation; });
            dict.Add("s=HModelCalibrationOperation", (me) => { return ((MultiPhaseFlowCorrelation)me).HModelCalibrationOperation; });
            if(!dict.ContainsKey("s=DurableId"))
            {
                dict.Add("s=DurableId", (me) => { return ((OdtDomainObjectBase)me).DurableId; });
            }
            base.GetAttributeValue(dict);
        }

        /// <summary>
        /// Adds nothing beyond the base behaviour.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
        }

        /// <summary>
        /// Indexer assignment overwrites any existing setter for a key. A value of the wrong type
        /// throws InvalidCastException, and a null value for FrictionFactor or HoldupFactor throws
        /// NullReferenceException when unboxed to double.
        /// </summary>
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            dict["s=CorrelationSource"] = (me, value) => { ((MultiPhaseFlowCorrelation)me).CorrelationSource = (string)value; };
            dict["s=Correlation"] = (me, value) => { ((MultiPhaseFlowCorrelation)me).Correlation = (string)value; };
            dict["s=FrictionFactor"] = (me, value) => { ((MultiPhaseFlowCorrelation)me).FrictionFactor = (double)value; };
            dict["s=HoldupFactor"] = (me, value) => { ((MultiPhaseFlowCorrelation)me).HoldupFactor = (double)value; };
            dict["s=VModelCalibrationOperation"] = (me, value) => { ((MultiPhaseFlowCorrelation)me).VModelCalibrationOperation = (ModelCalibrationOperation)value; };
            dict["s=HModelCalibrationOperation"] = (me, value) => { ((MultiPhaseFlowCorrelation)me).HModelCalibrationOperation = (ModelCalibrationOperation)value; };
            base.SetAttributeValue(dict);
        }

        #region == and !=
        [ExcludeFromCodeCoverage]
        public override bool Equals(object o)
        {
            // A non-null argument of another type returns false. A null argument leaves m null,
            // and the result is then decided by the == operator comparing this with null.
            var m = o as MultiPhaseFlowCorrelation ;
            if ( o != null && (object)m == null )
            {
                return false;
            }

            return this == m ;
        }

        public override int GetHashCode()
        {
            // The hash depends only on DurableId, so two instances with the same DurableId always
            // hash alike.
            return DurableId.GetHashCode();
        }

        public static bool operator !=(MultiPhaseFlowCorrelation multiPhaseFlowCorrelation1, MultiPhaseFlowCorrelation multiPhaseFlowCorrelation2)
        {
            // Defined as the negation of ==, so the two operators can never disagree.
            return !( multiPhaseFlowCorrelation1 == multiPhaseFlowCorrelation2 );
        }

        public static bool operator ==(MultiPhaseFlowCorrelation multiPhaseFlowCorrelation1, MultiPhaseFlowCorrelation multiPhaseFlowCorrelation2)
        {
            // Equality, including the handling of null operands, is delegated entirely to
            // OperatorEqualEqualHelper.
            return OperatorEqualEqualHelper<MultiPhaseFlowCorrelation >( multiPhaseFlowCorrelation1 , multiPhaseFlowCorrelation2 );
        }
        #endregion

        [ExcludeFromCodeCoverage]
        public class MultiPhaseFlowCorrelationCreateArgs : ICreateArgs
        {
            /// <summary>
            /// Plain backing field for Name; nothing checks or normalizes the value.
            /// </summary>
            private string m_Name;

            public string Name
            {
                get { return m_Name; }
                set { m_Name = value; }
            }
        }
        #endregion
    }
}
