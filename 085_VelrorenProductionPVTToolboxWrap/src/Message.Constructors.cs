using System;
using NativeMessage = Velroren.PVTToolbox.Common.Message;

namespace Velroren.Production.PVTToolboxWrapper
{
    public partial class Message
    {
        /// <summary>
        /// A message of the given type, code, id and text, over its own native message.
        /// </summary>
        public unsafe Message(pvtEnumErrorType type, pvtEnumErrorCode code, int id, string message)
        {
            this.type = type;
            this.code = code;
            this.id = id;
            this.message = message ?? "";
            m_pvtToolboxMessage = NewNative(type, code, id, this.message);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Copies a native message; the caller keeps the given one.
        /// </summary>
        public unsafe Message(NativeMessage* ptrPVTToolboxMessage)
            : this((pvtEnumErrorType)Module1.GetMessageType(ptrPVTToolboxMessage),
                   (pvtEnumErrorCode)Module1.GetMessageCode(ptrPVTToolboxMessage),
                   Module1.GetMessageId(ptrPVTToolboxMessage),
                   Module1.GetMessageText(ptrPVTToolboxMessage))
        {
        }

        private static unsafe NativeMessage* NewNative(pvtEnumErrorType type, pvtEnumErrorCode code, int id, string text)
        {
            NativeMessage* memory = (NativeMessage*)Module1.@new((UInt64)sizeof(NativeMessage));
            bool constructed = false;
            try
            {
                NativeMessage* created = memory != null ? Module1.new_m_pvtToolboxMessage(memory, (int)type, (int)code, id, text) : null;
                constructed = true;
                return created;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete((void*)memory, (UInt64)sizeof(NativeMessage));
                }
            }
        }
    }
}
