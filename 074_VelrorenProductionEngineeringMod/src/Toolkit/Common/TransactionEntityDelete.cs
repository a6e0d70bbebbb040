/*
 * Records that an object, given by its durable id and entity definition, was deleted in a
 * transaction. TransactionRecord keeps one such entry per id and calls its Redo and Undo grouped
 * by source.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;


namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
	public class TransactionEntityDelete : TransactionEntityItemChangeBase
	{
        public readonly DurableId AffectedObjectId;
        public readonly IEntityDefinition Entity;

        /// <summary>
        /// Internal, so entries come from TransactionRecord.AddEntityDelete, which keeps only the
        /// first one added for an id.
        /// </summary>
        internal TransactionEntityDelete(DurableId affectedObjectId, IEntityDefinition entity)
        {
            AffectedObjectId = affectedObjectId;
            Entity = entity;
        }
        internal void Redo(INuDataSource dataSource)
        {
        }
        internal void Undo(INuDataSource dataSource)
        {
        }

	}
}
