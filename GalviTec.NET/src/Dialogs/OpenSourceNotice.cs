using System.Collections.Generic;

namespace GalviTec.NET.Dialogs
{
    /// <summary>
    /// Third-party packages shipped with the library and their licence notices, as listed on the
    /// About dialog. Versions are those the project references.
    /// </summary>
    internal static class OpenSourceNotice
    {
        /// <summary>
        /// Read-only entry: each property is set once in the constructor.
        /// </summary>
        internal class Item
        {
            public string Name { get; }
            public string Version { get; }
            public string License { get; }
            public string Copyright { get; }

            /// <summary>
            /// The licence text with the copyright line.
            /// </summary>
            public string FullText { get; }

            public Item(string name, string version, string license, string copyright, string fullText)
            {
                Name = name;
                Version = version;
                License = license;
                Copyright = copyright;
                FullText = fullText;
            }
        }

        /// <summary>
        /// Every line ends in \r\n, and Mit uses the same breaks, so the joined text keeps one
        /// line-break style.
        /// </summary>
        private const string MitBody =
            "Permission is hereby granted, free of charge, to any person obtaining a copy\r\n" +
            "of this software and associated documentation files (the \"Software\"), to deal\r\n" +
            "in the Software without restriction, including without limitation the rights\r\n" +
            "to use, copy, modify, merge, publish, distribute, sublicense, and/or sell\r\n" +
            "copies of the Software, and to permit persons to whom the Software is\r\n" +
            "furnished to do so, subject to the following conditions:\r\n" +
            "\r\n" +
            "The above copyright notice and this permission notice shall be included in all\r\n" +
            "copies or substantial portions of the Software.\r\n" +
            "\r\n" +
            "THE SOFTWARE IS PROVIDED \"AS IS\", WITHOUT WARRANTY OF ANY KIND, EXPRESS OR\r\n" +
            "IMPLIED, INCLUDING BUT NOT LIMITED TO THE WARRANTIES OF MERCHANTABILITY,\r\n" +
            "FITNESS FOR A PARTICULAR PURPOSE AND NONINFRINGEMENT. IN NO EVENT SHALL THE\r\n" +
            "AUTHORS OR COPYRIGHT HOLDERS BE LIABLE FOR ANY CLAIM, DAMAGES OR OTHER\r\n" +
            "LIABILITY, WHETHER IN AN ACTION OF CONTRACT, TORT OR OTHERWISE, ARISING FROM,\r\n" +
            "OUT OF OR IN CONNECTION WITH THE SOFTWARE OR THE USE OR OTHER DEALINGS IN THE\r\n" +
            "SOFTWARE.\r\n";

        private static string Mit(string copyright)
        {
            return "The MIT License (MIT)\r\n\r\n" + copyright + "\r\n\r\n" + MitBody;
        }

        public static IReadOnlyList<Item> Items { get; } = new List<Item>
        {
            new Item("ZstdSharp.Port", "0.8.8", "MIT", "Copyright Oleg Stepanischev",
                Mit("Copyright Oleg Stepanischev")),
            new Item("System.Resources.Extensions", "8.0.0", "MIT", "Copyright (c) .NET Foundation and Contributors",
                Mit("Copyright (c) .NET Foundation and Contributors\r\n\r\nAll rights reserved.")),
        };
    }
}
