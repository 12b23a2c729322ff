namespace Idle3.Sources.Engine
{
    /// <summary>
    /// Both overloads take a space argument that limits the width of the text produced.
    /// </summary>
    interface INumberFormatter
    {
        /// <summary>
        /// Formats an unlimited integer number into string.
        /// </summary>
        string Format(UnlimitedNumber number, short space);

        /// <summary>
        /// Formats an integer number into string.
        /// </summary>
        string Format(ulong number, short space);
    }
}
