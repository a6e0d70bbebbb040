/*
 * Loads security providers at construction and relays workspace events and connection-string
 * requests to them, returning each result as a JSON status string. The constructor scans a
 * "secondaryproviders" folder beside the shim's own assembly and instantiates every concrete
 * ISecurityProvider type it finds, logging each assembly in its own nested startup region. Each
 * call then runs the providers in discovery order, giving each one an isolated status region. A
 * provider that throws is recorded in its region and removed from the list, so later calls skip
 * it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Diagnostics.Serialization;
using static Velroren.Production.Common.Diagnostics.Status;
using Velroren.Production.Common.Diagnostics.JsonStream;
using Velroren.Production.Ofm.SecurityProviderInterfaces;

namespace Velroren.Production.Ofm.SecurityProviderShim
{
    /// <summary>
    /// Wrapper around security provider methods, the purpose of this is to overcome the limitations of the appDomain
    /// by passing it via appDomain boundaries into a shim that then passes it on to the loaded assemblies
    /// Besides the shim, the assemblies that are loaded are completely ignorant of this mechanism.
    /// </summary>
    public class ProviderShim : MarshalByRefObject
    {
        /// <summary>
        /// Filled once by the constructor and only shrinks afterwards; its order decides which
        /// provider answers TryCompleteConnectionString first.
        /// </summary>
        private readonly List<ISecurityProvider> _providers = new List<ISecurityProvider>();
        /// <summary>
        /// Holds one nested region per assembly file scanned at startup; StartupStatus renders it
        /// as JSON.
        /// </summary>
        private readonly IStatus _startupStatus = new TestingImplementation();

        public ProviderShim()
        {
            // When the folder is absent the shim has no providers, and StartupStatus shows an
            // empty status.
            var providerDirectory = Path.Combine(Path.GetDirectoryName(GetType().Assembly.Location), "secondaryproviders");
            if (!Directory.Exists(providerDirectory)) return;

            foreach (var assemblyFile in Directory.EnumerateFiles(providerDirectory, "*.dll"))
            {
                using (var assemblyRegion = _startupStatus.EnterNestedRegion(assemblyFile, "AssemblyFileType"))
                {
                    // A failure to load the file, list its types or construct one is recorded in
                    // that file's region, and the loop moves on to the next file; providers from
                    // the same assembly that were added before the failure stay in the list.
                    try
                    {
                        var assembly = Assembly.LoadFile(assemblyFile);

                        // Interfaces count as abstract, so only concrete classes pass;
                        // Activator.CreateInstance also needs a public parameterless constructor,
                        // or it throws into the catch below.
                        var providerTypes = from t in assembly.GetTypes()
                            where !t.IsAbstract && t.GetInterfaces().Contains(typeof (ISecurityProvider))
                            select t;

                        foreach (var providerType in providerTypes)
                        {
                            assemblyRegion.SignalMessage(providerType.FullName);
                            _providers.Add((ISecurityProvider) Activator.CreateInstance(providerType));
                        }
                    }
                    catch (Exception e)
                    {
                        assemblyRegion.SignalException(e);
                    }
                }
            }
        }

        public string StartupStatus
        {
            get { return StatusToString(this._startupStatus); }
        }

        public string BeforeOpenWorkspaceFile(
            int workspaceId, string pathToWorkspaceFile)
        {
            var status = new TestingImplementation();
            ForEachProvider((provider, region) =>
                provider.BeforeOpenWorkspaceFile(
                    workspaceId, region, pathToWorkspaceFile), status);
            return StatusToString(status);
        }

        public string AfterOpenWorkspaceFile(
            int workspaceId, bool successfullyOpened)
        {
            var status = new TestingImplementation();
            ForEachProvider((provider, region) =>
                provider.AfterOpenWorkspaceFile(
                    workspaceId, region, successfullyOpened), status);
            return StatusToString(status);
        }

        public string AfterCloseWorkspaceFile(
            int workspaceId, string pathToWorkspaceFile)
        {
            var status = new TestingImplementation();
            ForEachProvider((provider, region) =>
                provider.AfterCloseWorkspaceFile(
                    workspaceId, region, pathToWorkspaceFile), status);
            return StatusToString(status);
        }
        
        /// <summary>
        /// Returns the status JSON together with the first provider's completed secure string, or
        /// null when no provider completes it.
        /// </summary>
        public Tuple<string, SerializableSecureString> TryCompleteConnectionString(int workspaceId,
            Dictionary<string, string> dataSourceProperties, string connectionString)
        {
            var status = new TestingImplementation();
            var toBeRemoved = new List<ISecurityProvider>();
            SerializableSecureString value = null;

            foreach (var provider in _providers)
            {
                SecureString secureString = null;
                // Starts as the outer status so that, if entering the region throws, the exception
                // is signalled there instead of on a null region.
                IStatus region = status;

                try
                {
                    region = status.EnterIsolatedRegion(provider.Name, "ProviderName");
                    if (provider.TryCompleteConnectionString(workspaceId, region,
                        dataSourceProperties, connectionString, out secureString))
                    {
                        value = new SerializableSecureString(secureString);
                        break; //While there is no guarantee that there will not be additional providers, only use the first.
                    }

                    region.Dispose();
                }
                catch (Exception e)
                {
                    toBeRemoved.Add(provider);

                    region.SignalException(e);
                    region.SignalError("ExceptionInvokingProvider");
                }
                finally
                {
                    // Runs on every path, including after the string has been wrapped into value.
                    if (secureString != null)
                    {
                        secureString.Dispose();
                    }
                }
            }

            // Removal waits until after the loop because changing a List while a foreach walks it
            // throws InvalidOperationException.
            foreach (var provider in toBeRemoved)
            {
                _providers.Remove(provider);
            }

            return new Tuple<string, SerializableSecureString>(StatusToString(status), value);
        }

        /// <summary>
        /// Used by the three workspace-event methods; works the same way as
        /// TryCompleteConnectionString, without the early exit.
        /// </summary>
        private void ForEachProvider(Action<ISecurityProvider, IStatus> action, IStatus status)
        {
            var removeIfError = new List<ISecurityProvider>();

            foreach (var provider in _providers)
            {
                IStatus region = status;
                try
                {
                    region = status.EnterIsolatedRegion(provider.Name, "ProviderName");
                    action(provider, region);
                    region.Dispose();
                }
                catch (Exception e)
                {
                    removeIfError.Add(provider);

                    region.SignalException(e);
                    region.SignalError("ExceptionInvokingProvider");
                }
            }

            foreach (var provider in removeIfError)
            {
                _providers.Remove(provider);
            }
        }

        /// <summary>
        /// Realizes the status into a reader, writes it as JSON into a StringBuilder, and closes
        /// the writer before returning the text.
        /// </summary>
        private string StatusToString(IStatus x)
        {
            var reader = StatusReader.Realize(x);

            var @out = new System.Text.StringBuilder();

            var stringWriter = new StringWriter(@out);
            var writer = new JsonWriter(stringWriter);

            StatusJsonSerializer.WriteToJson(reader, writer, Status.DoNothing());

            stringWriter.Close();

            return @out.ToString();
        }
    }
}
