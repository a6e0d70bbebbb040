/*
 * Holds the plug-in security level and the trusted-publisher list for the application found under
 * the settings provider's install path, loading them lazily from the provider's XML settings
 * stream. Each public member calls Read first when nothing has been loaded, so values come from
 * the file until they are changed in memory. Changes made through the SecurityLevel setter and the
 * add and remove methods stay in memory until Write. Write reloads the whole settings document,
 * finds or creates the application node, writes the level and publishers into it and saves the
 * document through OpenWrite.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Xml;
using Velroren.Ocean.Core.Configuration;

namespace Velroren.Ocean.Core
{
    class PluginSecurityProvider : IPluginSecurityProvider
    {
        readonly ISettingsProvider settingsProvider;
        /// <summary>
        /// Becomes true only at the end of a Read that found an application node; otherwise every
        /// later access reads the settings again.
        /// </summary>
        bool loaded;
        FileVersionInfo applicationInfo;
        /// <summary>
        /// Level reported when the settings have no application node or no SecurityLevel element.
        /// </summary>
        PluginSecurityLevel securityLevel = PluginSecurityLevel.Low;
        /// <summary>
        /// Trusted publishers keyed by ModuleTrust.Name, so one name holds at most one entry.
        /// </summary>
        readonly Dictionary<string, ModuleTrust> trustsMap = new Dictionary<string, ModuleTrust>();

        public PluginSecurityProvider(ISettingsProvider provider)
        {
            settingsProvider = provider;
        }

        public PluginSecurityLevel SecurityLevel
        {
            get
            {
                if (!loaded)
                    Read();

                return securityLevel;
            }
            // The setter loads the settings first, so a later read does not overwrite the value
            // assigned here.
            set
            {
                if (!loaded)
                    Read();
                securityLevel = value;
            }
        }
        public IEnumerable<ModuleTrust> TrustedPublishers
        {
            get
            {
                if (!loaded)
                    Read();

                return trustsMap.Values;
            }
        }

        /// <summary>
        /// Null trusts, trusts without a name and names already present are ignored, so the first
        /// trust added for a name wins.
        /// </summary>
        public void AddTrustedPublisher(ModuleTrust trust)
        {
            if (!loaded)
                Read();
            if (trust != null && !String.IsNullOrEmpty(trust.Name) && !trustsMap.ContainsKey(trust.Name))
            {
                trustsMap.Add(trust.Name, trust);
            }
        }

        /// <summary>
        /// Removal matches by name only, and a trust whose name is absent is ignored.
        /// </summary>
        public void RemoveTrustedPublisher(ModuleTrust trust)
        {
            if (!loaded)
                Read();
            if (trust != null && !String.IsNullOrEmpty(trust.Name) && trustsMap.ContainsKey(trust.Name))
            {
                trustsMap.Remove(trust.Name);
            }

        }

        public void Read()
        {
            using (Stream s = settingsProvider.OpenRead())
            {
                var document = new XmlDocument();
                // With no resolver, loading does not fetch external DTDs or entities referenced by
                // the settings.
                document.XmlResolver = null;
                if (s == null)
                {
                    // A missing settings stream is treated as an empty root element, so the
                    // application lookup below finds nothing and Read returns early.
                    document.LoadXml("<OceanApplicationShell/>");
                }
                else
                {
                    document.Load(new StreamReader(s, Encoding.UTF8));
                }

                var reader = new SecurityXmlConfigurationReader(document);
                var applicationNode = reader.SelectApplicationNode(settingsProvider.InstallPath);
                if (applicationNode == null)
                {
                    return;
                }

                var levelNode = (XmlElement)applicationNode.SelectSingleNode("SecurityLevel");
                if (levelNode != null)
                {
                    securityLevel = reader.ReadSequrityLevel(levelNode);
                }

                // The map is cleared only after an application node was found, so a file without
                // one leaves earlier in-memory publishers in place.
                trustsMap.Clear();
                var publishersNode = applicationNode.SelectSingleNode("trustPublishers");
                if (publishersNode != null)
                {
                    foreach (ModuleTrust trust in reader.ReadTrustPublishers(publishersNode))
                    {
                        trustsMap.Add(trust.Name, trust);
                    }

                }

                loaded = true;
            }


        }

        public void Write()
        {
           // get or create settings file
            var document = new XmlDocument();
            document.XmlResolver = null;
            using (Stream r = settingsProvider.OpenRead())
            {
                if (r == null)
                {
                    document.LoadXml("<OceanApplicationShell/>");
                }
                else
                {
                    document.Load(new StreamReader(r, Encoding.UTF8));
                }
            }


            // find or create application node
            var writer = new PluginXmlConfigurationWriter(document);
            // ApplicationInfo's product name and version are read from the application file only
            // when a new application node has to be created.
            var node = writer.SelectApplicationShell(settingsProvider.InstallPath)
                       ?? writer.WriteApplicationShell(ApplicationInfo.ProductName, ApplicationInfo.ProductVersion, settingsProvider.InstallPath);

            
            // write security node
            SecurityXmlConfigurationWriter.WriteSequrityLevel(node, SecurityLevel); 
            // write trusts node
            SecurityXmlConfigurationWriter.WriteTrustPublishers(node, this.TrustedPublishers);

            // save
            using (Stream w = settingsProvider.OpenWrite())
            using (var writer1 = new XmlTextWriter(w, Encoding.UTF8)
                    {
                        Formatting = Formatting.Indented
                    })
            {
                document.WriteTo(writer1);
            }

        }


        FileVersionInfo ApplicationInfo
        {
            get
            {
                if (applicationInfo == null)
                {
                    applicationInfo = FileVersionInfo.GetVersionInfo(settingsProvider.ApplicationPath);
                }

                return applicationInfo;
            }
        }


        #region IPluginSecurityProvider Members


        public bool CanWrite()
        {
            return settingsProvider.CanWrite();
        }

        #endregion
    }
}
