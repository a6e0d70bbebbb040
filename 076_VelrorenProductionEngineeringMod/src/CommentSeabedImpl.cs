// Written for the build: the implementation class that CommentSeabedImplAccessor creates is missing. It is
// written in the pattern of the implementations present: values in the root part's column of the
// property's name, references and collections through the association of the property's name.
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

    public class CommentSeabedImpl : EquipmentSeabedImpl, IImplComment
    {
        internal CommentSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal CommentSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplComment);

        public int BackgroundColor
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "BackgroundColor"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "BackgroundColor", value, false); }
        }

        public int CharactersPerLine
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "CharactersPerLine"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "CharactersPerLine", value, false); }
        }

        public string Content
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "Content"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "Content", value, false, 0); }
        }

        public int FontColor
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "FontColor"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "FontColor", value, false); }
        }

        public string FontName
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "FontName"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "FontName", value, false, 0); }
        }

        public double FontSize
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "FontSize"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "FontSize", value, false); }
        }

        bool IEquatable<IImplComment>.Equals(IImplComment other) => Equals((object)other);
    }
}
