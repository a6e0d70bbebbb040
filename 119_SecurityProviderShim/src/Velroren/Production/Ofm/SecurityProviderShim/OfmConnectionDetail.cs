/*
 * Holds a connection's name, type, server, user name and password as a data contract that can be
 * serialized, with SerializableSecureString registered as a known type because Password is
 * declared only by its interface. Each property setter stores the value and then raises
 * PropertyChanged through RaisePropertyChanged, without checking whether the value actually
 * changed. Equality compares the four string properties against any IConnectionDetail, treating
 * null and empty strings as the same, and ignores the password.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using Velroren.Production.Ofm.SecurityProviderInterfaces;

namespace Velroren.Production.Ofm.SecurityProviderShim
{
    [KnownType(typeof(SerializableSecureString))]
    [DataContract]
    public class OfmConnectionDetail : INotifyPropertyChanged, IConnectionDetail
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string name)
        {
            // Copying the handler into a local means a subscriber removing itself between the null
            // check and the call cannot leave a null delegate to invoke.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        private string connectionName;

        [DataMember]
        public string ConnectionName
        {
            get
            {
                return connectionName;
            }
            set
            {
                connectionName = value;
                RaisePropertyChanged("ConnectionName");
            }
        }

        private string connectionType;

        [DataMember]
        public string ConnectionType
        {
            get
            {
                return connectionType;
            }
            set
            {
                connectionType = value;
                RaisePropertyChanged("ConnectionDetail");
            }
        }

        private string serverName;

        [DataMember]
        public string ServerName
        {
            get
            {
                return serverName;
            }
            set
            {
                serverName = value;
                RaisePropertyChanged("ServerName");
            }
        }

        private string userName;

        [DataMember]
        public string UserName
        {
            get
            {
                return userName;
            }
            set
            {
                userName = value;
                RaisePropertyChanged("UserName");
            }
        }

        private ISerializableSecureString password;

        [DataMember]
        public ISerializableSecureString Password
        {
            get
            {
                return password;
            }
            set
            {
                password = value;
                RaisePropertyChanged("Password");
            }
        }

        public override bool Equals(object obj)
        {
            // Any IConnectionDetail implementation can compare equal, not only this class; null or
            // an object of another type returns false.
            IConnectionDetail other = obj as IConnectionDetail;

            if ( other == null )
            {
                return false;
            }

            // Password takes no part in the comparison, so two details that differ only in
            // password are equal.
            bool result = StringsComparasionIncludingNull(this.ConnectionName, other.ConnectionName) &&
                          StringsComparasionIncludingNull(this.ConnectionType, other.ConnectionType) &&
                          StringsComparasionIncludingNull(this.ServerName, other.ServerName) &&
                          StringsComparasionIncludingNull(this.UserName, other.UserName);
                          
            return result;
        }

        private bool StringsComparasionIncludingNull(string rhs, string lhs)
        {
            // For example, null against "" falls through to the last line and returns true, "a"
            // against "" returns false, and two non-empty strings use case-sensitive ordinal
            // equality.
            if ( (!string.IsNullOrEmpty(rhs)) && (!string.IsNullOrEmpty(lhs)) )
            {
                return rhs == lhs;
            }
            return string.IsNullOrEmpty(rhs) && string.IsNullOrEmpty(lhs);
        }
    }
}
