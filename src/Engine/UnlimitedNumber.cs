using System.Globalization;
using System.Numerics;
using Newtonsoft.Json.Linq;

namespace Idle3.Sources.Engine
{
    /// <summary>
    /// A whole number of any size, never negative. Increment and Multiply change it in place;
    /// Copy, GetDivided and Distance give new numbers.
    /// </summary>
    class UnlimitedNumber
    {
        private BigInteger m_value;

        public UnlimitedNumber(ulong value)
        {
            m_value = value;
        }

        private UnlimitedNumber(BigInteger value)
        {
            m_value = value;
        }

        public bool IsZero => m_value.IsZero;

        public UnlimitedNumber Copy() => new UnlimitedNumber(m_value);

        public void Increment(ulong value) => m_value += value;

        public void Increment(UnlimitedNumber value) => m_value += value.m_value;

        public void Multiply(ulong value) => m_value *= value;

        public UnlimitedNumber GetDivided(ulong divisor) => new UnlimitedNumber(m_value / divisor);

        /// <summary>
        /// The absolute difference of the two numbers.
        /// </summary>
        public UnlimitedNumber Distance(UnlimitedNumber other) => new UnlimitedNumber(BigInteger.Abs(m_value - other.m_value));

        public bool IsGreaterEqual(UnlimitedNumber other) => m_value >= other.m_value;

        public bool IsGreaterEqual(ulong other) => m_value >= other;

        public override string ToString() => m_value.ToString(CultureInfo.InvariantCulture);

        /// <summary>
        /// Written as a JSON string of the digits, so no reader cuts it to 64 bits.
        /// </summary>
        public JToken Serialize() => new JValue(ToString());

        public static UnlimitedNumber Deserialize(JToken contents)
            => new UnlimitedNumber(BigInteger.Parse(contents.ToString(), CultureInfo.InvariantCulture));
    }
}
