#pragma warning disable
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;

    using Util = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util;

    /// <summary>
    /// The WellCurvesOperation class. 
    /// </summary>
    public partial class WellCurvesOperation
    {
        #region Constructor
        internal WellCurvesOperation(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IFacadeAccessor accessor, Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        internal WellCurvesOperation(Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl)
            : this(null, domainObjectImpl)
        {
        }
        #endregion


        private IImplWellCurvesOperation Impl
        {
            get { return (IImplWellCurvesOperation)this.Implementation; }
        }

        /// <summary>
        /// Gets the corresponding interface type of this facade object.
        /// </summary>
        public static System.Type InterfaceType
        {
            get { return typeof(IImplWellCurvesOperation); }
        }


        #region FlowratePoints

        /// <summary>
        /// Public property FlowratePoints
        /// </summary>
        [Description("")]
        [DefaultValue(30)]
        public int FlowratePoints
        {
            get { return this.Impl.FlowratePoints; }
            set 
            {
                Util.WriteAccess(this);
                this.Impl.FlowratePoints = value;
            }
        }
#endregion
        /// <summary>
        /// Gets the null object.
        /// </summary>
        /// <value>
        /// The null object.
        /// </value>
        public virtual WellCurvesOperation NullObject
        {
            get { return this.FacadeAccessor.Host.Admin.ToFacade<WellCurvesOperation>(null); }
        }

        /// <summary>
        /// Gets the attribute value.
        /// </summary>
        /// <param name="dict">The dictionary.</param>
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            dict.Add("FlowratePoints", me => (me as WellCurvesOperation).FlowratePoints);
            if (!dict.ContainsKey("DurableId"))
            {
                dict.Add("DurableId", me => (me as WellCurvesOperation).DurableId);
            }
            base.GetAttributeValue(dict);
        }

        /// <summary>
        /// Called when [uncache].
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
        }

        /// <summary>
        /// Sets the attribute value.
        /// </summary>
        /// <param name="dict">The dictionary.</param>
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            dict["FlowratePoints"] = (me, value) => (me as WellCurvesOperation).FlowratePoints = (int)value;
            base.SetAttributeValue(dict);
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object" />, is equal to this instance.
        /// </summary>
        /// <param name="o">The <see cref="System.Object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object o)
        {
            var item = o as WellCurvesOperation;
            if ((o != null) && (item == null))
                return false;
            return this == item;
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode()
        {
            return this.DurableId.GetHashCode();
        }

        /// <summary>
        /// Implements the operator ==.
        /// </summary>
        /// <param name="wellCurvesOperation1">The well curves operation1.</param>
        /// <param name="wellCurvesOperation2">The well curves operation2.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator ==(WellCurvesOperation wellCurvesOperation1, WellCurvesOperation wellCurvesOperation2)
        {
            return OperatorEqualEqualHelper(wellCurvesOperation1, wellCurvesOperation2);
        }


        /// <summary>
        /// Implements the operator !=.
        /// </summary>
        /// <param name="wellCurvesOperation1">The well curves operation1.</param>
        /// <param name="wellCurvesOperation2">The well curves operation2.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator !=(WellCurvesOperation wellCurvesOperation1, WellCurvesOperation wellCurvesOperation2)
        {
            return ! (wellCurvesOperation1 == wellCurvesOperation2);
        }


        /// <summary>
        /// A helper class for isolating parmeter creation.
        /// Used to pass in creation parameters using Client-side ODT embedded PropertyGrid.
        /// </summary>
        /// <seealso cref="Velroren.Production.Engineering.Model.Infrastructure.Hosting.ICreateArgs" />
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public class WellCurvesOperationCreateArgs : ICreateArgs
        {
            string m_Name;
            /// <summary>
            /// Gets or sets the name.
            /// </summary>
            /// <value>
            /// The name.
            /// </value>
            public string name
            {
                get { return m_Name; }
                set { m_Name = value; }
            }
        }
    }
}
