/*
 * Read-only segment entry: a name, a value and the color for that value, all set once in the
 * constructor.
 */
using System.Windows.Media;

namespace Velroren.Production.Ofm.Charts.Mapping.Model
{
    //属性分段数据
    public class VariableSegmentData
    {
        //属性值
        public double Value { get; }

        //属性值对应的关键色
        public Color Color { get; }

        //名称
        public string Name { get; }

        //属性分段数据
        public VariableSegmentData(string name, double value, Color color)
        {
            Name = name;
            Value = value;
            Color = color;
        }
    }
}
