#!/usr/bin/env python3
"""Writes the blank placeholder art of GalviTec.NET and the .resx files that name it.

The first commit had no resources. Every member of Properties.Resources that the code reads gets a
transparent PNG of the size its name implies (VIZZARDX: an icon), every class that reads a
ComponentResourceManager gets a .resx holding only the keys it reads, and the environment textures
that Rendering/EnvTextureLoader.cs reads from the manifest get blank PNGs. Run from anywhere:
    python3 src/Properties/placeholders.py
"""
import base64, os, re, struct, zlib

SRC = os.path.dirname(os.path.dirname(os.path.abspath(__file__)))
RES = os.path.join(SRC, "Resources")
DRAWING = "System.Drawing, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"
FORMS = "System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"


def png(w, h):
    raw = b"".join(b"\x00" + b"\x00" * (4 * w) for _ in range(h))
    def chunk(t, d):
        return struct.pack(">I", len(d)) + t + d + struct.pack(">I", zlib.crc32(t + d) & 0xFFFFFFFF)
    return (b"\x89PNG\r\n\x1a\n" + chunk(b"IHDR", struct.pack(">IIBBBBB", w, h, 8, 6, 0, 0, 0))
            + chunk(b"IDAT", zlib.compress(raw, 9)) + chunk(b"IEND", b""))


def ico(sizes=(16, 32)):
    imgs = []
    for s in sizes:
        mask_row = ((s + 31) // 32) * 4
        hdr = struct.pack("<IiiHHIIiiII", 40, s, 2 * s, 1, 32, 0, 4 * s * s + mask_row * s, 0, 0, 0, 0)
        imgs.append(hdr + b"\x00" * (4 * s * s) + b"\xff" * (mask_row * s))
    out = struct.pack("<HHH", 0, 1, len(imgs))
    off = 6 + 16 * len(imgs)
    for s, d in zip(sizes, imgs):
        out += struct.pack("<BBBBHHII", s, s, 0, 0, 1, 32, len(d), off)
        off += len(d)
    return out + b"".join(imgs)


def bmp32(w, h):
    # biSizeImage stays 0 (allowed for BI_RGB): Mono's reader adds it to the file size.
    bits = b"\x00" * (4 * w * h)
    info = struct.pack("<IiiHHIIiiII", 40, w, h, 1, 32, 0, 0, 0, 0, 0, 0)
    return struct.pack("<2sIHHI", b"BM", 14 + 40 + len(bits), 0, 0, 54) + info + bits


def image_stream(count, cx=16, cy=16):
    """BinaryFormatter bytes of an ImageListStreamer holding `count` blank images (no mask)."""
    rows = max(1, (count + 3) // 4)
    ilhead = struct.pack("<HHhhhhhIh4h", 0x4C49, 0x101, count, count, 4, cx, cy, 0xFFFFFFFF, 0x0020, -1, -1, -1, -1)
    payload = ilhead + bmp32(cx * 4, cy * rows)
    rle = bytearray()
    i = 0
    while i < len(payload):
        j = i
        while j < len(payload) and j - i < 255 and payload[j] == payload[i]:
            j += 1
        rle += bytes((j - i, payload[i]))
        i = j
    data = b"MSFt" + bytes(rle)
    def lps(s):
        b, n, pre = s.encode(), len(s.encode()), bytearray()
        while True:
            pre.append((n & 0x7F) | (0x80 if n > 0x7F else 0))
            n >>= 7
            if not n:
                return bytes(pre) + b
    nrbf = struct.pack("<BiiII", 0, 1, -1, 1, 0)
    nrbf += b"\x0c" + struct.pack("<i", 2) + lps(FORMS)
    nrbf += b"\x05" + struct.pack("<i", 1) + lps("System.Windows.Forms.ImageListStreamer") + struct.pack("<i", 1)
    nrbf += lps("Data") + b"\x07" + b"\x02" + struct.pack("<i", 2) + b"\x09" + struct.pack("<i", 3)
    nrbf += b"\x0f" + struct.pack("<iiB", 3, len(data), 2) + data + b"\x0b"
    return nrbf


def size_of(name):
    m = re.search(r"_(\d+)x(\d+)$", name)
    if m:
        return int(m.group(1)), int(m.group(2))
    m = re.search(r"_(\d+)$", name)
    if m:
        return int(m.group(1)), int(m.group(1))
    return 16, 16


def b64(data, indent="        "):
    s = base64.b64encode(data).decode()
    return "\n".join(indent + s[i:i + 80] for i in range(0, len(s), 80))


HEAD = """<?xml version="1.0" encoding="utf-8"?>
<root>
  <resheader name="resmimetype">
    <value>text/microsoft-resx</value>
  </resheader>
  <resheader name="version">
    <value>2.0</value>
  </resheader>
  <resheader name="reader">
    <value>System.Resources.ResXResourceReader, """ + FORMS + """</value>
  </resheader>
  <resheader name="writer">
    <value>System.Resources.ResXResourceWriter, """ + FORMS + """</value>
  </resheader>
"""


def write(path, data, mode="wb"):
    os.makedirs(os.path.dirname(path), exist_ok=True)
    with open(path, mode) as f:
        f.write(data)


SKIP = ("NetTopologySuite", "RTools_NTS", "System", "Properties")
USE = re.compile(r"(?<![\w.])(?:global::GalviTec\.NET\.Properties\.|GalviTec\.NET\.Properties\.|Properties\.)?Resources\.(\w+)")


def members():
    """Names that the code reads as members of Properties.Resources."""
    found = set()
    for root, dirs, files in os.walk(SRC):
        dirs[:] = [d for d in dirs if not (root == SRC and d in SKIP)]
        for f in files:
            if f.endswith(".cs"):
                found.update(USE.findall(open(os.path.join(root, f), encoding="utf-8-sig").read()))
    return sorted(found)


DESIGNER = """//------------------------------------------------------------------------------
// <auto-generated>
//     This code was generated by a tool (src/Properties/placeholders.py).
//
//     Changes to this file may cause incorrect behavior and will be lost if
//     the code is regenerated.
// </auto-generated>
//------------------------------------------------------------------------------

namespace GalviTec.NET.Properties {
    using System;


    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GalviTec.NET.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
"""

MEMBER = """
        /// <summary>
        ///   Looks up a localized resource of type %(t)s.
        /// </summary>
        internal static %(t)s %(n)s {
            get {
                object obj = ResourceManager.GetObject("%(n)s", resourceCulture);
                return ((%(t)s)(obj));
            }
        }
"""


def main():
    names = members()
    designer = DESIGNER
    for n in names:
        t = "System.Drawing.Icon" if n == "VIZZARDX" else "System.Drawing.Bitmap"
        designer += MEMBER % {"t": t, "n": n}
    write(os.path.join(SRC, "Properties", "Resources.Designer.cs"), designer + "    }\n}\n", "w")
    body = HEAD + '  <assembly alias="System.Windows.Forms" name="' + FORMS + '" />\n'
    for n in names:
        if n == "VIZZARDX":
            write(os.path.join(RES, n + ".ico"), ico())
            ref, typ = "../Resources/VIZZARDX.ico", "System.Drawing.Icon"
        else:
            w, h = size_of(n)
            if n == "Background_GalviTec":
                w, h = 128, 128
            write(os.path.join(RES, n + ".png"), png(w, h))
            ref, typ = "../Resources/" + n + ".png", "System.Drawing.Bitmap"
        body += ('  <data name="%s" type="System.Resources.ResXFileRef, System.Windows.Forms">\n'
                 "    <value>%s;%s, %s</value>\n  </data>\n" % (n, ref, typ, DRAWING))
    write(os.path.join(SRC, "Properties", "Resources.resx"), body + "</root>\n", "w")

    # Component resources: class file -> keys read through its ComponentResourceManager.
    icon = ("$this.Icon", "System.Drawing.Icon", ico((16,)))
    comps = {
        "Dialogs/SearchNodeDialog": [icon], "Dialogs/MatrixDialog": [icon], "Dialogs/ClashDialog": [icon],
        "Dialogs/MiniViewDialog": [icon], "Dialogs/AboutDialog": [icon], "Dialogs/ExportDialog": [icon],
        "Dialogs/ProjectionResultDialog": [icon], "Dialogs/SectionDialog": [icon], "Dialogs/AnimationDialog": [icon],
        "Dialogs/SettingsDialog": [icon], "Dialogs/AddPrimitiveDialog": [icon], "Dialogs/SearchSpaceDialog": [icon],
        "GalviTecControl": [("toolbarSectionAddPartSection.Image", "System.Drawing.Bitmap", png(16, 16)),
                            ("toolbarSectionAddPartBox.Image", "System.Drawing.Bitmap", png(16, 16)),
                            ("imageListTabMain.ImageStream", None, image_stream(6)),
                            ("imageListTabAttribute.ImageStream", None, image_stream(3))],
        "Controls/StructureBrowserControl": [("imgNode.ImageStream", None, image_stream(2))],
        "Controls/SectionControl": [("imageListSectionType.ImageStream", None, image_stream(2))],
        "Controls/ModelTreeControl": [("imageTree.ImageStream", None, image_stream(1))],
        "Controls/MeasureControl": [("imageListMeasureType.ImageStream", None, image_stream(3))],
    }
    for cls, keys in comps.items():
        body = HEAD + '  <assembly alias="System.Drawing" name="' + DRAWING + '" />\n'
        for key, typ, data in keys:
            if typ is None:
                body += ('  <data name="%s" mimetype="application/x-microsoft.net.object.binary.base64">\n'
                         "    <value>\n%s\n</value>\n  </data>\n" % (key, b64(data)))
            else:
                body += ('  <data name="%s" type="%s, System.Drawing" mimetype="application/x-microsoft.net.object.bytearray.base64">\n'
                         "    <value>\n%s\n</value>\n  </data>\n" % (key, typ, b64(data)))
        write(os.path.join(SRC, cls + ".resx"), body + "</root>\n", "w")

    # Environment textures read from the manifest (GalviTec.NET.Resources.EnvTexture.*).
    for n in ("SKY_FRONT", "SKY_BACK", "SKY_LEFT", "SKY_RIGHT", "SKY_TOP", "SKY_BOTTOM", "SEA_1"):
        write(os.path.join(RES, "EnvTexture", n + ".png"), png(8, 8))
    for n in ("SKY_CLEAR", "SKY_PANORAMA", "SKY_OVERCAST", "SKY_SUNSET"):
        write(os.path.join(RES, "EnvTexture", n + ".png"), png(16, 8))


if __name__ == "__main__":
    main()
