/*
 * Settings for a two-colour gradient: the start and end colours, how many colour steps to use, and
 * the data range the gradient spans. It only stores values and computes no colours.
 */
using System;
using System.Drawing;

namespace Velroren.Production.Gis.Renderer
{
	#region ColorGradient Functions

	public class ColorGradient
	{
        Color _startColor = Color.Red;
        Color _endColor = Color.Blue;
        int _numberOfColors = 10;

        /// <summary>
        /// Both range ends start as NaN, so any comparison against them is false until a caller
        /// sets real values.
        /// </summary>
        double _startValue = Double.NaN;
        double _endValue = Double.NaN;

        public Color StartColor
        {
            get
            {
                return _startColor;
            }
            set
            {
                _startColor = value;
            }
        }
        public Color EndColor
        {
            get
            {
                return _endColor;
            }
            set
            {
                _endColor = value;
            }
        }

        public int NumberOfColors
        {
            get { return _numberOfColors; }
            set { _numberOfColors = value; }
        }

        public double StartValue
        {
            get { return _startValue; }
            set { _startValue = value; }
        }
        public double EndValue
        {
            get { return _endValue; }
            set { _endValue = value; }
        }
	}
	#endregion
}
