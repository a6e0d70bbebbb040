using System;

namespace Velroren.Production.Ofm.Charts.Mapping.Model
{
    /// <summary>
    /// 变量属性
    /// </summary>
    public class VariableResult
    {
        #region properties

        /// <summary>
        /// 日期
        /// </summary>
        public DateTime Date { get; }

        /// <summary>
        /// 值
        /// </summary>
        public double Value { get; set; }

        /// <summary>
        /// 文本内容
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// 是否为数值
        /// </summary>
        public bool IsNumeric { get; set; }

        #endregion properties

        #region constructors

        /// <summary>
        ///构造函数
        /// </summary>
        /// <param name="dt">时间</param>
        /// <param name="value">值</param>
        public VariableResult(DateTime dt, double value)
        {
            // A numeric result keeps Text empty rather than null.
            Date = dt;
            Value = value;
            Text = string.Empty;
            IsNumeric = true;
        }

        /// <summary>
        ///构造函数
        /// </summary>
        /// <param name="dt">时间</param>
        /// <param name="text">文本内容</param>
        public VariableResult(DateTime dt, string text)
        {
            Date = dt;
            // A text result has NaN as its Value, so it cannot be read as zero. IsNumeric false
            // marks Text as the value to use.
            Value = double.NaN;
            Text = text;
            IsNumeric = false;
        }

        /// <summary>
        ///构造函数
        /// </summary>
        /// <param name="dt">时间</param>
        /// <param name="value">值</param>
        /// <param name="text">文本内容</param>
        /// <param name="isNumeric">是否为数值</param>
        public VariableResult(DateTime dt, double value, string text, bool isNumeric)
        {
            // Nothing here checks that isNumeric agrees with value and text.
            Date = dt;
            Value = value;
            Text = text;
            IsNumeric = isNumeric;
        }
        #endregion constructors
    }
}
