/*
 * Compares database connection descriptors for hashed collections: values that
 * DbConnectionInfo.IsNullOrUnknown flags all match each other, and any other values match via
 * IsEquivalentTo.
 */
using NORVOTOR.Data;
using System.Collections.Generic;

namespace NORVOTOR.Data
{
	public class DbConnectionInfoEqualityComparer : IEqualityComparer<DbConnectionInfo>
	{
		public bool Equals(DbConnectionInfo x, DbConnectionInfo y)
		{
			if (DbConnectionInfo.IsNullOrUnknown(x) && DbConnectionInfo.IsNullOrUnknown(y))
			{
				return true;
			}
			else if (DbConnectionInfo.IsNullOrUnknown(x) || DbConnectionInfo.IsNullOrUnknown(y))
			{
				return false;
			}
			else
			{
				return x.IsEquivalentTo(y);
			}
		}
		public int GetHashCode(DbConnectionInfo obj)
		{
			if (DbConnectionInfo.IsNullOrUnknown(obj))
			{
				// All null or unknown values share this one hash, which lets Equals treat them as
				// equal.
				return string.Empty.GetHashCode();
			}
			else
			{
				return obj.ConnectionString.GetHashCode();
			}
		}
	}
}
