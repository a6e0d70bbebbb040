/*
 * Builds, caches and runs a parameterized SQL INSERT from the table name, insertFields and dbIO
 * held by DBCommon; ExecDML sends the cached text and the caller's values to dbIO.
 */
using System;
using System.Text;

namespace Velroren.Production.Ofm.Data
{
	/*
	 * This class represents SQL "insert" verb.
	 */
	internal sealed class DBInsert : DBCommon
	{
		private string strInsertSql;

		public DBInsert(string strAppId, string strTable) : base(strAppId, strTable)
		{
		}

		internal string InsertSql
		{
			get 
			{
				if (String.IsNullOrEmpty(strInsertSql))
				{
					// Adds one ? marker per insertFields entry; for example, three fields give ",
					// ?, ?, ?", which becomes " ?, ?, ?" once the first comma is dropped.
					StringBuilder sbQuestionMarks = new StringBuilder();
					for (int i = 0; i < insertFields.Length; i++)
					{
						sbQuestionMarks.Append(", ?");
					}
					string strQuestionMarks = sbQuestionMarks.ToString();
					if (strQuestionMarks.Length > 1)
					{
						strQuestionMarks = sbQuestionMarks.ToString().Substring(1); // " ?, ?, ?"
					}

					strInsertSql = "INSERT INTO " + strTableToUpdate + " (" + GetFields(false) + ") VALUES(" + strQuestionMarks + ")";
				}

				return strInsertSql;
			}
		}

		public long ExecDML(object[] updateParams, ref string strError)
		{
			try
			{
				return dbIO.ExecDML(InsertSql, ref strError, updateParams);
			}
			catch (Exception exc)
			{
				// On an exception the text is logged and copied into strError, and -1 is returned
				// in place of dbIO's result.
				string strMsg = "Exception: ExecDML(Insert) - " + InsertSql + " - " + exc.Message;
				Utils.WriteLogLine(strMsg);
				strError = strMsg;
				Console.WriteLine(exc.Message);
			}
			return -1;
		}
	}
}
