using System.Numerics;

namespace Idle3.Sources.Engine
{
    /// <summary>
    /// Writes a number with thousands separators when that fits in the given space, else as a
    /// mantissa and a power of ten ("1.2345e25") cut to the space.
    /// </summary>
    class NumberFormatter : INumberFormatter
    {
        public string Format(UnlimitedNumber number, short space) => Format(number.ToString(), space);

        public string Format(ulong number, short space) => Format(number.ToString(), space);

        private static string Format(string digits, short space)
        {
            var full = BigInteger.Parse(digits).ToString("N0");
            if (full.Length <= space)
                return full;

            var exponent = "e" + (digits.Length - 1);
            // One character goes to the decimal point.
            var fraction = System.Math.Clamp(space - exponent.Length - 2, 0, digits.Length - 1);
            var mantissa = fraction > 0 ? digits.Substring(0, 1) + "." + digits.Substring(1, fraction) : digits.Substring(0, 1);
            return mantissa + exponent;
        }
    }
}
