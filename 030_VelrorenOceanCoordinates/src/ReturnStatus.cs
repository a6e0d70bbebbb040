using System.Globalization;

namespace Velroren.Ocean.Coordinates
{
    /// <summary>
    /// A type that describes the outcome and related information of an function or method call.
    /// </summary>
    public class ReturnStatus
    {
        private readonly ReturnStatusCode m_Id;
        private string m_Message;

        /// <summary>
        /// Creates a <see cref="ReturnStatus"/>.
        /// </summary>
        public ReturnStatus(ReturnStatusCode id, string message)
        {
            m_Id = id;
            m_Message = message;
        }

        /// <summary>
        /// Gets the <see cref="ReturnStatusCode"/> of this return status.
        /// </summary>
        public virtual ReturnStatusCode Id
        {
            get { return m_Id; }
        }

        /// <summary>
        /// Gets the <see langword="string"/> with additional information of this return status.
        /// </summary>
        public virtual string Message
        {
            get
            {
                return m_Message;
            }
            set
            {
                // A null message is stored as an empty string. The constructor does not do this,
                // so Message can still be null.
                m_Message = value ?? "";
            }
        }

        /// <summary>
        /// Gets the <see langword="string"/> with full message of this return status.
        /// </summary>
        public virtual string FullMessage
        {
            get
            {
                // The Reason resource is a format of three placeholders, so the result reads as
                // "Id: Message".
                return string.Format(
                    CultureInfo.InvariantCulture,
                    Resources.Reason,
                    this.Id, ": ", this.Message);
            }
        }

        /// <summary>
        /// Check if this instance should be regarded as a successful return status.
        /// </summary>
        /// <returns><see langword="true"/> if indicates success; otherwise, <see langword="false"/>.</returns>
        public bool IsOk()
        {
            return this.m_Id == ReturnStatusCode.Ok
                   || this.m_Id == ReturnStatusCode.Warning;
        }

        /// <summary>
        /// Check if this instance should be regarded as an failed return status.
        /// </summary>
        /// <returns><see langword="true"/> if indicates error; otherwise, <see langword="false"/>.</returns>
        public bool IsError()
        {
            return !this.IsOk();
        }


        /// <summary>
        /// Check if this instance should be regarded as a warning return status.
        /// </summary>
        /// <returns><see langword="true"/> if indicates warning; otherwise, <see langword="false"/>.</returns>
        public bool IsWarning()
        {
            return this.m_Id == ReturnStatusCode.Warning;
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return this.FullMessage;
        }
    }
}
