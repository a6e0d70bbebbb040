/*
 * Supplies three independent text output channels (log, trace and XML), plus helpers for
 * connection strings and case-insensitive list lookup. Each channel is kept in static fields as a
 * file stream, a writer on it and an enable flag. An Init method opens its channel's file,
 * replacing any earlier one, and sets the flag. The matching Write method writes only while the
 * flag is set and both stream and writer exist, flushing after every line. CloseAllOutput shuts
 * the channels and also runs from the finalizer of any Utils instance.
 */
using System;
using System.IO;
using System.Text;
using Microsoft.Win32;
using System.Collections;
using System.Windows.Forms;

namespace Velroren.Production.Ofm.Data
{
    public class Utils
    {
        public const string dbTypeView = "VIEW";
        public const string dbTypeTable = "TABLE";
        public const string dbTypeSynonym = "SYNONYM";

        //destructor			
        ~Utils()
        {
            // CloseAllOutput is static, so collecting any one Utils instance closes the output
            // files shared by all callers.
            CloseAllOutput();
        }
        /// <summary>
        /// Linear, case-insensitive search returning the first match: for ["Alpha", "beta"] and
        /// "BETA" it returns 1. On an empty list the loop never runs and nIdx equals nLen, giving
        /// -1.
        /// </summary>
        public static int IndexFromValue(ArrayList strings, string strSearch)
        {
            int nLen = strings.Count;
            int nIdx;
            for (nIdx = 0; nIdx < nLen; nIdx++)
            {
                if (strSearch.ToLower().CompareTo(strings[nIdx].ToString().ToLower()) == 0)
                {
                    break;
                }
            }

            if (nIdx != nLen)
                return nIdx;

            return -1;
        }
        /// <summary>
        /// Splits on ";" and on the two-character sequence of a double quote followed by a single
        /// quote. It then drops pieces whose trimmed lower-case text starts with a password key and
        /// rejoins the rest with ";". For "DSN=x;UID=u;PWD=p" the result is "DSN=x;UID=u". A
        /// trailing separator survives as an empty piece, so "A=1;" stays "A=1;".
        /// </summary>
        public static string RemovePasswordFromConnection(string value)
        {
            StringBuilder sb = new StringBuilder();
            string[] aTmp = new string[] { ";", "\"'" };

            string[] aPairs = value.Split(aTmp, StringSplitOptions.None);
            foreach (string pair in aPairs)
            {
                string p = pair.Trim().ToLower();
                //remove password attribute - can't eliminate OLEDB:database password because it may have part of the path to a path ensitive database on the end of it
                if (!p.StartsWith("pwd") && !p.StartsWith("password") && !p.StartsWith("jet oledb:database password"))
                {
                    sb.Append(pair);
                    sb.Append(";");
                }
            }

            // Removes the ";" appended after the last kept piece; when nothing is kept the result
            // is empty.
            if (sb.Length > 0)
                sb.Remove(sb.Length - 1, 1);
            return sb.ToString();
        }

        /// <summary>
        /// Uses the same split and keys as RemovePasswordFromConnection and stops at the first key
        /// piece holding "=", so " PWD=Secret " yields "Secret". When no such piece exists, pwd
        /// stays null and the result is false.
        /// </summary>
        public static bool ConnectionStrHasPassword(string value, out string pwd)
        {
            bool bHasPwd = false;
            string[] aTmp = new string[] { ";", "\"'" };

            string[] aPairs = value.Split(aTmp, StringSplitOptions.None);
            pwd = null;
            foreach (string pair in aPairs)
            {
                string p = pair.Trim().ToLower();
                if (p.StartsWith("pwd") || p.StartsWith("password") || p.StartsWith("jet oledb:database password"))
                {
                    int idx;
                    if ((idx = p.IndexOf('=')) > -1)
                    {
                        // The index comes from the trimmed, lowered copy and is applied to the
                        // trimmed pair; the text keeps its original case.
                        pwd = pair.Trim().Substring(idx + 1);
                        bHasPwd = true;
                        break;
                    }
                }
            }

            return bHasPwd;
        }
        public static bool ConnectionNeedsPassword(string strConnection)
        {
            bool bNeedsPwd = false;

            // Upper-casing and removing spaces lets "User Id = scott" match "USERID=". For "User
            // ID=scott;Data Source=db" there is a user and no PASSWORD= or PWD=, so the result is
            // true; "User Id=/" gives false.
            strConnection = strConnection.ToUpper().Replace(" ", "");

            if (strConnection.Contains("USERID=/"))
                bNeedsPwd = false;
            else if (strConnection.Contains("USERID=") && !strConnection.Contains("PASSWORD=") && !strConnection.Contains("PWD="))
                bNeedsPwd = true;

            return bNeedsPwd;
        }

        /// <summary>
        /// Prefixes that WriteXMLLine puts before the node name, chosen by its bStoring flag.
        /// </summary>
        static String _xmlRead = "XML Read: ";
        static String _xmlWrite = "XML Write: ";

        /// <summary>
        /// FileMode.Create truncates an existing file. On failure the error is swallowed and the
        /// writer left null, so WriteLogLine skips writing while LogOutput keeps its earlier value.
        /// </summary>
        public static void InitOutput(string stroutFile)
        {
            if (_Logsw != null)
                _Logsw.Close();

            if (_LogfileStream != null)
                _LogfileStream.Close();

            try
            {
                _LogfileStream = new FileStream(
                    stroutFile,
                    FileMode.Create,
                    FileAccess.Write);
                _Logsw = new StreamWriter(_LogfileStream, Encoding.UTF8);

                LogOutput = true;
            }
            catch (Exception)
            {
                _Logsw = null;
            }
        }
        /// <summary>
        /// Unlike the log and XML channels, a failure here leaves the fields and TraceOutput
        /// unchanged.
        /// </summary>
        public static void InitTraceOutput(string stroutFile)
        {
            if (_TraceSw != null)
                _TraceSw.Close();

            if (_TraceFileStream != null)
                _TraceFileStream.Close();

            try
            {
                _TraceFileStream = new FileStream(
                    stroutFile,
                    FileMode.Create,
                    FileAccess.Write);
                _TraceSw = new StreamWriter(_TraceFileStream, Encoding.UTF8);

                TraceOutput = true;
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Unlike InitOutput, a failure here shows the message in a dialog and then rethrows, so
        /// callers must handle the exception.
        /// </summary>
        public static void InitXMLOutput(string stroutFile)
        {
            if (_XMLsw != null)
                _XMLsw.Close();

            if (_XMLfileStream != null)
                _XMLfileStream.Close();
            try
            {
                _XMLfileStream = new FileStream(
                        stroutFile,
                        FileMode.Create,
                        FileAccess.Write);
                _XMLsw = new StreamWriter(_XMLfileStream, Encoding.UTF8);

                XMLOutput = true;
            }
            catch (Exception ex)
            {
                _XMLsw = null;
                MessageBox.Show(ex.Message);
                throw;
            }
        }

        static FileStream _LogfileStream = null;
        static StreamWriter _Logsw = null;
        static bool _LogOutput = false;

        static FileStream _XMLfileStream = null;
        static StreamWriter _XMLsw = null;
        static bool _XMLOutput = false;

        static FileStream _TraceFileStream = null;
        static StreamWriter _TraceSw = null;
        static bool _TraceOutput = false;

        /// <summary>
        /// The flags can pause and resume a channel without closing its file. Setting one to true
        /// before any Init has no effect, because the stream fields are still null.
        /// </summary>
        public static bool LogOutput
        {
            get { return _LogOutput; }
            set { _LogOutput = value; }
        }
        public static bool XMLOutput
        {
            get { return _XMLOutput; }
            set { _XMLOutput = value; }
        }
        public static bool TraceOutput
        {
            get { return _TraceOutput; }
            set { _TraceOutput = value; }
        }
        /// <summary>
        /// Unlike WriteTraceLine, errors from writing here reach the caller.
        /// </summary>
        public static void WriteLogLine(string str)
        {
            if (_LogOutput && _LogfileStream != null && _Logsw != null)
            {
                _Logsw.WriteLine(str);
                _Logsw.Flush();
                _LogfileStream.Flush();
            }
        }
        public static void WriteTraceLine(string str)
        {
            if (_TraceOutput && _TraceFileStream != null && _TraceSw != null)
            {
                try
                {
                    _TraceSw.WriteLine(str);
                    _TraceSw.Flush();
                    _TraceFileStream.Flush();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Writes two lines, a header then the text: with bStoring true and nodeName "Well" the
        /// header is "XML Write: Well".
        /// </summary>
        public static void WriteXMLLine(string str, bool bStoring, string nodeName)
        {
            if (XMLOutput && _XMLfileStream != null && _XMLsw != null)
            {
                string temp = bStoring ? _xmlWrite : _xmlRead;
                _XMLsw.WriteLine(temp + nodeName);
                _XMLsw.WriteLine(str);
                _XMLsw.Flush();
                _XMLfileStream.Flush();
            }
        }
        /// <summary>
        /// Closes the writer before its stream; the log and XML writers are cleared, so later
        /// writes are skipped until an Init method runs again.
        /// </summary>
        public static void CloseAllOutput()
        {
            if (_Logsw != null)
                _Logsw.Close();
            _Logsw = null;

            // StreamWriter.Close already closes the stream it wraps by default, so this second
            // Close is a harmless repeat.
            if (_LogfileStream != null)
                _LogfileStream.Close();

            if (_TraceSw != null)
                _TraceSw.Close();

            if (_TraceFileStream != null)
                _TraceFileStream.Close();

		    if (_XMLsw != null )
			    _XMLsw.Close();
		    _XMLsw = null;

		    if (_XMLfileStream != null )
			    _XMLfileStream.Close();
	    }
    }
}
