/*
 * Shared settings for a map service. Class, ClassDisplayName and XmlKey are read-only, and the
 * rest are settable. Cloning comes from ICloneable, which returns object, so callers must cast the
 * copy back.
 */
using System;

namespace Velroren.Production.Engineering.GISNetwork.MapService
{
    public interface IMapServiceSettings : ICloneable
    {
        MapServiceClass Class { get; }

        string ClassDisplayName { get; }

        string CrsId { get; set; }

        MapServiceFamily Family { get; set; }

        string Id { get; set; }

        string Name { get; set; }

        int SettingsVersion { get; set; }

        string SourceId { get; set; }

        MapServiceType Type { get; set; }

        string Url { get; set; }

        string XmlKey { get; }

        string BackgroundColor { get; set; }

        string LabelColor { get; set; }

        string AnnotationBackgroundColor { get; set; }

        string CommentBorderColor { get; set; }
    }
}
