/*
 * Bit flags classifying a character, stored in a byte so types can combine.
 */
using System;

namespace RTools_NTS.Util
{
    [Flags]
    internal enum CharTypeBits : byte
    {
        Word = 1,
        Comment = 2,
        Whitespace = 4,
        Quote = 8,
        Digit = 16,
        HexDigit = 32,
        Eof = 64
    }
}
