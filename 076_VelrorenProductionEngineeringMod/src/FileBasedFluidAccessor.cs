namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Diagnostics.CodeAnalysis;
    using JetBrains.Annotations;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    /// <summary>
    /// Provides access to the FileBasedFluid facades by being paired with a specific domain object host.  
    /// </summary>
    /// <remarks>
    /// <para>Each accessor is paired with a specific domain object host, and lets you get hold of either facade wrappers
    /// for domain objects or begin queries.</para>
    /// <para>The accessor is defined by the domain model in which it resides.  There is a link between domain objects (actually,
    /// the impl) in a model and the host for that domain model.  You can get the facade for a domain object from within a 
    /// scope over any host: an accessor is a coupling of the domain object defined in a specific domain model, and 
    /// a specific host.  A host sets the identity of the data source up that is capable of delivering a particular
    /// domain object.</para>
    /// </remarks>
    [ExcludeFromCodeCoverage]
    [Description("Facade accessor for FileBasedFluid")]
    public partial class FileBasedFluidAccessor : global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<FileBasedFluid, IImplFileBasedFluid>
    {
        private FileBasedFluidAccessor(IDomainObjectHost host)
            : base(host)
        {
        }

        // The key of a file-based fluid: the name of the fluid file.
        internal static readonly string[] FileBasedFluidPKAttributeNames = { "FluidFileName" };
        protected override IList<Type> ImmediateSubtypes
        {
            get { return new Type[] {typeof (MFLFluid), typeof (PVTFluid)}; }
        }
        internal static FileBasedFluidAccessor CreateAccessor(IDomainObjectHost host)
        {
            return new FileBasedFluidAccessor(host);
        }
        public static FileBasedFluidAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (FileBasedFluidAccessor)Accessor<FileBasedFluid, IImplFileBasedFluid>.GetFacadeAccessor(host);
        }
        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }
        public override FileBasedFluid Materialize(IImplFileBasedFluid domainObjectImpl)
        {
            if (((IDomainObjectImpl)domainObjectImpl).IsGood)
            {
                throw new InvalidOperationException("ex.inf");
            }
            return new NullFileBasedFluid(this, domainObjectImpl);
        }
        public ICollection<FileBasedFluid> Query(INuDataSource dataSource, [NotNull] QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }
        public ICollection<FileBasedFluid> Query(INuDataSource dataSource, [NotNull] QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }
        public int QueryCount(INuDataSource dataSource, [NotNull] QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }
        private class NullFileBasedFluid : FileBasedFluid
        {
            [ExcludeFromCodeCoverage]
            public NullFileBasedFluid(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
                : base(accessor, domainObjectImpl)
            {
            }
        }
        /// <summary>
        /// Provides a mechanism for issuing queries in declarative manner given the shape of the domain object.  The parameters
        /// specified are a subset of the class and property parameters to be constrained in the query.  Any properties that
        /// are null when when the query is issued will not be included in the query. As such, queries can be issued using any
        /// of these parameters for any single type of domain object from the class FileBasedFluid.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : global::Velroren.Production.Engineering.Model.StandardDomain.FluidAccessor.QueryCriteria
        {
            public QueryConstraint<string> FluidFileName;
            public QueryConstraint<Stream> FluidData;
        }
    }
}
