/*
 * Exposes the MFL fluid's settings as a facade over an implementation object: every property reads
 * or writes through ImplThis, the base Implementation cast to IImplMFLFluid, and each setter calls
 * Util.WriteAccess(this) before storing. EmulsionData is converted between facade and
 * implementation forms by the host's Admin. A change of LiquidViscosityCalc also notifies Fluid
 * through an updater in the other part of the class. GetAttributeValue and SetAttributeValue fill
 * name-keyed getter and setter tables for the same eight properties, then hand the tables to the
 * base class, and equality goes through the == operator while hashing uses DurableId.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class MFLFluid
    {
        /// <summary>
        /// Passes an explicit null accessor, cast to IFacadeAccessor, so the call picks the same
        /// two-argument base constructor as the overload below.
        /// </summary>
        internal MFLFluid(IDomainObjectImpl domainObjectImpl)
            : base((IFacadeAccessor)null, domainObjectImpl)
        {
        }

        internal MFLFluid(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        private IImplMFLFluid ImplThis
        {
            // Throws InvalidCastException if the base's Implementation does not implement
            // IImplMFLFluid, and every property below depends on this cast.
            get { return (IImplMFLFluid)Implementation; }
        }

        public static Type InterfaceType
        {
            get { return typeof(IImplMFLFluid); }
        }

        #region Define Methods and Properties

        /// <summary>
        /// Emulsion Data
        /// </summary>
        [Description(@"")]
        public EmulsionCollection EmulsionData
        {
            // The getter turns the stored implementation collection into its facade through the
            // host's Admin. The setter does the reverse with ToImpl, and its cast throws
            // InvalidCastException if the result is not an IImplEmulsionCollection.
            get { return (EmulsionCollection)FacadeAccessor.Host.Admin.ToFacade<EmulsionCollection>(ImplThis.EmulsionData); }
            set { Util.WriteAccess(this); ImplThis.EmulsionData = (IImplEmulsionCollection)FacadeAccessor.Host.Admin.ToImpl(value); }
        }

        /// <summary>
        /// Liquid Viscosity Calculation
        /// 
        /// </summary>
        [Description(@"Liquid Viscosity Calculation")]
        public EmulsionViscosityMethod LiquidViscosityCalc
        {
            get { return ImplThis.LiquidViscosityCalc; }
            // The old value is read before the write and handed to the updater, which calls
            // Fluid.LiquidViscosityCalcChanged(this). No comparison is made, so the notice goes
            // out on every set, even when the new value equals the old one.
            set { Util.WriteAccess(this); var oldValue = ImplThis.LiquidViscosityCalc; ImplThis.LiquidViscosityCalc = value; LiquidViscosityCalcChangeRelatedPropsUpdaterSetUp(oldValue);}
        }

        public virtual MFLFluid NullObject
        {
            // Asks the host for the facade that stands for a null implementation.
            get { return (MFLFluid)FacadeAccessor.Host.Admin.ToFacade<MFLFluid>(null); }
        }

        /// <summary>
        /// Richardson k (oil in water)
        /// </summary>
        [Description(@"Richardson k (oil in water)")]
        [DefaultValue(3.8)]
        public double Richardsonkoiw
        {
            get { return ImplThis.Richardsonkoiw; }
            set { Util.WriteAccess(this); ImplThis.Richardsonkoiw = value; }
        }

        /// <summary>
        /// Richardson k (water in oil)
        /// </summary>
        [Description(@"Richardson k (water in oil)")]
        [DefaultValue(6.6)]
        public double Richardsonkwio
        {
            get { return ImplThis.Richardsonkwio; }
            set { Util.WriteAccess(this); ImplThis.Richardsonkwio = value; }
        }

        /// <summary>
        /// Use Brauner Ullman Equation
        /// </summary>
        [Description(@"Use Brauner Ullman Equation")]
        public bool UseBraunerUllmanEquation
        {
            get { return ImplThis.UseBraunerUllmanEquation; }
            set { Util.WriteAccess(this); ImplThis.UseBraunerUllmanEquation = value; }
        }

        /// <summary>
        /// User Water Cut CutOff
        /// </summary>
        [Description(@"User Water Cut CutOff")]
        [UnitMeasurement("Water_Cut")]
        [Validator(Required = true, GreaterThanOrEqualTo = 0.1, LessThanOrEqualTo = 0.9)]
        [DefaultValue(0.6)]
        public double UserWatercutCutOff
        {
            // The Validator attribute declares the value required and within 0.1 to 0.9. This
            // setter makes no comparison with that range, so a value such as 0.95 is stored as
            // given.
            get { return ImplThis.UserWatercutCutOff; }
            set { Util.WriteAccess(this); ImplThis.UserWatercutCutOff = value; }
        }

        /// <summary>
        /// Vand User k1
        /// </summary>
        [Description(@"Vand User k1")]
        [DefaultValue(2.5)]
        public double VandUserk1
        {
            get { return ImplThis.VandUserk1; }
            set { Util.WriteAccess(this); ImplThis.VandUserk1 = value; }
        }

        /// <summary>
        /// Vand User k2
        /// </summary>
        [Description(@"Vand User k2")]
        [DefaultValue(0.609)]
        public double VandUserk2
        {
            get { return ImplThis.VandUserk2; }
            set { Util.WriteAccess(this); ImplThis.VandUserk2 = value; }
        }


        /// <summary>
        /// Registers one getter per property name, and each lambda casts its argument with as, so
        /// it must be given an MFLFluid. With a Dictionary, Add throws on a key already present, so
        /// DurableId is added only when no earlier code put it there. base.GetAttributeValue runs
        /// last, with this class's entries already in the table.
        /// </summary>
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            dict.Add("LiquidViscosityCalc", me => (me as MFLFluid).LiquidViscosityCalc);
            dict.Add("UseBraunerUllmanEquation", me => (me as MFLFluid).UseBraunerUllmanEquation);
            dict.Add("UserWatercutCutOff", me => (me as MFLFluid).UserWatercutCutOff);
            dict.Add("VandUserk1", me => (me as MFLFluid).VandUserk1);
            dict.Add("VandUserk2", me => (me as MFLFluid).VandUserk2);
            dict.Add("Richardsonkoiw", me => (me as MFLFluid).Richardsonkoiw);
            dict.Add("Richardsonkwio", me => (me as MFLFluid).Richardsonkwio);
            dict.Add("EmulsionData", me => (me as MFLFluid).EmulsionData);
            if (!dict.ContainsKey("DurableId")) dict.Add("DurableId", me => (me as MFLFluid).DurableId);
            base.GetAttributeValue(dict);
        }

        protected override void OnUncache()
        {
            base.OnUncache();
        }

        /// <summary>
        /// Uses the indexer rather than Add, so these entries replace any already stored under the
        /// same names. Each value is unboxed to the exact property type, so a boxed int 1 given for
        /// VandUserk1 throws InvalidCastException rather than becoming 1.0.
        /// </summary>
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            dict["LiquidViscosityCalc"] = (me, value) => (me as MFLFluid).LiquidViscosityCalc = (EmulsionViscosityMethod)value;
            dict["UseBraunerUllmanEquation"] = (me, value) => (me as MFLFluid).UseBraunerUllmanEquation = (bool)value;
            dict["UserWatercutCutOff"] = (me, value) => (me as MFLFluid).UserWatercutCutOff = (double)value;
            dict["VandUserk1"] = (me, value) => (me as MFLFluid).VandUserk1 = (double)value;
            dict["VandUserk2"] = (me, value) => (me as MFLFluid).VandUserk2 = (double)value;
            dict["Richardsonkoiw"] = (me, value) => (me as MFLFluid).Richardsonkoiw = (double)value;
            dict["Richardsonkwio"] = (me, value) => (me as MFLFluid).Richardsonkwio = (double)value;
            dict["EmulsionData"] = (me, value) => (me as MFLFluid).EmulsionData = (EmulsionCollection)value;
            base.SetAttributeValue(dict);
        }

        #endregion Define Methods and Properties

        #region Equality

        /// <summary>
        /// A non-null object that is not an MFLFluid is unequal at once. Every other case,
        /// including a null o, is decided by the == operator, so Equals and == give the same
        /// answer.
        /// </summary>
        public override bool Equals(object o)
        {
            MFLFluid other = o as MFLFluid;
            if (o != null && (object)other == null)
            {
                return false;
            }
            return this == other;
        }

        public override int GetHashCode()
        {
            // Fluids that are equal by == must share a DurableId for this hash to stay consistent
            // with Equals.
            return DurableId.GetHashCode();
        }

        public static bool operator !=(MFLFluid mFLFluid1, MFLFluid mFLFluid2)
        {
            // Defined as the negation of == so the two operators cannot disagree.
            return !(mFLFluid1 == mFLFluid2);
        }

        public static bool operator ==(MFLFluid mFLFluid1, MFLFluid mFLFluid2)
        {
            return OperatorEqualEqualHelper<MFLFluid>(mFLFluid1, mFLFluid2);
        }

        #endregion Equality

        #region MFLFluidCreateArgs

        /// <summary>
        /// Defines the arguments for the creation of MFLFluid object.
        /// When creating multiple objects at the same time, the name argument must be set to a unique value
        /// for each object, or set to "" (empty string) for each object.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class MFLFluidCreateArgs : Velroren.Production.Engineering.Model.Infrastructure.Hosting.ICreateArgs
        {
            /// <summary>
            /// Backing store for name, which stays null unless set.
            /// </summary>
            string m_Name;
            public string name
            {
                get { return m_Name; }
                set { m_Name = value; }
            }
        }

        #endregion MFLFluidCreateArgs
    }
}
