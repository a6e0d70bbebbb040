/*
 * Holds an SQL text together with an array of parameter type specifications; the constructor sets
 * both, and their properties can replace either one later.
 */
namespace Velroren.Production.Ofm.Data
{
	/// <summary>
	///		This class contains command specific information.
	/// </summary>
	public class CommandInfo
	{
		public CommandInfo(string sql, string[] paramTypeSpecs)
		{
			this.sql = sql;
			this.paramTypeSpecs = paramTypeSpecs;
		}

		public string Sql
		{
			get { return sql; }
			set { sql = value; }
		}

		public string[] ParamTypeSpecs
		{
			get { return paramTypeSpecs; }
			set { paramTypeSpecs = value; }
		}

		string sql;
		string[] paramTypeSpecs;
	}
}
