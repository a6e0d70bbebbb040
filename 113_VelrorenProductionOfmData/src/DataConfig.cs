using System;
using System.Runtime.Remoting.Messaging;
using System.Collections.Generic;

namespace Velroren.Production.Ofm.Data
{
    public sealed class DataConfig
    {
        /// <summary>
        /// Defaults to TransactionServer when it was never set.
        /// </summary>
        public static TransactionMethod TransactionType
        {
            get
            {
                object iTransactionType = CallContext.GetData("transactionType");
                if (iTransactionType != null)
                    return (TransactionMethod)iTransactionType;
                return TransactionMethod.TransactionServer;
            }
            set { CallContext.SetData("transactionType", value); }
        }

        public static string AppId
        {
            get
            {
                DataConfigData data = (DataConfigData)CallContext.GetData("DataConfigData");
                if (data == null)
                    return null;
                else
                    return data.AppId;
            }
            // The setters read, change and store back the shared DataConfigData. Two threads doing
            // this at once can lose an update.
            set
            {
                DataConfigData data = (DataConfigData)CallContext.GetData("DataConfigData");
                if (data == null)
                    data = new DataConfigData();
                data.AppId = value;
                CallContext.SetData("DataConfigData", data);
            }
        }

        public static bool Tracing
        {
            get
            {
                DataConfigData data = (DataConfigData)CallContext.GetData("DataConfigData");
                if (data == null)
                    return false;
                else
                    return data.Tracing;
            }
            set
            {
                DataConfigData data = (DataConfigData)CallContext.GetData("DataConfigData");
                if (data == null)
                    data = new DataConfigData();
                data.Tracing = value;
                CallContext.SetData("DataConfigData", data);
            }
        }

        public static ClientTypeEnum ClientType
        {
            get
            {
                DataConfigData data = (DataConfigData)CallContext.GetData("DataConfigData");
                if (data == null)
                    return ClientTypeEnum.Unknown;
                else
                    return data.ClientType;
            }
            set
            {
                DataConfigData data = (DataConfigData)CallContext.GetData("DataConfigData");
                if (data == null)
                    data = new DataConfigData();
                data.ClientType = value;
                CallContext.SetData("DataConfigData", data);
            }
        }

        [Serializable]
        internal class DataConfigData : ILogicalThreadAffinative
        {
            public string AppId = null;
            public bool Tracing = false;
            public ClientTypeEnum ClientType = ClientTypeEnum.Unknown;
            public DataConfigData()
            { }
        }

        [Serializable]
        internal sealed class CallContext
        {
            /// <summary>
            /// This store is one static dictionary shared by every thread. In spite of the name,
            /// nothing is scoped to a call or thread, and Dictionary is not synchronised.
            /// </summary>
            private static Dictionary<string, object> datastore = new Dictionary<string, object>();

            private CallContext()
            {
            }

            public static void FreeNamedDataSlot(string name)
            {
                if (name != null)
                    datastore.Remove(name);
            }

            public static object GetData(string name)
            {
                object data;
                if (!datastore.TryGetValue(name, out data))
                    data = null;
                return data;
            }

            public static void SetData(string name, object data)
            {
                datastore[name] = data;
            }
        }
    }
}
