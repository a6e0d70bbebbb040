namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

    /// <summary>
    /// The base of the implementation objects stored in a Seabed data source.
    /// </summary>
    public abstract class SeabedDOGObject : AbstractDOGObject, IVersionableImpl
    {
        /// <summary>Tells how a reference held in a field is followed when an object is cloned.</summary>
        public delegate ChasingTechnique CloningChaseTechnique(string fieldName, object cloningContext);

        // The constructors the domain model's implementations call (see AbstractDOGObject).
        protected SeabedDOGObject()
        {
        }

        protected SeabedDOGObject(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initNameValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initNameValuePairs)
        {
        }

        protected SeabedDOGObject(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        /// <summary>Sets an optional double column.</summary>
        protected void PutDouble(IDictionaryObjectEx dataObject, string col, double inputValue)
        {
            PutDouble(dataObject, col, inputValue, false);
        }

        /// <summary>Sets an optional integer column.</summary>
        protected void PutInt(IDictionaryObjectEx dataObject, string col, int inputValue)
        {
            PutInt(dataObject, col, inputValue, false);
        }

        /// <summary>Sets an optional string column of any length.</summary>
        protected void PutString(IDictionaryObjectEx dataObject, string col, string inputValue)
        {
            PutString(dataObject, col, inputValue, false, 0);
        }

        // Versioning (IVersionableImpl, driven by ImplVersionVisitor): each implementation that can
        // be versioned overrides MakeNewVersion to create its copy and ExecuteOnDomainObjectFields
        // to carry its references over.
        public string Version
        {
            get { return VersionInfo; }
            set { VersionInfo = value; }
        }

        public virtual IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
        {
            throw new global::System.NotSupportedException(GetType().Name + " cannot be versioned.");
        }

        public virtual IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
        {
            return implVersion;
        }

        /// <summary>
        /// The rule for a reference held in a field: the cloning context decides when it is such a
        /// rule itself; otherwise the copy refers to the same object.
        /// </summary>
        public CloningChaseTechnique GetCloningRule
        {
            get
            {
                return (fieldName, cloningContext) => cloningContext is CloningChaseTechnique rule
                    ? rule(fieldName, cloningContext)
                    : ChasingTechnique.ShallowCopy;
            }
        }

        public bool IsForeignDataSource(INuDataSource destinationDataSource)
        {
            return !ReferenceEquals(destinationDataSource, DataSource);
        }
    }
}
