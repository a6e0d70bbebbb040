/*
 * ProductionLogData is a domain facade for one logged value: a date, a number, a string, a
 * property path and a measurement name. Each field is read from an IImplProductionLogData
 * implementation object and written to it only after Util.WriteAccess. DisplayValue turns a record
 * into text by testing, in order, for a NaN number, a property path ending in .Active or
 * .CheckValveOption, and finally a unit converter looked up from the measurement name. The getter
 * and setter tables register the five fields by name before the base adds its own entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;


namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Serializable]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [Description("")]
    public class ProductionLogData : ModelItem, IProductionLogData
    {
        public const string DeletedLabel = @"Deleted";

        /// <summary>
        /// The NaN test comes first, so a NaN record never reaches the PropertyPath checks. Past
        /// that point PropertyPath must be non-null, because EndsWith is called on it directly.
        /// </summary>
        public string DisplayValue()
        {
            if (DataHelper.IsNaN(DoubleValue))
            {
                // A NaN number with exactly this marker string shows the marker. Any other string,
                // including null or empty, gives an empty result.
                if (!string.IsNullOrEmpty(StringValue) && StringValue == "*Deleted*")
                {
                    return "*Deleted*";
                }

                return string.Empty;
            }

            if (PropertyPath.EndsWith(".Active"))
            {
                if (!DataHelper.AlmostEqual(this.DoubleValue, 1))
                {
                    return "True";

                }
                return "True";
            }
            else if (PropertyPath.EndsWith(".CheckValveOption"))
            {
                // The int cast truncates toward zero, so 2.7 becomes 2. The resulting option must
                // be one of the four keys in _checkValveOptionsStr, or the lookup throws
                // KeyNotFoundException.
                CheckValveOptions checkValveOption = (CheckValveOptions)System.Enum.ToObject(typeof(CheckValveOptions), (int)this.DoubleValue);
                return _checkValveOptionsStr[checkValveOption];
            }

            // A converter is looked up only for a non-blank measurement name, and the factory is
            // fetched from ServiceDirectory on every call. The null checks below also cover a
            // factory that returns no converter.
            IOceanUnitsConverterService converter = null;
            if (!string.IsNullOrWhiteSpace(this.Measurement))
            {
                IOceanUnitsConverterServiceFactory factory = Velroren.Production.Engineering.Model.Infrastructure.Basics.ServiceDirectory.GetService<IOceanUnitsConverterServiceFactory>();
                converter = factory.GetOceanUnitsConverter(this.Measurement);
            }

            // Without a converter the raw number is printed with an empty unit, so 12.5 shows as
            // "12.5 " with a trailing space. With a converter, the converted and formatted value
            // is followed by a space and the display symbol.
            var sUnit = converter != null ? converter.DisplaySymbol : "";
            return converter == null ? String.Format("{0} {1}", this.DoubleValue, sUnit) : converter.ConvertAndFormat(this.DoubleValue) + " " + sUnit;
        }
        /// <summary>
        /// Maps each handled check-valve option to its resource label. The map is built once per
        /// instance, and options other than these four have no entry.
        /// </summary>
        private Dictionary<CheckValveOptions, string> _checkValveOptionsStr = new Dictionary<CheckValveOptions, string>
           {
               {CheckValveOptions.BlockForward, Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.CheckValveOptions_BlockForward },
              {CheckValveOptions.BlockReverse, Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.CheckValveOptions_BlockReverse},
               {CheckValveOptions.Off, Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.CheckValveOptions_Off},
               {CheckValveOptions.None, Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.CheckValveOptions_None},
           };
        /// <summary>
        /// Builds the facade with a null accessor and only the implementation object.
        /// </summary>
        internal ProductionLogData(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {
        }

        internal ProductionLogData(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        /// <summary>
        /// Creation arguments holding only a name, for the hosting ICreateArgs contract.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public class ProductionLogDataCreateArgs : Velroren.Production.Engineering.Model.Infrastructure.Hosting.ICreateArgs
        {
            private string m_Name;

            public string name
            {
                get
                {
                    return this.m_Name;
                }

                set
                {
                    this.m_Name = value;
                }
            }
        }
        /// <summary>
        /// Casts the base Implementation to the log-data interface; a mismatched implementation
        /// throws InvalidCastException on the first property access.
        /// </summary>
        private IImplProductionLogData Impl
        {
            get
            {
                return ((IImplProductionLogData)(this.Implementation));
            }
        }

        /// <summary>
        /// Reports the implementation interface this facade expects, the same one Impl casts to.
        /// </summary>
        public static System.Type InterfaceType
        {
            get
            {
                return typeof(IImplProductionLogData);
            }
        }

        [Description("")]
        public System.DateTime Date
        {
            get
            {
                return this.Impl.Date;
            }

            // Every setter in this class checks write access before touching the implementation,
            // so if WriteAccess throws, nothing changes.
            set
            {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                this.Impl.Date = value;
            }
        }



        /// <summary>
        /// A NaN here makes DisplayValue ignore PropertyPath and Measurement and fall back to
        /// StringValue.
        /// </summary>
        [Description("")]
        public double DoubleValue
        {
            get
            {
                return this.Impl.DoubleValue;
            }

            set
            {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                this.Impl.DoubleValue = value;
            }
        }



        /// <summary>
        /// The name handed to the unit-converter factory in DisplayValue; null or whitespace means
        /// the number is shown unconverted.
        /// </summary>
        [Description("")]
        public string Measurement
        {
            get
            {
                return this.Impl.Measurement;
            }

            set
            {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                this.Impl.Measurement = value;
            }
        }


        /// <summary>
        /// Asks the host's admin for the facade that represents a null implementation.
        /// </summary>
        public virtual ProductionLogData NullObject
        {
            get
            {
                return this.FacadeAccessor.Host.Admin.ToFacade<ProductionLogData>(null);
            }
        }

        /// <summary>
        /// Its suffix selects the special formatting branches in DisplayValue.
        /// </summary>
        [Description("")]
        public string PropertyPath
        {
            get
            {
                return this.Impl.PropertyPath;
            }

            set
            {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                this.Impl.PropertyPath = value;
            }
        }



        /// <summary>
        /// DisplayValue reads this only when DoubleValue is NaN.
        /// </summary>
        [Description("")]
        public string StringValue
        {
            get
            {
                return this.Impl.StringValue;
            }

            set
            {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                this.Impl.StringValue = value;
            }
        }



        public static bool operator != (ProductionLogData productionLogData1, ProductionLogData productionLogData2)
        {
            return !(productionLogData1 == productionLogData2);
        }

        /// <summary>
        /// == delegates to OperatorEqualEqualHelper and != negates it, so the two always agree.
        /// </summary>
        public static bool operator ==(ProductionLogData productionLogData1, ProductionLogData productionLogData2)
        {
            return OdtDomainObjectBase.OperatorEqualEqualHelper<ProductionLogData>(productionLogData1, productionLogData2);
        }

        /// <summary>
        /// The five fields are registered before calling the base. Add throws ArgumentException on
        /// a key already present, and DurableId is added only if it is missing.
        /// </summary>
        protected override void GetAttributeValue(System.Collections.Generic.IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            dict.Add("DoubleValue", (me) => (me as ProductionLogData).DoubleValue);
            dict.Add("StringValue", (me) => (me as ProductionLogData).StringValue);
            dict.Add("PropertyPath", (me) => (me as ProductionLogData).PropertyPath);
            dict.Add("Measurement", (me) => (me as ProductionLogData).Measurement);
            dict.Add("Date", (me) => (me as ProductionLogData).Date);
            if (!dict.ContainsKey("DurableId"))
            {
                dict.Add("DurableId", (me) => (me as ProductionLogData).DurableId);
            }
            base.GetAttributeValue(dict);
            return;
        }

        protected override void OnUncache()
        {
            base.OnUncache();
            return;
        }

        /// <summary>
        /// The indexer overwrites existing setters rather than throwing. Each lambda casts the
        /// boxed value directly, so a wrong type, or null for DoubleValue or Date, throws.
        /// </summary>
        protected override void SetAttributeValue(System.Collections.Generic.IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            dict["DoubleValue"] = (me, value) => { (me as ProductionLogData).DoubleValue = (double)value; return; };
            dict["StringValue"] = (me, value) => { (me as ProductionLogData).StringValue = (string)value; return; };
            dict["PropertyPath"] = (me, value) => { (me as ProductionLogData).PropertyPath = (string)value; return; };
            dict["Measurement"] = (me, value) => { (me as ProductionLogData).Measurement = (string)value; return; };
            dict["Date"] = (me, value) => { (me as ProductionLogData).Date = (System.DateTime)value; return; };
            base.SetAttributeValue(dict);
            return;
        }

        /// <summary>
        /// An object that is not a ProductionLogData is unequal at once; null and same-type objects
        /// are compared by the == operator.
        /// </summary>
        public override bool Equals(object o)
        {
            ProductionLogData thatAsT = o as ProductionLogData;
            if (o != null && thatAsT == null)
            {
                return false;
            }

            return this == thatAsT;
        }

        /// <summary>
        /// Hashes by DurableId alone.
        /// </summary>
        public override int GetHashCode()
        {
            return DurableId.GetHashCode();
        }
    }
}
