using System;
using System.Collections.Generic;
using NativeMessage = Velroren.PVTToolbox.Common.Message;

namespace Velroren.Production.PVTToolboxWrapper
{
    public partial class ErrorReport
    {
        /// <summary>Copies of all the report's messages, in the order they were added.</summary>
        public unsafe List<Message> GetAll()
        {
            var messages = new List<Message>();
            int count = Module1.ErrorReport_Count(m_pvtToolboxErrorReport);
            for (int i = 0; i < count; i++)
            {
                NativeMessage native;
                Module1.ErrorReport_Get(m_pvtToolboxErrorReport, i, &native);
                try
                {
                    messages.Add(new Message(&native));
                }
                finally
                {
                    Module1.delete_m_pvtToolboxMessage(&native);
                }
            }
            GC.KeepAlive(this);
            return messages;
        }

        public List<Message> GetErrors()
        {
            return GetAll().FindAll(m => m.type == pvtEnumErrorType.pvtERRORTYPE_ERROR);
        }

        public List<Message> GetWarnings()
        {
            return GetAll().FindAll(m => m.type == pvtEnumErrorType.PVTTOOLBOX_ERROR_WARNING);
        }

        /// <summary>The messages that are neither errors nor warnings.</summary>
        public List<Message> GetInformation()
        {
            return GetAll().FindAll(m => m.type != pvtEnumErrorType.pvtERRORTYPE_ERROR && m.type != pvtEnumErrorType.PVTTOOLBOX_ERROR_WARNING);
        }
    }
}
