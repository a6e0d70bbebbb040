using System;
using System.IO;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;

namespace Velroren.Production.Engineering.WebApiHost
{
    /// <summary>
    /// The host's command line: the model file to serve (the one argument that is no flag, as
    /// the client passes it) and the flags -port:N (0, the default, takes a free port), -nocache,
    /// -inmemory (results kept in memory), -parent:PID, -appname:NAME and -appversion:X.Y. A flag
    /// it does not know, a value it cannot read, a missing or second model, or a model file that
    /// does not exist is reported to the status and makes the flags invalid.
    /// </summary>
    internal class StartupFlagsService : IStartupFlagsService
    {
        public StartupFlagsService(string[] args, IStatus status)
        {
            IsValid = true;
            ParentId = -1;
            foreach (var arg in args)
            {
                if (!arg.StartsWith("-"))
                {
                    if (ModelPath != null)
                    {
                        Invalid(status, "More than one model given: " + ModelPath + ", " + arg);
                    }
                    ModelPath = arg;
                    continue;
                }

                var separator = arg.IndexOf(':');
                var name = (separator < 0 ? arg : arg.Substring(0, separator)).ToLowerInvariant();
                var value = separator < 0 ? null : arg.Substring(separator + 1);
                int number;
                Version version;
                switch (name)
                {
                    case "-nocache":
                        NoCache = true;
                        break;
                    case "-inmemory":
                        InMemoryStore = true;
                        break;
                    case "-port" when int.TryParse(value, out number) && number >= 0 && number <= 65535:
                        Port = number;
                        break;
                    case "-parent" when int.TryParse(value, out number):
                        ParentId = number;
                        break;
                    case "-appname" when !string.IsNullOrEmpty(value):
                        AppName = value;
                        break;
                    case "-appversion" when Version.TryParse(value, out version):
                        AppVersion = version;
                        break;
                    default:
                        Invalid(status, "Unknown flag or value: " + arg);
                        break;
                }
            }

            if (ModelPath == null)
            {
                Invalid(status, "No model given");
            }
            else if (!File.Exists(ModelPath))
            {
                Invalid(status, "The model " + ModelPath + " does not exist");
            }
        }

        public bool InMemoryStore { get; }

        public bool NoCache { get; }

        public bool IsValid { get; private set; }

        public int ParentId { get; }

        public int Port { get; }

        public Version AppVersion { get; }

        public string AppName { get; }

        public string ModelPath { get; }

        private void Invalid(IStatus status, string message)
        {
            status.SignalError(message);
            IsValid = false;
        }
    }
}
