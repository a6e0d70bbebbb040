/*
 * Stores a colour as four int channels, red, green, blue and alpha, and converts it to and from
 * hex text. Setters and the integer constructors clamp each channel into 0–255. A channel leaves
 * that range only through the -1 marker written by SetInvalid, which IsValid reports. Equality and
 * hashing compare the four channel values.
 */
namespace Velroren.Production.Ofm.Api
{
    public struct RgbaColor
    {
        private int _r;
        private int _g;
        private int _b;
        private int _a;

        /// <summary>
        /// This is the default value, with all four channels at 0, which IsValid accepts.
        /// </summary>
        public static readonly RgbaColor Empty;

        public RgbaColor(int r, int g, int b)
        {
            _r = CheckValue(r);
            _g = CheckValue(g);
            _b = CheckValue(b);
            _a = 255;
        }

        public RgbaColor(int r, int g, int b, int a)
        {
            _r = CheckValue(r);
            _g = CheckValue(g);
            _b = CheckValue(b);
            _a = CheckValue(a);
        }

        public void SetInvalid()
        {
            // Bypasses CheckValue so the channels sit outside 0–255. Any later channel setter
            // clamps that channel back into range.
            _r = _g = _b = _a = -1;
        }

        public RgbaColor(string hexString)
        {
            // Zeroes every field first so the struct is fully assigned before SetInvalid is called
            // or the method returns early.
            this = new RgbaColor();

            // Lengths below 6 or above 8 are marked invalid. Only a length of 6
            // or 8 parses cleanly. With 6 digits the alpha becomes 255, so "FF0000" gives opaque
            // red.
            if (hexString.Length < 6 || hexString.Length > 8)
            {
                SetInvalid();
                return;
            }

            // Each channel takes two hex digits. A character that is not a hex digit makes
            // int.Parse throw FormatException, and a 7-character string passes the length test
            // with its last character ignored.
            _r = int.Parse(hexString.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
            _g = int.Parse(hexString.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
            _b = int.Parse(hexString.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
            _a = (hexString.Length == 8) ? int.Parse(hexString.Substring(6, 2), System.Globalization.NumberStyles.HexNumber) : 255;
        }

        public string GetHexString()
        {
            // Always writes alpha too, so RgbaColor(255, 0, 0) gives "FF0000FF", which the string
            // constructor reads back unchanged.
            return $@"{_r:X2}{_g:X2}{_b:X2}{_a:X2}";
        }

        public bool IsValid()
        {
            return _r <= 255 && _r >= 0 &&
                _g <= 255 && _g >= 0 &&
                _b <= 255 && _b >= 0 &&
                _a <= 255 && _a >= 0;
        }

        public static bool operator ==(RgbaColor item1, RgbaColor item2)
        {
            return item1.R == item2.R && item1.G == item2.G && item1.B == item2.B && item1.A == item2.A;
        }

        public static bool operator !=(RgbaColor item1, RgbaColor item2)
        {
            return (item1.R != item2.R) || (item1.G != item2.G) || (item1.B != item2.B) || (item1.A != item2.A);
        }

        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            var val = (RgbaColor)obj;
            return (R == val.R) && (G == val.G) && (B == val.B) && (A == val.A);
        }

        public override int GetHashCode()
        {
            // Equal colours give equal hashes, but XOR ignores channel order, so (1, 2, 0, 0) and
            // (2, 1, 0, 0) hash alike.
            return R.GetHashCode() ^ G.GetHashCode() ^ B.GetHashCode() ^ A.GetHashCode();
        }

        /// <summary>
        /// Clamps rather than rejects, so 300 becomes 255 and -5 becomes 0.
        /// </summary>
        public static int CheckValue(int value)
        {
            if (value > 255)
            {
                return 255;
            }
            return (value < 0) ? 0 : value;
        }

        public int R
        {
            get { return _r; }
            set { _r = CheckValue(value); }
        }

        public int G
        {
            get { return _g; }
            set { _g = CheckValue(value); }
        }

        public int B
        {
            get { return _b; }
            set { _b = CheckValue(value); }
        }

        public int A
        {
            get { return _a; }
            set { _a = CheckValue(value); }
        }
    }
}
