/*
 * Sends optimizer engine messages to two places, the context logger and an output callback from
 * the caller, after checking each one against a list of filter predicates.
 * WriteMessagesToMessageCenter builds a map from severity to handler. The handlers use the
 * caller's context and callback. It runs each message through FilterMessage and then calls the
 * handler for that message's severity.
 */
using JetBrains.Annotations;
using Velroren.Production.EngineService;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Optimizer
{
    public static class OptimizerMessageWriter{
        private static bool IsNotHideMarshalledReferenceDepth(MessageItem message) {
            if (message.message.Contains("Cannot serialize messages with reference depth greater than"))
                return false;
            return true;
        }

        /// <summary>
        /// A message is written only if every predicate here returns true for it. Add new filters
        /// to this list.
        /// </summary>
        private static List<Func<MessageItem, bool>> filter =
            new List<Func<MessageItem, bool>>
            {
                IsNotHideMarshalledReferenceDepth
                // add new filters here
            };
        
        public static bool WriteMessagesToMessageCenter(IList<MessageItem> messages, string context, Action<string> engineOutputLogger)
        {
            // Only the error handler sets this to false, so only an ES_ERROR message that passes
            // filtering makes the result false. Fatal messages leave it true.
            var ret = true;
            // Diagnostic messages are dropped. Info and warning messages are tagged only on the
            // callback. Errors get "[err] " on both outputs, and fatal messages get no tag.
            var mesageColector = new Dictionary<MessageType, Action<string>>{
                { MessageType.ES_DIAGNOSTIC, (string s) => {} },
                { MessageType.ES_INFO, (s) =>
                    {
                      ContextCoreLogger.Info(s, context);
                      engineOutputLogger("[info] " + s);
                    }
                },
                { MessageType.ES_WARNING, (s) =>
                    {
                        ContextCoreLogger.Warn(s, context);
                        engineOutputLogger("[warn] " + s);
                    }
                },
                { MessageType.ES_ERROR, (s) =>
                    {
                        ContextCoreLogger.Error("[err] " + s, context);
                        engineOutputLogger("[err] " + s);
                        ret = false;
                    }
                },
                { MessageType.ES_FATAL, (s) => {
                    ContextCoreLogger.Error(s, context);
                    engineOutputLogger(s);
                  }
                }
            };
            foreach (var message in messages)
            {
                if (!FilterMessage(message))
                    continue;

                // If a severity has no entry in the map, the indexer throws KeyNotFoundException.
                mesageColector[message.severity](message.message);
            }

            return ret;
        }

        private static bool FilterMessage(MessageItem message)
        {
            // The loop stops at the first predicate that rejects the message, and the dropped text
            // still goes to NuLogger at info level. An empty filter list keeps every message.
            foreach (var f in filter)
            {
                if (!f(message))
                {
                    NuLogger.Info(message.message);
                    return false;
                }
            }

            return true;
        }

    }
}
