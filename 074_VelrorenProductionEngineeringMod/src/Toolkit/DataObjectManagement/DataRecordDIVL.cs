using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Connection;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement
{
	//
	//	This class lets one open an IDataReader and access the values for a column 
	//	by index based on the operands that have been specified for the query. 
	//	The IDataReader does not need to be saved for this to work.
	//
	public class DataRecordDIVL : IDirectlyIndexableValueList
	{
		private DbDataReader m_DataRecord = null;
		private IList<IOperand> m_Operands = null;
		private AbstractDataSourceServiceProvider m_Provider;

		/// <summary>
		/// A record that is not a DbDataReader is stored as null, and the provider then receives
		/// null.
		/// </summary>
		public DataRecordDIVL(IDataRecord dataRecord, IList<IOperand> operands, AbstractDataSourceServiceProvider provider)
		{
			m_DataRecord = dataRecord as DbDataReader;
			m_Operands = operands;
			m_Provider = provider;
		}

		public object GetValue(int index)
		{
			// The operand at the same position supplies the type for converting the column, so
			// operands must be listed in select column order.
			return m_Provider.GetValue(m_DataRecord, index, m_Operands[index].DataType);
		}
	}
}
