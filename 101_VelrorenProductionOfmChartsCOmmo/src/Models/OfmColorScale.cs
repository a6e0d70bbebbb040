/*
 * Maps numeric values to colours for charts using a gradient built from a list of colour stops.
 * Choosing a spectrum (a named preset, one variable colour or a custom list) fills the stop list.
 * BuildColorTable then interpolates the stops in RGB or HSV into a dense table keyed by percent,
 * samples that into Steps colours and frozen brushes, and regenerates a strip of 130 line entries.
 * The setters for Steps, Interpolation, SelectedSpectrum, CustomSpectrum and VariableColor each
 * lead to a rebuild, and several raise Steps to at least the stop count because the build is
 * skipped while Steps is below it. GetColor and GetBrush read the sampled tables, and GetValue
 * maps a colour back to a value range.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using System.Xml.Serialization;
using Infragistics;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Charts.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.Common.Models
{
    public class OfmColorScale : AnalysisProperty<OfmColorScale>
    {
        /// <summary>
        /// Sampled brush table with one frozen brush per step, keyed 0 to Steps-1; GetBrush reads
        /// it.
        /// </summary>
        Dictionary<int, SolidColorBrush> BrushDictionary;
        /// <summary>
        /// Sampled colour table keyed 0 to Steps-1, read by GetColor(max, min, value), GetValue,
        /// GetColorArray and indirectly BuildLines.
        /// </summary>
        Dictionary<int, Color> ColorDictionary;
        /// <summary>
        /// Copy of Steps that all sampling and lookup code reads; the Steps setter writes it
        /// together with the stored property.
        /// </summary>
        int stepsbackingField;
        List<LineData> linesBackingField = new List<LineData>();
        /// <summary>
        /// The two Full dictionaries hold the dense interpolated table keyed by percent from 0; the
        /// last key depends on the stop count (100 for 2, 3, 5 or 6 stops, 99 for 4, 96 for 9).
        /// </summary>
        Dictionary<int, SolidColorBrush> FullBrushDictionary;
        Dictionary<int, Color> FullSpectrumDictionary;

        /// <summary>
        /// Steps defaults to 50. If VariableColor is null when Variable is selected,
        /// DefaultSpectrum stays null and BuildColorTable exits at its null check, so no tables
        /// exist until a spectrum is set.
        /// </summary>
        public OfmColorScale(int steps = 50)
        {
            var newSpect = new OfmList<OfmColor>();
            newSpect.Add(Colors.Blue.ToOfmColor());
            newSpect.Add(Colors.Red.ToOfmColor());
            this.CustomSpectrum = newSpect;
            this.Interpolation = ColorInterpolation.RGB.ToString();
            Steps = steps;
            this.SelectedSpectrum = ColorSpectrum.Variable.ToString();
            this.BuildColorTable();
        }


        /// <summary>
        /// Fills Spectrum for a preset. Single-hue presets return through ColorToSpectrum, list
        /// presets return after assigning their stops, and only the three two-colour presets break
        /// out to the code after the switch. Every path that assigns ends by raising Steps to at
        /// least the stop count so BuildColorTable is not skipped. Because Spectrum routes on
        /// IsCustom, every non-Custom case writes DefaultSpectrum.
        /// </summary>
        void SetSpectrum(ColorSpectrum spectrum)
        {
            Color c1 = Colors.Blue;
            Color c2 = Colors.Red;
            switch (spectrum)
            {
                case ColorSpectrum.Variable:
                    // With no variable colour the current spectrum is kept unchanged.
                    if (this.VariableColor == null)
                        return;
                    ColorToSpectrum(this.VariableColor.ToColor());
                    return;
                case ColorSpectrum.Red:
                    ColorToSpectrum(Colors.Red);
                    return;
                case ColorSpectrum.Blue:
                    ColorToSpectrum(Colors.Blue);
                    return;
                case ColorSpectrum.Green:
                    ColorToSpectrum(Colors.Lime);
                    return;
                case ColorSpectrum.Grey:
                    ColorToSpectrum(Colors.Gray);
                    return;
                case ColorSpectrum.BlueRed:
                    c1 = Colors.Blue;
                    c2 = Colors.Red;
                    break;
                case ColorSpectrum.GreenBlue:
                    c1 = Colors.Lime;
                    c2 = Colors.Blue;
                    break;
                case ColorSpectrum.RedGreen:
                    c1 = Colors.Red;
                    c2 = Colors.Lime;
                    break;
                case ColorSpectrum.Custom:
                    //Make Array and add to spectrum
                    var spectrum2 = new OfmList<OfmColor>();
                    foreach (var ofmType in this.CustomSpectrum)
                    {
                        spectrum2.Add(ofmType);
                    }
                    // When CustomSpectrum is set, this copy matches it colour for colour, so the
                    // CustomSpectrum setter returns early and only the Steps adjustment below has
                    // an effect.
                    this.Spectrum = spectrum2;
                    this.Steps = Math.Max(this.Spectrum.Count, this.Steps);
                    return;
                case ColorSpectrum.Rainbow:
                    //Add Set of Rainbow Colors to Spectrum
                    var rainbowSpectrum = new OfmList<OfmColor>();
                    // Nine stops give eight segments; 100 / 8 is 12 in integer division, so the
                    // dense table ends at key 96 instead of 100.
                    rainbowSpectrum.Add(((Color)ColorConverter.ConvertFromString("#FFFF0000")).ToOfmColor());
                    rainbowSpectrum.Add(((Color)ColorConverter.ConvertFromString("#FFFFFF00")).ToOfmColor());
                    rainbowSpectrum.Add(((Color)ColorConverter.ConvertFromString("#FF00FF00")).ToOfmColor());
                    rainbowSpectrum.Add(((Color)ColorConverter.ConvertFromString("#FF00FFFF")).ToOfmColor());
                    rainbowSpectrum.Add(((Color)ColorConverter.ConvertFromString("#FF0000FF")).ToOfmColor());
                    rainbowSpectrum.Add(((Color)ColorConverter.ConvertFromString("#FF4000FF")).ToOfmColor());
                    rainbowSpectrum.Add(((Color)ColorConverter.ConvertFromString("#FF8000FF")).ToOfmColor());
                    rainbowSpectrum.Add(((Color)ColorConverter.ConvertFromString("#FFC000FF")).ToOfmColor());
                    rainbowSpectrum.Add(((Color)ColorConverter.ConvertFromString("#FFFF00FF")).ToOfmColor());

                    this.Spectrum = rainbowSpectrum;

                    this.Steps = Math.Max(this.Spectrum.Count, this.Steps);
                    return;

                case ColorSpectrum.Rainbow2:
                    //Add Set of Rainbow Colors to Spectrum
                    var rainbow2Spectrum = new OfmList<OfmColor>();
                    // Six stops give five segments of 20 percent each, so the dense table reaches
                    // key 100.
                    rainbow2Spectrum.Add(((Color)ColorConverter.ConvertFromString("#FF10AEF8")).ToOfmColor());
                    rainbow2Spectrum.Add(((Color)ColorConverter.ConvertFromString("#FFFEFF43")).ToOfmColor());
                    rainbow2Spectrum.Add(((Color)ColorConverter.ConvertFromString("#FFFFC82D")).ToOfmColor());
                    rainbow2Spectrum.Add(((Color)ColorConverter.ConvertFromString("#FFCE6418")).ToOfmColor());
                    rainbow2Spectrum.Add(((Color)ColorConverter.ConvertFromString("#FF140701")).ToOfmColor());
                    rainbow2Spectrum.Add(((Color)ColorConverter.ConvertFromString("#FFC9220F")).ToOfmColor());

                    this.Spectrum = rainbow2Spectrum;

                    this.Steps = Math.Max(this.Spectrum.Count, this.Steps);
                    return;
                case ColorSpectrum.Rainbow3:
                    //Add Set of Rainbow Colors to Spectrum
                    var rainbow3Spectrum = new OfmList<OfmColor>();
                    // Four stops give three segments of 33 percent, so the dense table ends at key
                    // 99.
                    rainbow3Spectrum.Add(((Color)ColorConverter.ConvertFromString("#FF7BCCF7")).ToOfmColor());
                    rainbow3Spectrum.Add(((Color)ColorConverter.ConvertFromString("#FF905D32")).ToOfmColor());
                    rainbow3Spectrum.Add(((Color)ColorConverter.ConvertFromString("#FF2D1D0E")).ToOfmColor());
                    rainbow3Spectrum.Add(((Color)ColorConverter.ConvertFromString("#FF140701")).ToOfmColor());
                    this.Spectrum = rainbow3Spectrum;

                    this.Steps = Math.Max(this.Spectrum.Count, this.Steps);
                    return;

            }

            //Build  Spectrum from 2 Colors
            var newSpect = new OfmList<OfmColor>();
            newSpect.Add(c1.ToOfmColor());
            newSpect.Add(c2.ToOfmColor());
            this.Spectrum = newSpect;

            this.Steps = Math.Max(this.Spectrum.Count, this.Steps);

        }

        /// <summary>
        /// Builds a three-stop ramp with the given colour in the middle and its GetLightened
        /// variants at 0.9 and -0.6 on either side; three stops give two 50-percent segments in the
        /// dense table.
        /// </summary>
        void ColorToSpectrum(Color color)
        {
            Color c1 = color.GetLightened(0.9);
            Color c2 = color.GetLightened(-0.6);

            //Build  Spectrum from 3 Colors
            var newSpect = new OfmList<OfmColor>();
            newSpect.Add(c1.ToOfmColor());
            newSpect.Add(color.ToOfmColor());
            newSpect.Add(c2.ToOfmColor());
            this.Spectrum = newSpect;

            this.Steps = Math.Max(this.Spectrum.Count, this.Steps);
        }

        /// <summary>
        /// Dense table first, then the step colour and brush tables sampled from it, then the
        /// notification and the line strip, which reads the new colour table; each stage reads the
        /// one before, so the order matters.
        /// </summary>
        void BuildColorTable()
        {
            if (this.Spectrum == null)
                return;

            // Sampling needs at least one step per stop; callers raise Steps afterwards, and that
            // setter calls back here.
            if (this.Steps < Spectrum.Count)
                return;

            // Only the exact string "RGB" selects RGB; any other Interpolation value builds in
            // HSV.
            if (Interpolation == ColorInterpolation.RGB.ToString())
                BuildRgbDictionary();
            else
                BuildHsvDictionary();

            BuildColorDictionary();
            BuildBrushDictionary();
            this.OnPropertyChanged("OfmColorScale");
            this.BuildLines();
        }
        void BuildColorDictionary()
        {
            this.ColorDictionary = new Dictionary<int, Color>();
            // When Steps equals the stop count the stops are used directly with no interpolation.
            if (Spectrum.Count == this.stepsbackingField)
            {
                int i = 0;
                foreach (var ofmColor in this.Spectrum)
                {
                    var ocolor = (OfmColor)ofmColor;
                    this.ColorDictionary.Add(i, ocolor.ToColor());
                    i++;
                }
            }
            else
            {
                // Otherwise key 0 takes dense entry 0, keys 1 to Steps-2 take entry
                // round(i*100/Steps - 1), and the final key takes entry 100, which
                // GetFullSpectrumColor clamps to the dense table's last key. With Steps 50: key 1
                // reads 1, key 25 reads 49, key 48 reads 95, key 49 reads 100.
                this.ColorDictionary.Add(0, GetFullSpectrumColor(0));


                if (this.stepsbackingField > 2)
                {
                    for (int i = 1; i < this.stepsbackingField - 1; i++)
                    {
                        // Math.Round defaults to round-half-to-even, so with Steps 8 key 1 gives
                        // 12.5 - 1 = 11.5, which rounds to 12.
                        int percent = (int)Math.Round((i * 100.0 / (this.stepsbackingField)) - 1);
                        this.ColorDictionary.Add(i, GetFullSpectrumColor(percent));
                    }
                }
                // Count here is Steps-1 when Steps is above 2 and 1 when Steps is 2, so keys stay
                // contiguous up to Steps-1.
                this.ColorDictionary.Add(this.ColorDictionary.Count, this.GetFullSpectrumColor(100));
            }

        }
        /// <summary>
        /// Uses the same branch and index formula as BuildColorDictionary, so a key names the same
        /// colour in both tables.
        /// </summary>
        void BuildBrushDictionary()
        {
            this.BrushDictionary = new Dictionary<int, SolidColorBrush>();
            if (Spectrum.Count == this.stepsbackingField)
            {
                int i = 0;
                foreach (var ofmColor in this.Spectrum)
                {
                    var ocolor = (OfmColor)ofmColor;
                    var color = ocolor.ToColor();
                    var brush = new SolidColorBrush(color);
                    // Freezing makes the brush read-only, which WPF requires before a brush can be
                    // used from threads other than the one that created it.
                    brush.Freeze();
                    this.BrushDictionary.Add(i, brush);
                    i++;
                }
            }
            else
            {
                this.BrushDictionary.Add(0, GetFullSpectrumBrush(0));

                if (this.stepsbackingField > 2)
                {
                    for (int i = 1; i < this.stepsbackingField - 1; i++)
                    {
                        int percent = (int)Math.Round((i * 100.0 / (this.stepsbackingField)) - 1);
                        var brush = GetFullSpectrumBrush(percent);
                        this.BrushDictionary.Add(i, brush);
                    }
                }
                this.BrushDictionary.Add(this.BrushDictionary.Count, this.GetFullSpectrumBrush(100));
            }

        }
        /// <summary>
        /// Clamps a percent into the dense table's key range, so 100 maps to the last key when the
        /// stop count leaves the table short (key 96 for nine stops). A key not present yields the
        /// default Color value.
        /// </summary>
        Color GetFullSpectrumColor(int value)
        {
            value = Math.Min(FullSpectrumDictionary.Count - 1, value);
            value = Math.Max(0, value);
            Color lsq;
            FullSpectrumDictionary.TryGetValue(value, out lsq);
            return lsq;
        }
        SolidColorBrush GetFullSpectrumBrush(int value)
        {
            value = Math.Min(FullBrushDictionary.Count - 1, value);
            value = Math.Max(0, value);
            SolidColorBrush lsq;
            FullBrushDictionary.TryGetValue(value, out lsq);
            return lsq;
        }
        /// <summary>
        /// Splits 100 percent across the Count-1 segments with integer division and interpolates
        /// each ARGB channel linearly from one stop toward the next. Each segment starts exactly on
        /// its stop and ends one increment short of the next stop, which the following segment
        /// starts on; the last stop is written after the loop.
        /// </summary>
        void BuildRgbDictionary()
        {
            this.FullSpectrumDictionary = new Dictionary<int, Color>();
            this.FullBrushDictionary = new Dictionary<int, SolidColorBrush>();
            int colorsMax = Spectrum.Count - 1;
            int count = 0;

            int maxincrement = 100;

            for (int i = 0; i < colorsMax; i++)
            {
                var color1 = this.GetColor(i);
                var color2 = this.GetColor(i + 1);

                //Get Color Differences
                int a = color2.A - color1.A;
                int r = color2.R - color1.R;
                int g = color2.G - color1.G;
                int b = color2.B - color1.B;

                //Get number of steps for current color segment of spectrum
                int colorsteps = maxincrement / colorsMax;

                //Get STARTING index for current color segment of spectrum (will increment starting at this index
                int spectrumIndex = i * colorsteps;



                //For nummber of increments between 2 spectrum colors, interpolate color in RGB space
                for (int c = 0; c < colorsteps; c++)
                {
                    // The integer division truncates toward zero: blue to red at c = 50 of 100
                    // gives R = 50*255/100 = 127 and B = 50*(-255)/100 + 255 = 128.
                    byte ac = (byte)((c * a / colorsteps) + color1.A);
                    byte rc = (byte)((c * r / colorsteps) + color1.R);
                    byte gc = (byte)((c * g / colorsteps) + color1.G);
                    byte bc = (byte)((c * b / colorsteps) + color1.B);

                    //Make new color and add to color collection
                    var color = Color.FromArgb(ac, rc, gc, bc);
                    // Segment i covers keys i*colorsteps through i*colorsteps + colorsteps - 1, so
                    // keys are contiguous from 0.
                    count = c + spectrumIndex;
                    this.FullSpectrumDictionary.Add(count, color);

                    var brush = new SolidColorBrush(color);
                    brush.Freeze();
                    this.FullBrushDictionary.Add(count, brush);
                }
            }

            // count + 1 is one past the last interpolated key, e.g. 100 for two stops; with a
            // single stop the loop never runs and this writes key 1.
            FullSpectrumDictionary.Add(count + 1, GetColor(Spectrum.Count - 1));
            var brush2 = new SolidColorBrush(GetColor(Spectrum.Count - 1));
            brush2.Freeze();
            FullBrushDictionary.Add(count + 1, brush2);

        }

        /// <summary>
        /// Same key layout as BuildRgbDictionary, but hue, saturation and value are interpolated
        /// and alpha separately. Hue moves in a straight line between the two H values with no
        /// wrap, so blue (H about 0.667) to red (H 0) passes through cyan, green and yellow.
        /// </summary>
        void BuildHsvDictionary()
        {
            this.FullSpectrumDictionary = new Dictionary<int, Color>();
            this.FullBrushDictionary = new Dictionary<int, SolidColorBrush>();
            int colorsMax = Spectrum.Count - 1;

            int count = 0;
            for (int i = 0; i < colorsMax; i++)
            {
                var color1 = this.GetColor(i);
                var color2 = this.GetColor(i + 1);

                //Get Color Differences
                int a = color2.A - color1.A;
                var hsvColor2 = RgbToHsv(color2);
                var hsvColor1 = RgbToHsv(color1);
                double h = hsvColor2.H - hsvColor1.H;
                double s = hsvColor2.S - hsvColor1.S;
                double v = hsvColor2.V - hsvColor1.V;

                //Get number of steps for current color segment of spectrum
                int maxincrement = 100;
                int colorsteps = maxincrement / colorsMax;

                //Get STARTING index for current color segment of spectrum (will increment starting at this index
                int spectrumIndex = i * colorsteps;

                //For nummber of increments between 2 spectrum colors, interpolate color in HSV space
                for (int c = 0; c < colorsteps; c++)
                {
                    // c * a / colorsteps is integer arithmetic before the conversion to double, so
                    // alpha steps are truncated as in the RGB builder.
                    double ac = (c * a / colorsteps) + color1.A;
                    double hc = (c * h / colorsteps) + hsvColor1.H;
                    double sc = (c * s / colorsteps) + hsvColor1.S;
                    double vc = (c * v / colorsteps) + hsvColor1.V;

                    //Make new color and add to color collection
                    var hsvColor = new HsvColor(hc, sc, vc);
                    var rgbColor = HsvToRgb(hsvColor);
                    // HsvToRgb returns an opaque colour, so the interpolated alpha is put back
                    // here.
                    var color = Color.FromArgb((byte)ac, rgbColor.R, rgbColor.G, rgbColor.B);
                    count = c + spectrumIndex;
                    this.FullSpectrumDictionary.Add(count, color);
                    var brush = new SolidColorBrush(color);
                    brush.Freeze();
                    this.FullBrushDictionary.Add(count, brush);
                }
            }

            this.FullSpectrumDictionary.Add(count + 1, this.GetColor(Spectrum.Count - 1));
            var newBrush = new SolidColorBrush(this.GetColor(Spectrum.Count - 1));
            newBrush.Freeze();
            this.FullBrushDictionary.Add(count + 1, newBrush);
        }

        /// <summary>
        /// NaN inputs and values at or below minValue return the first stop, values at or above
        /// maxValue the last, both read from Spectrum rather than the table. In between, bin =
        /// floor((value - min) * steps / (max - min)); with min 0, max 130, Steps 50 and value 65
        /// that is 25, and since value is below max the bin stays below steps.
        /// </summary>
        public Color GetColor(double maxValue, double minValue, double value)
        {
            if (Double.IsNaN(value))
                return GetColor(0);
            if (Double.IsNaN(maxValue))
                return GetColor(0);
            if (Double.IsNaN(minValue))
                return GetColor(0);

            if (value <= minValue)
                return GetColor(0);
            if (value >= maxValue)
                return GetColor(this.Spectrum.Count - 1);


            // Taking the smaller of Steps and the table size keeps bin within the table's keys
            // when the two differ.
            int steps = Math.Min(this.stepsbackingField, this.ColorDictionary.Count);
            //Get color index
            int bin = (int)Math.Floor((value - minValue) * steps / (maxValue - minValue));

            Color color;
            ColorDictionary.TryGetValue(bin, out color);
            return color;
        }

        /// <summary>
        /// Scales a 0 to 100 percentage to Steps and subtracts one: with 50 steps, 50 gives 24, 100
        /// gives 49 and 0 gives 0 after the clamp. An index past the last key, such as percent 102
        /// with 50 steps (index 50), returns null.
        /// </summary>
        public SolidColorBrush GetBrush(double percent)
        {
            var steps = (int)((stepsbackingField) * percent / 100);
            steps = Math.Max(0, steps - 1);
            SolidColorBrush brush;
            if (this.BrushDictionary.TryGetValue(steps, out brush))
                return brush;
            return null;
        }
        /// <summary>
        /// Reads a stop by index; a null spectrum, a negative index or one above Count gives Gray,
        /// and any exception from reading or casting the entry is caught and also gives Gray.
        /// </summary>
        Color GetColor(int index)
        {
            if (this.Spectrum == null)
                return Colors.Gray;
            if (index < 0)
                return Colors.Gray;
            if (index > this.Spectrum.Count)
                return Colors.Gray;
            try
            {
                return ((OfmColor)this.Spectrum[index]).ToColor();
            }
            catch (Exception)
            {
                return Colors.Gray;
            }
        }

        /// <summary>
        /// Finds the step whose colour is nearest by ColorLsq, stopping at an exact match, then
        /// returns the value range that step covers. With min 0, max 100, Steps 50 and best bin 10
        /// the range is (20, 22). Only a strictly smaller distance replaces the best, so ties keep
        /// the first entry enumerated.
        /// </summary>
        public Tuple<double, double> GetValue(double maxValue, double minValue, Color color)
        {

            int bin = 0;
            double leastSquares = Double.MaxValue;

            foreach (KeyValuePair<int, Color> pair in this.ColorDictionary)
            {
                var lsq = this.ColorLsq(pair.Value, color);
                if (lsq < leastSquares)
                {
                    leastSquares = lsq;
                    bin = pair.Key;
                }
                if (lsq <= 0)
                    break;
            }

            //back Calculate Value
            var value1 = bin * ((maxValue - minValue) / this.stepsbackingField) + minValue;
            var value2 = (bin + 1) * ((maxValue - minValue) / this.stepsbackingField) + minValue;

            return new Tuple<double, double>(value1, value2);
        }
        /// <summary>
        /// Squared distance in the space named by Interpolation: HSV compares H, S and V (each 0 to
        /// 1) and ignores alpha, any other setting compares the four ARGB bytes, so distances are
        /// only comparable within one mode.
        /// </summary>
        double ColorLsq(Color color1, Color color2)
        {
            double lsq = 0;

            if (this.Interpolation == ColorInterpolation.HSV.ToString())
            {

                var hsvColor = RgbToHsv(color1);
                var hsvColor2 = RgbToHsv(color2);
                lsq += (hsvColor.H - hsvColor2.H) * (hsvColor.H - hsvColor2.H);
                lsq += (hsvColor.S - hsvColor2.S) * (hsvColor.S - hsvColor2.S);
                lsq += (hsvColor.V - hsvColor2.V) * (hsvColor.V - hsvColor2.V);
            }
            else
            {
                lsq += (color1.A - color2.A) * (color1.A - color2.A);
                lsq += (color1.R - color2.R) * (color1.R - color2.R);
                lsq += (color1.G - color2.G) * (color1.G - color2.G);
                lsq += (color1.B - color2.B) * (color1.B - color2.B);
            }
            return lsq;
        }
        /// <summary>
        /// Samples the colour table at the integers 0 to 129 over a 0 to 130 range with a new brush
        /// per line; i = 0 hits the value-at-or-below-min rule and takes the first stop. Assigning
        /// Lines raises its notification.
        /// </summary>
        void BuildLines()
        {
            List<LineData> lines = new List<LineData>();

            for (int i = 0; i < 130; i++)
            {
                var brush = new SolidColorBrush(GetColor(130, 0, i));
                lines.Add(new LineData(brush, i, 18));
            }
            this.Lines = lines;
        }

        /// <summary>
        /// Feeds i over a 0 to Steps range, where bin = floor(i*Steps/Steps) = i, so entry i is
        /// table key i; entry 0 comes from the first stop through the value-at-or-below-min rule.
        /// </summary>
        public Color[] GetColorArray()
        {
            Color[] theArray = new Color[stepsbackingField];

            for (int i = 0; i < stepsbackingField; i++)
            {
                theArray[i] = this.GetColor(stepsbackingField, 0, i);
            }
            return theArray;
        }

        /// <summary>
        /// Channels are scaled to 0 to 1 and H is returned as a fraction of a full turn (0 up to
        /// below 1), not degrees. Pure red gives H 0; pure blue takes the max == b branch, 4/6,
        /// about 0.667.
        /// </summary>
        public HsvColor RgbToHsv(System.Windows.Media.Color rgb)
        {
            double h, s, v;

            double r = (double)rgb.R / 255;
            double g = (double)rgb.G / 255;
            double b = (double)rgb.B / 255;

            var max = Math.Max(r, Math.Max(g, b));
            var min = Math.Min(r, Math.Min(g, b));

            h = v = max;
            s = v;
            var d = max - min;
            // Black (max 0) gets saturation 0 instead of a division by zero.
            s = MathUtility.IsEqual(max, 0) ? 0 : d / max;

            if (MathUtility.IsEqual(max, min))
            {
                h = 0; // achromatic
            }
            else
            {
                // Adding 6 when g < b keeps hues between magenta and red at the top of the range
                // instead of going negative.
                if (MathUtility.IsEqual(max, r))
                    h = (g - b) / d + (g < b ? 6 : 0);
                else if (MathUtility.IsEqual(max, g))
                    h = (b - r) / d + 2;
                else if (MathUtility.IsEqual(max, b))
                    h = (r - g) / d + 4;
                h /= 6;
            }
            return new HsvColor(h, s, v);
        }

        /// <summary>
        /// Expects H, S and V in 0 to 1: the hue picks one of six sectors and f is the position
        /// inside that sector. The modulo maps H = 1 back to sector 0. Alpha is not carried, and
        /// Color.FromRgb yields an opaque colour.
        /// </summary>
        public Color HsvToRgb(HsvColor hsv)
        {

            double r = 0, g = 0, b = 0;
            double h = hsv.H;
            double s = hsv.S;
            double v = hsv.V;



            var i = Math.Floor(h * 6);
            var f = h * 6 - i;
            var p = v * (1 - s);
            var q = v * (1 - f * s);
            var t = v * (1 - (1 - f) * s);

            switch ((int)i % 6)
            {
                case 0:
                    r = v;
                    g = t;
                    b = p;
                    break;
                case 1:
                    r = q;
                    g = v;
                    b = p;
                    break;
                case 2:
                    r = p;
                    g = v;
                    b = t;
                    break;
                case 3:
                    r = p;
                    g = q;
                    b = v;
                    break;
                case 4:
                    r = t;
                    g = p;
                    b = v;
                    break;
                case 5:
                    r = v;
                    g = p;
                    b = q;
                    break;
            }

            // The byte casts truncate, so a channel of 0.5 becomes 127.
            return Color.FromRgb((byte)(r * 255), (byte)(g * 255), (byte)(b * 255));

        }

        /// <summary>
        /// Registers six properties with the type builder, each hidden from the properties pane and
        /// the ribbon; Spectrum, IsCustom, Parent and Lines are not registered.
        /// </summary>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            typeBuilder.AddProperty<OfmColorScale, OfmList<OfmColor>>(this, x => x.DefaultSpectrum, "DefaultSpectrum").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty<OfmColorScale, OfmList<OfmColor>>(this, x => x.CustomSpectrum, "CustomSpectrum").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty<OfmColorScale, string>(this, x => x.Interpolation, "Interpolation").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty<OfmColorScale, int>(this, x => x.Steps, "Steps").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty<OfmColorScale, string>(this, x => x.SelectedSpectrum, "SelectedSpectrum").SetShowInPropertiesPane(false).SetShowInRibbon(false);

            typeBuilder.AddProperty<OfmColorScale, OfmColor>(this, x => x.VariableColor, "VariableColor").SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }
        public object Parent { get; set; }
        /// <summary>
        /// True only when SelectedSpectrum is exactly the Custom enum name.
        /// </summary>
        public bool IsCustom
        {
            get
            {
                return this.SelectedSpectrum == ColorSpectrum.Custom.ToString();
            }
        
        }
        /// <summary>
        /// The same assignment writes a different list depending on the current selection: in
        /// custom mode it goes through CustomSpectrum's comparison and rebuild, otherwise it sets
        /// DefaultSpectrum with no rebuild.
        /// </summary>
        public OfmList<OfmColor> Spectrum
        {
            get { return this.IsCustom ? this.CustomSpectrum : this.DefaultSpectrum; }
            set
            {
                if (this.IsCustom)
                    this.CustomSpectrum = value;
                else
                    this.DefaultSpectrum = value;
            }
        }
        /// <summary>
        /// Plain auto-property, unlike its neighbours, so setting it raises nothing and rebuilds
        /// nothing; SetSpectrum's callers rebuild afterwards.
        /// </summary>
        public OfmList<OfmColor> DefaultSpectrum { get; set; }
        public OfmList<OfmColor> CustomSpectrum
        {
            get { return this.GetPropertyValue<OfmList<OfmColor>>("CustomSpectrum"); }
            set
            {
                // A null on either side counts as a change.
                if (SpectrumsAreTheSame(this.CustomSpectrum, value))
                    return;
                this.SetPropertyValue(value, "CustomSpectrum");
                // BuildColorTable returns early if Steps is below the new stop count; raising
                // Steps afterwards then rebuilds through the Steps setter.
                this.BuildColorTable();
                this.OnPropertyChanged("Spectrum");
                this.Steps = Math.Max(value.Count, this.Steps);
            }
        }
        /// <summary>
        /// Reassigning the same list to CustomSpectrum is ignored because it compares equal to
        /// itself, so this is the way to rebuild after the list is edited in place.
        /// </summary>
        public void TriggerSpectrumEvent()
        {
            this.BuildColorTable();
            this.OnPropertyChanged("Spectrum");
            this.Steps = Math.Max(this.CustomSpectrum.Count, this.Steps);
        }
        /// <summary>
        /// Compares element by element on the converted Color values, not by reference.
        /// </summary>
        bool SpectrumsAreTheSame(OfmList<OfmColor> list1, OfmList<OfmColor> list2)
        {
            if (list1 == null)
                return false;
            if (list2 == null)
                return false;
            if (list1.Count != list2.Count)
                return false;

            for (int i = 0; i < list1.Count; i++)
            {
                if (((OfmColor)list1[i]).ToColor() != ((OfmColor)list2[i]).ToColor())
                    return false;
            }
            return true;
        }
        public string Interpolation
        {
            get { return this.GetPropertyValue<string>("Interpolation"); }
            set
            {
                if (value == Interpolation)
                    return;
                this.SetPropertyValue<string>(value, "Interpolation");
                this.BuildColorTable();
                this.OnPropertyChanged("Interpolation");
            }
        }
        public int Steps
        {
            // The getter reads the property store while the tables use stepsbackingField; the
            // setter compares against stepsbackingField and writes both.
            get { return this.GetPropertyValue<int>("Steps"); }
            set
            {
                if (value == this.stepsbackingField)
                    return;
                this.stepsbackingField = value;
                this.SetPropertyValue<int>(value, "Steps");
                // A value below the stop count is stored, but BuildColorTable skips the rebuild
                // and the previous tables stay.
                this.BuildColorTable();
                this.OnPropertyChanged("Steps");
            }
        }
        public string SelectedSpectrum
        {
            get { return this.GetPropertyValue<string>("SelectedSpectrum"); }
            set
            {
                if (value == SelectedSpectrum)
                    return;
                // The new selection is stored before SetSpectrum runs, so IsCustom, and with it
                // the list Spectrum writes to, already reflects it.
                this.SetPropertyValue<string>(value, "SelectedSpectrum");
                // The value must be a ColorSpectrum member name; Enum.Parse without ignoreCase is
                // case-sensitive.
                ColorSpectrum spect = (ColorSpectrum)Enum.Parse(typeof(ColorSpectrum), value);
                this.SetSpectrum(spect);
                this.BuildColorTable();
                this.OnPropertyChanged("SelectedSpectrum");
                this.OnPropertyChanged("IsCustom");
            }
        }
        public OfmColor VariableColor
        {
            get { return this.GetPropertyValue<OfmColor>("VariableColor"); }
            set
            {
                // Changes are detected by colour value; while no colour is stored, any value is
                // accepted.
                if (this.VariableColor != null && value.ToColor() == this.VariableColor.ToColor())
                    return;
                this.SetPropertyValue<OfmColor>(value, "VariableColor");
                this.OnPropertyChanged("VariableColor");

                // The spectrum is only rebuilt while Variable is selected; otherwise the colour is
                // just stored.
                if (this.SelectedSpectrum == ColorSpectrum.Variable.ToString())
                {
                    this.SetSpectrum(ColorSpectrum.Variable);
                    this.BuildColorTable();
                }
            }
        }
        public List<LineData> Lines
        {
            get { return this.linesBackingField; }
            // Always raises the notification, even when the same list is assigned.
            set
            {
                this.linesBackingField = value;
                OnPropertyChanged("Lines");
            }
        }
    }
}
