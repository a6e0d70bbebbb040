// Written for the build: the in-memory involved entity that ResultImpl holds (the result service
// creates it, the results database reads it back), in the pattern of DataItemImpl beside it: the
// values it is made with, its result (SetParent), no store columns, and no changes.
namespace Velroren.Production.Engineering.Model.StandardDomain.ImplBase
{
    using System;
    using System.IO;
    using JetBrains.Annotations;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;

    public class InvolvedEntityImpl : AbstractImpl, IImplInvolvedEntity
    {
        private readonly string _entityId;
        private readonly string _entityType;
        private IImplResult _result;

        public InvolvedEntityImpl([NotNull] IImplAccessor accessor, [NotNull] INuDataSource dataSource, [NotNull] string uniqueId,
            string entityId, string entityType)
            : base(accessor, dataSource, uniqueId)
        {
            _entityId = entityId;
            _entityType = entityType;
        }

        /// <summary>Places the entity in its result.</summary>
        public void SetParent(IImplResult result)
        {
            _result = result;
        }

        public override Type InterfaceType
        {
            get { return typeof(IImplInvolvedEntity); }
        }

        public Stream EntityData
        {
            get { throw new NotImplementedException(); }
        }

        public string EntityId
        {
            get { return _entityId; }
            set { ThrowCannotModifyResults(); }
        }

        public string EntityType
        {
            get { return _entityType; }
            set { ThrowCannotModifyResults(); }
        }

        public int Id
        {
            get { throw new NotImplementedException(); }
            set { ThrowCannotModifyResults(); }
        }

        public DateTime InsertDate
        {
            get { throw new NotImplementedException(); }
            set { ThrowCannotModifyResults(); }
        }

        public string InsertUser
        {
            get { throw new NotImplementedException(); }
            set { ThrowCannotModifyResults(); }
        }

        public IImplResult Result
        {
            get { return _result; }
            set { ThrowCannotModifyResults(); }
        }

        public IImplTaskExecution TaskExecution
        {
            get { return _result?.TaskExecution; }
            set { ThrowCannotModifyResults(); }
        }

        public DateTime UpdateDate
        {
            get { throw new NotImplementedException(); }
            set { ThrowCannotModifyResults(); }
        }

        public string UpdateUser
        {
            get { throw new NotImplementedException(); }
            set { ThrowCannotModifyResults(); }
        }

        public bool Equals(IImplInvolvedEntity other)
        {
            return other != null
                   && ReferenceEquals(other.DataSource, DataSource)
                   && string.CompareOrdinal(other.UniqueId.ToString(), UniqueId.ToString()) == 0;
        }
    }
}
