/*
 * Unit tests pinning down the utility helpers' expected behaviour: string-list packing,
 * compression, hex colour parsing, Base64 object serialization, MAC formatting and CSV escaping.
 */
using System.Collections.Generic;
using System.Drawing;
using GalviTec.NET.Utility;
using Xunit;

namespace GalviTec.Tests
{
    public class UtilityHelperTests
    {
        [Fact]
        public void PackedStringListUnpacksToTheSameItems()
        {
            // Non-ASCII text and an empty entry must survive packing unchanged and in order.
            var items = new List<string> { "Deck-3", "배관 A", "" };

            Assert.Equal(items, CompressionHelper.UnpackString(CompressionHelper.PackageString(items)));
        }

        [Fact]
        public void CompressedTextThatIsNotBase64DecompressesToEmpty()
        {
            // Invalid Base64 must yield an empty string rather than throw.
            Assert.Equal(string.Empty, CompressionHelper.DecompressString("not base64!"));
        }

        [Fact]
        public void HexTextBecomesItsColour()
        {
            // Digits are read in pairs, case-insensitively: 1A is 26, 2b is 43, 3C is 60. ToArgb
            // is compared because Color equality also compares names.
            Assert.Equal(Color.FromArgb(26, 43, 60).ToArgb(), ColorHelper.HexStringToColor("#1A2b3C").ToArgb());
            // Three-digit shorthand is not expanded.
            Assert.Equal(Color.Empty, ColorHelper.HexStringToColor("#abc"));
        }

        [Fact]
        public void ObjectsRoundTripThroughBase64()
        {
            var value = new List<string> { "a", "b" };

            Assert.Equal(value, TypeConversionHelper.Base64ToObject(TypeConversionHelper.ObjectToBase64(value)));
        }

        [Fact]
        public void ObjectsOfOtherTypesAreNotRestoredFromBase64()
        {
            // Version serializes to non-empty text, yet it is not restored.
            string text = TypeConversionHelper.ObjectToBase64(new System.Version(1, 2));

            Assert.NotEqual(string.Empty, text);
            Assert.Null(TypeConversionHelper.Base64ToObject(text));
        }

        [Fact]
        public void MacAddressIsRegroupedInPairs()
        {
            Assert.Equal("00-1A-2B-3C-4D-5E", HardwareHelper.GetMacAddressFormatString("00:1a:2b:3c:4d:5e"));
        }

        [Fact]
        public void CsvCellsWithSeparatorsAreQuoted()
        {
            // A comma forces quoting, and inner quotes are doubled.
            Assert.Equal("\"a,\"\"b\"\"\"", Util.EscapeCsv("a,\"b\""));
            Assert.Equal("plain", Util.EscapeCsv("plain"));
        }
    }
}
