/*
 * Plugin descriptor with hand-written binary serialization. GetObjectData writes a flat set of
 * named values plus a Version entry. The private constructor reads either that layout or an older
 * one keyed by auto-property backing-field names. Which layout is read depends only on how many
 * entries the SerializationInfo holds. EntryPoints is written as an array and rebuilt as a list on
 * read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Cryptography.X509Certificates;

namespace Velroren.Production.Engineering.Model.Infrastructure.Plugins
{
    [Serializable]
    [KnownType(typeof(Plugin))]
    [KnownType(typeof(PluginType))]
    [KnownType(typeof(EntryPoint[]))]
    [KnownType(typeof(UserEquipmentEntryPoint))]
    [KnownType(typeof(UserProfileEntryPoint))]
    [KnownType(typeof(FlowCorrelationEntryPoint))]
    public class Plugin : ISerializable
    {
        public string Name { get; set; }

        public PluginType PluginType { get; set; }

        public string DisplayName { get; set; }

        public string Description { get; set; }

        public string ProviderName { get; set; }

        public string FileName { get; set; }

       

        public bool IsActive { get; set; }

        public bool IsBuiltIn { get; set; }

        /// <summary>
        /// The setter is private, so callers add to the collection instead of replacing it; it
        /// starts empty or is filled during deserialization.
        /// </summary>
        public ICollection<EntryPoint> EntryPoints { get; private set; }

        public Plugin()
        {
            EntryPoints = new List<EntryPoint>();
        }

        /// <summary>
        /// Read-only alias that returns Name unchanged.
        /// </summary>
        public string StorageName
        {
            get
            {
                return this.Name;
            }
          
        }


        /// <summary>
        /// Deserialization constructor used by the formatter because the class implements
        /// ISerializable.
        /// </summary>
        private Plugin(SerializationInfo info, StreamingContext context)
        {
            // GetObjectData writes ten entries (Version plus nine properties), so more than nine
            // selects the current layout. Nine or fewer is read as the older backing-field layout.
            if (info.MemberCount > 9)
            {
                this.Name = info.GetString("Name");
                this.PluginType = (PluginType)info.GetValue("PluginType", typeof(PluginType));
                this.DisplayName = info.GetString("DisplayName");
                this.Description = info.GetString("Description");
                this.ProviderName = info.GetString("ProviderName");
                this.FileName = info.GetString("FileName");
                this.IsActive = info.GetBoolean("IsActive");
                this.IsBuiltIn = info.GetBoolean("IsBuiltIn");
                // GetObjectData stores an EntryPoint[], so the value is fetched as object and cast
                // back to that array type.
                var entryPoints = (EntryPoint[])info.GetValue("EntryPoints", typeof(Object));
                this.EntryPoints = entryPoints.ToList();
            }
            else
            {
                this.Name = info.GetString("Plugin+<Name>k__BackingField");
                // The older layout carries no plugin type, so every plugin read from it becomes
                // FlowCorrelation.
                this.PluginType = PluginType.FlowCorrelation;
                this.DisplayName = info.GetString("Plugin+<DisplayName>k__BackingField");
                this.Description = info.GetString("Plugin+<Description>k__BackingField");
                this.ProviderName = info.GetString("Plugin+<ProviderName>k__BackingField");
                this.FileName = info.GetString("Plugin+<FileName>k__BackingField");
                this.IsActive = info.GetBoolean("Plugin+<IsActive>k__BackingField");
                this.IsBuiltIn = info.GetBoolean("Plugin+<IsBuiltIn>k__BackingField");
                // Unlike the other keys here, this one has no Plugin+ prefix. The stored
                // List<FlowCorrelationEntryPoint> is copied into a new list typed as EntryPoint.
                var entryPoints = (List<FlowCorrelationEntryPoint>)info.GetValue("<EntryPoints>k__BackingField", typeof(Object));
                this.EntryPoints = entryPoints.ToList<EntryPoint>();
            }
                       
        }

        /// <summary>
        /// Key names must match those read in the constructor. Adding or removing an entry changes
        /// the member count the constructor uses to choose a layout.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Version counts toward the ten entries that make the constructor pick the current
            // layout.
            info.AddValue("Version", 1);
            info.AddValue("Name", Name);
            info.AddValue("PluginType", PluginType);
            info.AddValue("DisplayName", DisplayName);
            info.AddValue("Description", Description);
            info.AddValue("ProviderName", ProviderName);
            info.AddValue("FileName", FileName);
            info.AddValue("IsActive", IsActive);
            info.AddValue("IsBuiltIn", IsBuiltIn);
            info.AddValue("EntryPoints", EntryPoints.ToArray()); 
            
        }




    }
}
