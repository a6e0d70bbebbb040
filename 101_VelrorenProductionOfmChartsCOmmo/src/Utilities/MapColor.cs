/*
 * Builds a fixed-length palette of WPF colors for a chosen spectrum. The constructor clamps the
 * requested count with CheckNoColors and fills every slot with white. SetMapColor then sends the
 * work either to the ramp and rainbow builder or to the single-hue and grey builder, and these
 * overwrite the slots in place. The finished palette is written to trace output, and ReverseColors
 * can later flip it in place. NoColors, Spectrum and Colors are the state the builders share, so
 * Colors must already hold NoColors slots before SetMapColor runs.
 */
using System.Diagnostics;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Velroren.Production.Ofm.Charts.Common.Utilities
{
    public class MapColor
    {
        /// <summary>
        /// Only Rainbow, the three two-color ramps, the three single hues and Grey get generated
        /// colors; Default and Customer keep the white fill.
        /// </summary>
        public enum ColorSpectrum
        {
            Default = 0,
            Customer = 1,
            Rainbow = 2,     
            Red = 3,
            RedGreen = 4,
            Green = 5,
            GreenBlue = 6,
            Blue = 7,
            BlueRed = 8,
            Grey = 9
        }
        /// <summary>
        /// Upper bound applied by CheckNoColors; larger requests are cut to 255.
        /// </summary>
        public static int MaxColors
        {
            get { return 255; }
        }
        /// <summary>
        /// Count that CheckNoColors uses when the request is zero or negative.
        /// </summary>
        public static int DefaultNoColors
        {
            get { return 16; }
        }
        public MapColor(int noColors, ColorSpectrum spectrum)
        {
            NoColors = CheckNoColors(noColors, spectrum);
            Spectrum = spectrum;
            // Every slot starts white, so Default and Customer, which have no builder, still hold
            // a color in each slot.
            Colors = new Color[NoColors];
            for (int i = 0; i < NoColors; i++)
                Colors[i] = Color.FromRgb(0xff, 0xff, 0xff);
            SetMapColor();
            DumpRgbColors();
        }
        public int NoColors { get; internal set; }
        public ColorSpectrum Spectrum { get; internal set; }
        public Color[] Colors { get; internal set; }

        /// <summary>
        /// Copies the palette to a temporary array first, so that writing slot 0 from the old last
        /// entry does not overwrite values that are still to be read.
        /// </summary>
        public void ReverseColors()
        {
            var color = new Color[NoColors];            
            for (int i = 0; i < NoColors; i++)
                color[i] = Colors[i];
            int n = 0;
            for (int i = NoColors - 1; i >= 0; i--)
                Colors[n++] = color[i];
        }
        public Color InValidColor()
        {
            return Color.FromRgb(0xff, 0xff, 0xff);
        }
        private void DefaultRainbowScale()
        {
            // For the two-color ramps, the step spreads 256 levels over NoColors-1 gaps. With 5
            // colors the step is 64, which gives channel values 0, 64, 128 and 192 before the last
            // slot is set to the pure end color, so no value reaches 256.
            var scale = (double)0x0100 / (NoColors-1);
             
            int n, k;
            int num;
            switch (Spectrum)
            {
                case ColorSpectrum.RedGreen:
                    // RedGreen fades red down while green rises; with 2 colors, slot 0 is pure red
                    // and slot 1 is pure green.
                    for (n = 0; n < NoColors-1; n++)
                    {
                        var r = 0xff - (int)(n * scale);
                        var g=(int)(n * scale);
                        Colors[n] = Color.FromRgb((byte)r, (byte)g, 0x0);
                    }
                    Colors[n] = Color.FromRgb(0x0, 0xff, 0x0);
                    break;
                case ColorSpectrum.GreenBlue:
                    for (n = 0; n < NoColors-1; n++)
                    {
                        var g = 0xff - (int)(n * scale);
                        var b = (int)(n * scale);
                        Colors[n] = Color.FromRgb(0x0, (byte)g, (byte)b);
                    }
                    Colors[n] = Color.FromRgb(0x0, 0x0, 0xff);
                    break;
                case ColorSpectrum.BlueRed:
                    for (n = 0; n < NoColors-1; n++)
                    {
                        var b = 0xff - (int)(n * scale);
                        var r = (int)(n * scale);
                        Colors[n] = Color.FromRgb((byte)r, 0x0, (byte)b);
                    }
                    Colors[n] = Color.FromRgb((byte)0xff, 0x0, 0x0);
                    break;
                case ColorSpectrum.Rainbow:
                    if (NoColors < 6)
                      NoColors = 6;
                    // The rainbow is four segments of num colors each (red to yellow, yellow to
                    // green, green to cyan, cyan to blue), followed by a blue-to-magenta segment
                    // that takes the remaining slots. With 16 colors, num is 3 and the step is
                    // about 85.3, so the first four segments fill slots 0 to 11.
                    num = (NoColors - 1) / 5;
                    scale = (double)0x100 / num;
                    k = 0;
                    for (n = 0; n < num; n++)
                    {
                      var g = (int)(n * scale);
                      Colors[k++] = Color.FromRgb(0xff, (byte)g, 0x0);                      
                    }
                    for (n = 0; n < num; n++)
                    {
                      var r = 0xff -(int)(n*scale);
                      Colors[k++] = Color.FromRgb((byte)r, 0xff, 0x00);                      
                    }
                    for (n = 0; n < num; n++)
                    {
                        var b = (int)(n*scale);
                        Colors[k++] = Color.FromRgb(0x0, 0xff, (byte)b);                      
                    }
                    for (n = 0; n < num; n++)
                    {
                        var g = 0xff -(int) (n*scale);
                        Colors[k++] = Color.FromRgb(0x0, (byte)g, 0xff);                      
                    }
                    //Process last pixels in case num there remainder when num=(NoCoclors-1)/5
                    num = NoColors - 4 * num - 1;
                    // Continuing the 16-color example, the last segment gets 16 - 12 - 1 = 3
                    // slots, 12 to 14, and its step is recomputed for that length.
                    scale = (double)0x100 / num;
                    for (n = 0; n < num; n ++)
                    {
                        var r = (int) (n*scale);
                        Colors[k++] = Color.FromRgb((byte)r, 0x0, 0xff);                      
                    }
                   
                    // At this point k equals NoColors - 1, so the final slot becomes pure magenta.
                    Colors[k] = Color.FromRgb(0xff, 0x0, 0xff);                      

                    break;
            }
        }
        private void DefaultGreyScale()
        {
            // These scales divide by NoColors rather than NoColors-1, so the top slot stays below
            // full: with 16 colors the step is 16, slot 0 gets 0 and slot 15 gets 240.
            var scale = (double)0x100 / (NoColors);
            int r = 0xff;
            int g = 0xff;
            int b = 0xff;
         
            for (int n = NoColors - 1; n >= 0; n--)
            {

                switch (Spectrum)
                {                    
                    case ColorSpectrum.Grey:                    
                        var c = (int)(n * scale);
                        b = g = r = c;
                        break;
                    // Red keeps its own channel full and raises the other two with the index, so
                    // slot 0 is pure red and higher slots fade toward pale red; Green and Blue do
                    // the same for their channel.
                    case ColorSpectrum.Red:
                        r = 0xff;
                        g = b = (int)(n * scale);
                        break;
                    case ColorSpectrum.Green:
                        g = 0xff;
                        r = b = (int)(n * scale);
                        break;
                    case ColorSpectrum.Blue:
                        b = 0xff;
                        r = g = (int)(n * scale);
                        break;
                }
                Colors[n] = Color.FromRgb((byte)r, (byte)g, (byte)b);
            }
        }
        private void SetMapColor()
        {
            switch (Spectrum)
            {
                case ColorSpectrum.Rainbow:
                case ColorSpectrum.RedGreen:
                case ColorSpectrum.GreenBlue:
                case ColorSpectrum.BlueRed:
                    DefaultRainbowScale();
                    break;
                case ColorSpectrum.Red:
                case ColorSpectrum.Green:
                case ColorSpectrum.Blue:
                case ColorSpectrum.Grey:
                    DefaultGreyScale();
                   break;
                case ColorSpectrum.Customer:                
                    break;
            }
        }
        private int CheckNoColors(int noColors, ColorSpectrum spectrum)
        {
            // Requests above 255 become 255, and zero or negative requests become 16. The switch
            // then raises the count to the minimum each builder needs: two for the end colors of a
            // ramp and six for the rainbow's five segments plus magenta.
            var n = noColors <= MaxColors ? noColors <= 0 ? DefaultNoColors : noColors : MaxColors;
            switch (spectrum)
            {
                case ColorSpectrum.RedGreen:
                case ColorSpectrum.GreenBlue:
                case ColorSpectrum.BlueRed:
                    if (n < 2)
                        n = 2;
                    break;
                case ColorSpectrum.Rainbow:
                    if (n < 6)
                        n = 6;
                    break;
                case ColorSpectrum.Red:
                case ColorSpectrum.Green:
                case ColorSpectrum.Blue:
                case ColorSpectrum.Grey:
                    if (n < 1)
                        n = 1;
                    break;
                case ColorSpectrum.Customer:
                    break;
            }
            return n;
        }
        /// <summary>
        /// Writes the spectrum, the count and the RGB values of each slot to the trace listeners,
        /// one line per color.
        /// </summary>
        private void DumpRgbColors()
        {
            Trace.WriteLine(Spectrum + " Spectrum");
            Trace.WriteLine("NoColors " + NoColors);
            int n = 0;
            foreach (var color in Colors)
                Trace.WriteLine("RgbColors[" + (n++) + "]: " + color.R + " " + color.G + " " + color.B + ".");
        }
    }
}
