using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Boundary node.
    /// </summary>
    [Serializable]    
    [ExcludeFromCodeCoverage]
    [Description("")]
    public class BoundaryNode: Equipment, IBoundaryNode
    {
        #region Constructors

        internal BoundaryNode(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        internal BoundaryNode(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        {
        }
        #endregion Constructors

        #region Properties
        private IImplBoundaryNode impl
        {
            get
            {
                return (IImplBoundaryNode)this.Implementation;
            }
        }
        #endregion Properties

        #region Operators

		/// <summary>Tests two instances for equality.</summary>
        /// <param name="boundaryNode1">A BoundaryNode instance to compare</param>
        /// <param name="boundaryNode2">A BoundaryNode instance to compare</param>
        /// <returns>True - if boundaryNode1 and boundaryNode2 are equal</returns>
        public static bool operator ==(BoundaryNode boundaryNode1, BoundaryNode boundaryNode2)
        {
            return OperatorEqualEqualHelper(boundaryNode1, boundaryNode2);
        }

        /// <summary>Tests two instances for non-equality.</summary>
        /// <param name="boundaryNode1">A BoundaryNode instance to be compared</param>
        /// <param name="boundaryNode2">A BoundaryNode instance to be compared</param>
		/// <returns>True - if boundaryNode1 and boundaryNode2 are not equal</returns>
        public static bool operator !=(BoundaryNode boundaryNode1, BoundaryNode boundaryNode2)
        {
            return !(boundaryNode1 == boundaryNode2);
        }

        #endregion Operators
    
        #region Methods

        /// <summary>Determines if two facade instances are the same.</summary>
		///  <param name="o">The object to be compared with this instance</param>
		/// <returns>true if the instances are the same, false if not.</returns>		
        public override bool Equals(object o)
        {
            BoundaryNode boundaryNode = o as BoundaryNode;
            if (o != null && boundaryNode == null)
            {
                return false;
            }
            else
            {
                return this == boundaryNode;
            }
        }

        /// <summary>Overridden GetHashCode</summary>
        public override int GetHashCode()
        {
            return DurableId.GetHashCode();
        }

        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
                if (!dict.ContainsKey("DurableId"))
                {
                    dict.Add("DurableId", me => (me as OdtDomainObjectBase).DurableId);
                }
                base.GetAttributeValue(dict);
        }

        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            base.SetAttributeValue(dict);
        }

        protected override void OnUncache()
        {
            base.OnUncache();
        }

        #endregion Methods
    
        #region Nested Types

        [ExcludeFromCodeCoverage]
        public class BoundaryNodeCreateArgs : ICreateArgs
        {
            private string m_Name;

            /// <summary>Name.</summary>
			public string name { get { return m_Name; } set { m_Name = value; } }
        }

        #endregion Nested Types
    
        #region Static
        public static Type InterfaceType
        {
            get
            {
                return typeof(IImplBoundaryNode);
            }
        }
        #endregion Static

        #region Other
		public virtual BoundaryNode NullObject
		{
			get
			{
				return FacadeAccessor.Host.Admin.ToFacade<BoundaryNode>(null);
			}
		}
        #endregion Other
    }
}
