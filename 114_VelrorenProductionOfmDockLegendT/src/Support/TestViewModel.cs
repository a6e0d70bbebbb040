/*
 * Supplies sample legend content for tests: sixteen items, twelve TestObjects at font size 12, a
 * LegendDivider, then three TestObjects at size 24.
 */
using System.Collections;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Ofm.DockLegend.Controls;

namespace Velroren.Production.Ofm.DockLegend.Testing.Support
{
    [ExcludeFromCodeCoverage]
    public class TestViewModel
    {
        public IEnumerable LegendItems
        {
            get
            {
                // A new collection is built on every read, so two reads return separate objects
                // and a change made to one is not seen through the other. The texts vary in
                // length, and a LegendDivider sits between the two font sizes, which gives the
                // legend entries of different widths plus a non-TestObject item.
                return new ObservableCollection<object>
                {
                    new TestObject("aaa bbb ccc dddddddddddddddddddddddddd", 12),
                    new TestObject("xxxxx ZZZZZZZZZZ", 12),
                    new TestObject("aaa bbb ccc ddd", 12),
                    new TestObject("aaa bbb ccc dddddddddddddddddddddddddd", 12),
                    new TestObject("aaa bbb ccc dddddddddddddddddddddddddd eeeeeeeeeeeeeee", 12),
                    new TestObject("aaa bbb ccc dddddddddddddd", 12),
                    new TestObject("aaa bbb ccc", 12),
                    new TestObject("aaa bbb ccc ddddddddddddddddddddd", 12),
                    new TestObject("aaa bbb ccc dddddd", 12),
                    new TestObject("aaa bbb ccc dddddddddddddddddddddddddd ee", 12),
                    new TestObject("aaa bbb ccc ddddddddddddddddd", 12),
                    new TestObject("aaa bbb ccc dddddddddddddddddddddddddd", 12),
                    new LegendDivider(1.0),
                    new TestObject("xxxxxxxx ZZZZZ", 24),
                    new TestObject("xxxxx ZZZZZ", 24),
                    new TestObject("xxxxx ZZZZZZZZZZ", 24)
                };
            }
        }
    }
}
