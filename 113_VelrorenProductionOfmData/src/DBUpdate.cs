/*
 * Builds, caches and runs a parameterized SQL UPDATE whose SET part comes from GetFields(true) and
 * whose WHERE part puts a ? marker on each paramFields entry; ExecDML sends the text, built on
 * first use, with the caller's values to dbIO.
 */
using System;
using System.Text;

namespace Velroren.Production.Ofm.Data
{
	/* This class represents SQL "update" verb.
	 * Subclase (clase derivada) dela clase DBCommon.
	 */
	internal sealed class DBUpdate : DBCommon
	{
		private string strUpdateSql;

		public DBUpdate(string strAppId, string strTable) : base(strAppId, strTable)
		{
		}

		internal string UpdateSql
		{
			get
			{
				if (String.IsNullOrEmpty(strUpdateSql))
				{
					StringBuilder sbWhereSql = new StringBuilder();
					string strAndKeyword = " And ";
					for (int i = 0; i < paramFields.Length; i++)
					{
						string strParamField;
                        // Oracle names are double-quoted only when they contain a space, while
                        // other database types always get square brackets.
                        if (dbType == DatabaseType.Oracle)
                        {
                            if (paramFields[i].Contains(" "))
								strParamField = "\"" + paramFields[i] + "\""; // double-quotes
							else
								strParamField = paramFields[i];
                        }
						else
							strParamField = "[" + paramFields[i] + "]"; // square brackets
						sbWhereSql.Append(strAndKeyword + strParamField + "=?");
					}
					string strWhereSql = sbWhereSql.ToString();
					if (strWhereSql.Length > 1)
					{
						// Drops the leading " And "; for example, fields A and B on a non-Oracle
						// database give " And [A]=? And [B]=?", which becomes "[A]=? And [B]=?".
						strWhereSql = sbWhereSql.ToString().Substring(strAndKeyword.Length); // Elimina " And " (length=5) al principio
					}

					strUpdateSql = "UPDATE " + strTableToUpdate + " SET " + GetFields(true) + " WHERE " + strWhereSql;
				}

				return strUpdateSql;
			}
		}

		public long ExecDML(object[] updateParams, ref string strError)
		{
			try
			{
				return dbIO.ExecDML(UpdateSql, ref strError, updateParams);
			}
			catch (Exception exc)
			{
				// On an exception the text is logged and returned in strError, and -1 is the
				// result.
				string strMsg = "Exception: ExecDML(update) - " + UpdateSql + " - " + exc.Message;
				Utils.WriteLogLine(strMsg);
				strError = strMsg;
				Console.WriteLine(exc);
			}
			return -1;
		}

	}
}
