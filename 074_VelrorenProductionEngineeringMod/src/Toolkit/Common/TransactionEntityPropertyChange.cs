/*
 * Holds the before and after value of one attribute of one object. Redo writes NewValue and Undo
 * writes OldValue through the data source cache.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;


namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
	public class TransactionEntityPropertyChange : TransactionEntityItemChangeBase
	{
        public readonly IAttributeDefinition Attribute;
        public readonly string PropertyName;
        public readonly object OldValue;
        /// <summary>
        /// Settable inside the assembly so that later writes in the same transaction can update it
        /// while OldValue stays fixed.
        /// </summary>
        public object NewValue { get; internal set; }

        public TransactionEntityPropertyChange(IAttributeDefinition attribute, string propertyName, object oldValue, object newValue)
        {
            Attribute = attribute;
            PropertyName = propertyName;
            OldValue = oldValue;

            NewValue = newValue;
        }

        internal void Redo(INuDataSource dataSource, IDictionaryObjectEx dataObject)
        {
            // The cast throws InvalidCastException if the source is not an OdtDataSource. The
            // write is keyed by Attribute.Name, not by PropertyName.
            var ds = (OdtDataSource)dataSource;
            ds.Cache.Set(dataObject, Attribute.Name, NewValue);
        }

        internal void Undo(INuDataSource dataSource, IDictionaryObjectEx dataObject)
        {
            var ds = (OdtDataSource)dataSource;
            ds.Cache.Set(dataObject, Attribute.Name, OldValue);
        }
    }
}
