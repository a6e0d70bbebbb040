/*
 * Accumulates a status log in one string that a view can bind to. Append formats its message with
 * string.Format. With addNewline, which the short overload uses, it prefixes the current time and
 * starts a new line unless the log is empty.
 */
using Velroren.Production.Ofm.Common.ViewModels;
using System;

namespace Velroren.Production.Ofm.PrintManager.ViewModels
{
    /// <summary>
    /// View model for PrintStatus
    /// </summary>
    public class PrintStatusViewModel : ViewModelBase
    {
        #region private members

        private string _printStatus;

        #endregion

        public void Append(string statusMessage, params object[] args)
        {
            Append(true, statusMessage, args);
        }

        public void Append(bool addNewline, string statusMessage, params object[] args)
        {
            string newStatus = string.Format(statusMessage, args);

            if (addNewline)
            {
                newStatus = string.Format("{0}: {1}", DateTime.Now, newStatus);
                // For example, on an empty log the first call gives "time: msg". A second call
                // adds a newline and then "time: msg2". With addNewline false, the text joins the
                // current line without a timestamp.
                PrintStatus += (string.IsNullOrEmpty(PrintStatus) ? String.Empty : Environment.NewLine);
            }
            PrintStatus += newStatus;
        }

        public void Clear()
        {
            PrintStatus = string.Empty;
        }

        public string PrintStatus
        {
            get { return _printStatus; }
            set
            {
                _printStatus = value;
                OnPropertyChanged("PrintStatus");
            }
        }
    }

}
