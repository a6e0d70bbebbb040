// Stand-in for the managed part of the C++/CLI runtime that 064's Module1 (the module's start-up and
// shut-down code) uses: the <CrtImplementationDetails> types, named d here as in the decompiled
// module. Only the members Module1 names.
using System;
using System.Collections.Generic;

namespace d
{
    public enum Progress
    {
        NotStarted,
        Started,
        Finished
    }

    /// <summary>The module's language-support state, handled through pointers only.</summary>
    public struct LanguageSupport
    {
    }

    /// <summary>The type whose module is this C++/CLI module.</summary>
    public sealed class ThisModule
    {
    }

    public class ModuleLoadException : Exception
    {
        public ModuleLoadException(string message)
            : base(message)
        {
        }

        public ModuleLoadException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    public class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException)
            : base(message, innerException)
        {
            NestedException = nestedException;
        }

        public Exception NestedException { get; }
    }

    /// <summary>Runs the handlers registered by the module when the application domain ends, last first.</summary>
    public sealed class ModuleUninitializer
    {
        public static readonly ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

        private readonly Stack<EventHandler> handlers = new Stack<EventHandler>();

        private ModuleUninitializer()
        {
            AppDomain.CurrentDomain.DomainUnload += Uninitialize;
            AppDomain.CurrentDomain.ProcessExit += Uninitialize;
        }

        public void AddHandler(EventHandler handler)
        {
            lock (handlers)
            {
                handlers.Push(handler);
            }
        }

        private void Uninitialize(object sender, EventArgs e)
        {
            while (true)
            {
                EventHandler handler;
                lock (handlers)
                {
                    if (handlers.Count == 0)
                    {
                        return;
                    }
                    handler = handlers.Pop();
                }
                handler(sender, e);
            }
        }
    }
}
