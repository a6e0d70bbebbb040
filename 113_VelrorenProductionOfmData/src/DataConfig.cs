/*
 * Keeps per-call data-layer settings in the runtime call context rather than in static fields, so
 * each thread or logical call sees its own values. TransactionType uses its own slot. AppId,
 * Tracing and ClientType share one DataConfigData object in the "DataConfigData" slot; each setter
 * reads that object, creates it if missing, changes one field and stores it back. Getters return
 * defaults when nothing is stored: TransactionServer, null, false and Unknown. The nested
 * CallContext class forwards to System.Runtime.Remoting.Messaging.CallContext, and because of its
 * name it is the class the properties here call.
 */
using System;
using System.Runtime.Remoting.Messaging;

namespace Velroren.Production.Ofm.Data
{
    public sealed class DataConfig
    {
        public static TransactionMethod TransactionType
        {
            get
            {
                object iTransactionType = CallContext.GetData("transactionType");
                if (iTransactionType != null)
                    return (TransactionMethod)iTransactionType;
                // When this context has nothing stored, the result is TransactionServer.
                return TransactionMethod.TransactionServer;
            }
            // The boxed enum is stored directly and is not ILogicalThreadAffinative, unlike
            // DataConfigData, so it is not carried to threads started from this one.
            set { CallContext.SetData("transactionType", value); }
        }

        public static string AppId
        {
            get
            {
                // The cast throws InvalidCastException if anything other than a DataConfigData was
                // stored under this slot name.
                DataConfigData data = (DataConfigData)CallContext.GetData("DataConfigData");
                if (data == null)
                    return null;
                else
                    return data.AppId;
            }
            set
            {
                // Reading the existing object first preserves the other two settings, because all
                // three live in the same shared instance.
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

        /// <summary>
        /// All three values travel together in one object. Serializable lets it be serialized when
        /// the call context crosses an application domain or remoting boundary.
        /// </summary>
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
            /// The values live in the runtime's call context, so they are scoped to the calling
            /// thread; DataConfigData, being ILogicalThreadAffinative, also flows to the threads
            /// and work items started from it.
            /// </summary>
            private CallContext()
            {
            }

            public static void FreeNamedDataSlot(string name)
            {
                // A null name is ignored rather than passed on to the runtime.
                if (name != null)
                    System.Runtime.Remoting.Messaging.CallContext.FreeNamedDataSlot(name);
            }

            public static object GetData(string name)
            {
                return System.Runtime.Remoting.Messaging.CallContext.GetData(name);
            }

            public static void SetData(string name, object data)
            {
                System.Runtime.Remoting.Messaging.CallContext.SetData(name, data);
            }
        }
    }
}
