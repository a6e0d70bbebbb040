/*
 * Internal contract combining a symbol, the shared label settings and a replaceable list of data
 * fields.
 */
using System.Collections.Generic;
using System.Windows;

namespace Velroren.Production.Gis.Renderer
{
    using Data;
    using Symbol;

    internal interface IBasicStackedLabelRenderer : IBasicRenderer, ILabelProperties
    {
        List<IField> Fields { get; set; }
    }
}
