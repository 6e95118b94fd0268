/*
 * Builds a fixed table of 49 named color palettes for each instance, and lets a caller pick one
 * palette and read colors from it. The constructors call MakeMap, which fills a private dictionary
 * that maps each palette name to an ordered list of PaletteColor entries. Every other member only
 * reads that dictionary. The selected palette is just the PaletteName string, which the caller
 * sets directly, through the one-argument constructor, or through SetPaletteIndex, which turns a
 * position in GetPaletteNames into a name. Colors and GetPaletteColor then look that name up:
 * Colors returns an empty list when the name is missing, while GetPaletteColor throws and wraps
 * its index around the palette's length.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace GalviTec.NET.Utility
{
    /// <summary>
    /// 개체 색상으로 선택할 수 있는 색상 팔레트(Color Palette)를 제공합니다.
    /// 각 색상 팔레트는 원하는 색상 체계에 따라 Apex, In A Fog, Office 2013 등으로 분류하여 제공됩니다.
    /// </summary>
    public class ColorPaletteHelper
    {
        #region 속성
        
        /// <summary>
        /// 현재 색상 팔레트 명
        /// </summary>
        public string PaletteName { get; set; }

        /// <summary>
        /// 색상 팔레트 개수
        /// </summary>
        public int PaletteCount
        {
            // Computed on every read rather than stored, so it always matches the map.
            get
            {
                // Counts the keys MakeMap added, 49 in all. No member adds or removes palettes
                // after construction, so the valid SetPaletteIndex arguments are 0 through 48.
                return PaletteMap.Keys.Count;
            }
        }
        #endregion
        /// <summary>
        /// Returns the whole color list of the selected palette, or an empty list when no name is
        /// selected or the name is not a key. Unlike GetPaletteColor, it never throws for a bad
        /// name, so callers can bind to it before a palette is chosen.
        /// </summary>
        public List<PaletteColor> Colors
        {
            get
            {             
                // Null and empty names are checked first because Dictionary.ContainsKey throws
                // ArgumentNullException for a null key. Without this check, reading Colors right
                // after the parameterless constructor would throw.
                if (String.IsNullOrEmpty(PaletteName))
                {
                    return new List<PaletteColor>(); 
                }
                // The lookup uses the dictionary's default string comparer, which is ordinal and
                // case-sensitive. So "apex" or "Apex " with a trailing space does not match the
                // key "Apex" and falls through to the empty result.
                if(PaletteMap.ContainsKey(PaletteName) is true)
                {
                    // Returns the list stored in the map itself, not a copy. Adding or removing
                    // items on the returned list changes that palette for the rest of this
                    // instance's life, including the wrap length GetPaletteColor uses.
                    return PaletteMap[PaletteName];
                }
                else
                {
                    // A new empty list is made on each call, so anything a caller adds to it is
                    // kept nowhere.
                    return new List<PaletteColor>();
                }                    
            }

        }

        #region 변수
        /// <summary>
        /// Maps each palette name to its ordered colors. MakeMap creates and fills it once from the
        /// constructors, and afterwards it is only read. Its key order is what GetPaletteNames and
        /// SetPaletteIndex expose as numeric indexes.
        /// </summary>
        private Dictionary<string, List<PaletteColor>> PaletteMap { get; set; }
        #endregion

        #region 생성자
        /// <summary>
        /// Leaves PaletteName null, so until a name is assigned, Colors is empty and
        /// GetPaletteColor throws NullReferenceException.
        /// </summary>
        public ColorPaletteHelper()
        {
            MakeMap();
        }
        /// <summary>
        /// Stores the name as given without checking it against the map. An unknown name does not
        /// fail here; it shows up later as an empty Colors list and a throwing GetPaletteColor.
        /// </summary>
        public ColorPaletteHelper(string name)
        {
            // Assigning the name before MakeMap runs is harmless, because nothing reads
            // PaletteName while the map is being built.
            PaletteName = name;
            // The map must exist before any member is used. Both constructors end with this call,
            // so every other member can read PaletteMap without a null check.
            MakeMap();
        }
        #endregion

        #region 메서드

        /// <summary>
        /// 팔레트 이름 정보를 가져옵니다.
        /// </summary>
        public List<string> GetPaletteNames()
        {
            // Copies the keys into a new list on each call, so the caller may sort or change it
            // without touching the map. Its order is the dictionary's enumeration order, which is
            // the same sequence SetPaletteIndex indexes into.
            return PaletteMap.Keys.ToList();
        }

        /// <summary>
        /// 팔레트를 설정합니다.
        /// </summary>
        public bool SetPaletteIndex(int index)
        {
            // Rejects negative values and any value at or past the palette count, for example 49,
            // and returns false. In that case PaletteName keeps whatever value it had, including
            // null.
            if (index < 0 || PaletteCount <= index)
            {
                return false;
            }
            // Builds the full name list just to pick one entry. The meaning of an index therefore
            // depends on the dictionary's enumeration order of the keys, not on any sorting of the
            // names.
            PaletteName = GetPaletteNames()[index];
            // Returning true tells the caller the selection changed. A later Colors or
            // GetPaletteColor call uses the new name.
            return true;
        }

        /// <summary>
        /// 팔레트에 인덱스에 해당하는 색상을 가져옵니다.
        /// </summary>
        /// <exception cref="NullReferenceException"></exception>
        public PaletteColor GetPaletteColor(int index)
        {
            // Both a missing name and an unknown name are reported as NullReferenceException, each
            // with its own message, whereas Colors returns an empty list for the same states.
            // Callers that must not throw should read Colors instead.
            if(string.IsNullOrEmpty(PaletteName))
            {
                throw new NullReferenceException("Palette Name is null.");
            }
            if(PaletteMap.ContainsKey(PaletteName) is false)
            {
                throw new NullReferenceException("Palette Name is not exist.");
            }
            // This is the stored list itself, so any change a caller made through Colors, such as
            // adding entries, also changes the length used for wrapping below.
            List<PaletteColor> colors = PaletteMap[PaletteName];
            // The index wraps around the palette length. With a six-color palette, index 8 gives
            // remainder 2 and returns the third pair; with a twelve-color palette, index 8 returns
            // the ninth pair. In C#, % keeps the sign of the left operand, so -1 % 6 is -1 and the
            // list indexer then throws ArgumentOutOfRangeException, while -6 % 6 is 0 and returns
            // the first pair.
            var remain = index % colors.Count;

            // Because of the wrap, callers can pass an ever-growing counter, such as a series
            // number, and get colors that repeat every list-length steps.
            return colors[remain];
        }
        #endregion

        /// <summary>
        /// Fills the map with every palette in a fixed sequence, one Add per palette.
        /// Dictionary.Add throws ArgumentException when the key is already present, so each name
        /// must be distinct, and the method can fill a given dictionary only once; the two
        /// constructors are its only callers. Every block follows one pattern: a new list, a name
        /// local passed as the first argument of each PaletteColor, then one Add under that same
        /// name.
        /// </summary>
        private void MakeMap()
        {
            // The property has no initializer, so on the constructor path it is null here and a
            // new dictionary is created.
            if(PaletteMap == null)
            {
                PaletteMap = new Dictionary<string, List<PaletteColor>>();
            }
            // The order of the colors.Add calls in each block is the order that Colors returns and
            // that GetPaletteColor indexes, so reordering lines changes which color a given index
            // yields.
            List<PaletteColor> colors = new List<PaletteColor>();
            var name = "Apex";
            // Each entry is built from the palette name and two hexadecimal "#RRGGBB" color
            // strings, so every PaletteColor carries the name of the palette it belongs to.
            colors.Add(new PaletteColor(name, "#CEB966" , "#A38D34"));
            colors.Add(new PaletteColor(name, "#9CB084" , "#6E8354"));
            colors.Add(new PaletteColor(name, "#6BB1C9" , "#3A849E"));
            colors.Add(new PaletteColor(name, "#6585CF" , "#3355A4"));
            colors.Add(new PaletteColor(name, "#7E6BC9" , "#4E3A9E"));
            colors.Add(new PaletteColor(name, "#A379BB" , "#75498F"));
            // This is the first Add into the map. Apex has six pairs, so GetPaletteColor(6) on it
            // wraps back to its first pair.
            PaletteMap.Add(name, colors);

            #region Aspect
            // Six pairs. GetPaletteColor(9) on this palette returns the fourth pair, since 9 % 6 =
            // 3.
            List<PaletteColor> colors1 = new List<PaletteColor>();
            var name1 = "Aspect";
            colors1.Add(new PaletteColor(name1, "#F07F09" , "#A85906"));
            colors1.Add(new PaletteColor(name1, "#9F2936" , "#6F1D26"));
            colors1.Add(new PaletteColor(name1, "#1B587C" , "#133E57"));
            colors1.Add(new PaletteColor(name1, "#4E8542" , "#375D2E"));
            colors1.Add(new PaletteColor(name1, "#604878" , "#433254"));
            colors1.Add(new PaletteColor(name1, "#C19859" , "#906C36"));
            PaletteMap.Add(name1, colors1); 
            #endregion

            #region Black and White
            // Six pairs. GetPaletteColor(11) returns the last pair here, since 11 % 6 = 5.
            List<PaletteColor> colors2 = new List<PaletteColor>();
            var name2 = "Black and White";
            colors2.Add(new PaletteColor(name2, "#616161", "#444444"));
            colors2.Add(new PaletteColor(name2, "#B3B3B3" , "#7D7D7D"));
            colors2.Add(new PaletteColor(name2, "#818181" , "#5A5A5A"));
            colors2.Add(new PaletteColor(name2, "#505050" , "#383838"));
            colors2.Add(new PaletteColor(name2, "#959595" , "#686868"));
            colors2.Add(new PaletteColor(name2, "#DADADA" , "#999999"));
            PaletteMap.Add(name2, colors2); 
            #endregion

            #region Blue Green
            // Its last pair has the same two strings as the second pair of the next palette, Blue
            // II. They are separate lists and separate PaletteColor objects, so changing one
            // through Colors does not affect the other.
            List<PaletteColor> colors3 = new List<PaletteColor>();
            var name3 = "Blue Green";
            colors3.Add(new PaletteColor(name3, "#3494BA" , "#22637C"));
            colors3.Add(new PaletteColor(name3, "#58B6C0" , "#3C7E84"));
            colors3.Add(new PaletteColor(name3, "#75BDA7" , "#508272"));
            colors3.Add(new PaletteColor(name3, "#7A8C8E" , "#465051"));
            colors3.Add(new PaletteColor(name3, "#84ACB6" , "#59747A"));
            colors3.Add(new PaletteColor(name3, "#2683C6" , "#1B5B89"));
            PaletteMap.Add(name3, colors3); 
            #endregion

            #region Blue II

            // Six pairs. An index below the count, such as 3, needs no wrapping and selects the
            // fourth pair directly.
            List<PaletteColor> colors4 = new List<PaletteColor>();
            var name4 = "Blue II";
            colors4.Add(new PaletteColor(name4, "#1CADE4", "#1581A8"));
            colors4.Add(new PaletteColor(name4, "#2683C6" , "#1B5B89"));
            colors4.Add(new PaletteColor(name4, "#27CED7" , "#1D959C"));
            colors4.Add(new PaletteColor(name4, "#42BA97" , "#2C7C64"));
            colors4.Add(new PaletteColor(name4, "#3E8853" , "#234C2E"));
            colors4.Add(new PaletteColor(name4, "#62A39F" , "#3E6663"));
            PaletteMap.Add(name4, colors4);

            #endregion

            #region Blue Warm 

            // Added before the key "Blue", so the names in the map are not in alphabetical order.
            // A caller that needs a sorted list must sort the result of GetPaletteNames itself.
            List<PaletteColor> colors5 = new List<PaletteColor>();
            var name5 = "Blue Warm";
            colors5.Add(new PaletteColor(name5, "#4A66AC", "#314470"));
            colors5.Add(new PaletteColor(name5, "#629DD1" , "#456F93"));
            colors5.Add(new PaletteColor(name5, "#297FD5" , "#1E5B99"));
            colors5.Add(new PaletteColor(name5, "#7F8FA9", "#4F5968"));
            colors5.Add(new PaletteColor(name5, "#5AA2AE" , "#3B6B72"));
            colors5.Add(new PaletteColor(name5, "#9D90A0" , "#5E5760"));
            PaletteMap.Add(name5, colors5);

            #endregion

            #region Blue
            // Six pairs. GetPaletteColor(-6) gives remainder 0 and returns the first pair, but
            // GetPaletteColor(-1) throws.
            List<PaletteColor> colors6 = new List<PaletteColor>();
            var name6 = "Blue";
            colors6.Add(new PaletteColor(name6, "#0F6F62", "#0B4E89"));
            colors6.Add(new PaletteColor(name6, "#009DD9", "#00739E"));
            colors6.Add(new PaletteColor(name6, "#0BD0D9", "#09999E"));
            colors6.Add(new PaletteColor(name6, "#10CF9C", "#0B936D"));
            colors6.Add(new PaletteColor(name6, "#7CD062", "#588E45"));
            colors6.Add(new PaletteColor(name6, "#A5C249", "#738733"));
            PaletteMap.Add(name6, colors6);
            #endregion

            #region Chameleon
            // One of the eight palettes with twelve entries instead of six, so its wrap point is
            // 12. For example, GetPaletteColor(7) returns the eighth pair here, while the same
            // call on a six-color palette returns the second pair.
            List<PaletteColor> colors7 = new List<PaletteColor>();
            var name7 = "Chameleon";
            colors7.Add(new PaletteColor(name7, "#0069BF", "#9CDCFF"));
            colors7.Add(new PaletteColor(name7, "#A58B47" , "#FFF0B2"));
            colors7.Add(new PaletteColor(name7, "#A03C7F" , "#FFB2EB"));
            colors7.Add(new PaletteColor(name7, "#709E25" , "#E7FFAB"));
            colors7.Add(new PaletteColor(name7, "#3E92D8" , "#CAF7FF"));
            colors7.Add(new PaletteColor(name7, "#C2AB69" , "#FFFFD8"));
            colors7.Add(new PaletteColor(name7, "#C370A8" , "#FFD8FF"));
            colors7.Add(new PaletteColor(name7, "#95BB5D" , "#FEFFD4"));
            colors7.Add(new PaletteColor(name7, "#8EC6EF" , "#F9FFFF"));
            colors7.Add(new PaletteColor(name7, "#E0D1AB" , "#FFFFFE"));
            colors7.Add(new PaletteColor(name7, "#DEB0CF" , "#FFFEFF"));
            colors7.Add(new PaletteColor(name7, "#C2D89D" , "#FFFFFC"));
            // After this Add, the map holds eight keys.
            PaletteMap.Add(name7, colors7);
            #endregion

            #region Civic
            // Six pairs. A caller that loops i from 0 to 11 through GetPaletteColor gets this list
            // twice, in the same order.
            List<PaletteColor> colors8 = new List<PaletteColor>();
            var name8 = "Civic";
            colors8.Add(new PaletteColor(name8, "#D16349" , "#9E3E28"));
            colors8.Add(new PaletteColor(name8, "#CCB400" , "#8F7E00"));
            colors8.Add(new PaletteColor(name8, "#8CADAE" , "#5B8081"));
            colors8.Add(new PaletteColor(name8, "#8C7B70" , "#62564E"));
            colors8.Add(new PaletteColor(name8, "#8FB08C" , "#5D835A"));
            colors8.Add(new PaletteColor(name8, "#D19049" , "#9E6528"));
            PaletteMap.Add(name8, colors8);
            #endregion

            #region Concourse

            // Six pairs. The extra spaces before the commas sit outside the string literals and do
            // not change the values passed.
            List<PaletteColor> colors9 = new List<PaletteColor>();
            var name9 = "Concourse";
            colors9.Add(new PaletteColor(name9, "#2DA2BF"    , "#1F7186"));
            colors9.Add(new PaletteColor(name9, "#DA1F28"    , "#99161C"));
            colors9.Add(new PaletteColor(name9, "#EB641B"    , "#A9450F"));
            colors9.Add(new PaletteColor(name9, "#39639D"    , "#28456E"));
            colors9.Add(new PaletteColor(name9, "#474B78"    , "#323454"));
            colors9.Add(new PaletteColor(name9, "#7D3C4A"    , "#572A34"));
            PaletteMap.Add(name9, colors9);
            #endregion

            #region Default
            // Holds the same color strings, in the same order, as the list added later right after
            // the "Office 2013" block. The two are separate keys with separate lists, and each
            // entry here is created with the name "Default".
            List<PaletteColor> colors10 = new List<PaletteColor>();
            var name10 = "Default";

            colors10.Add(new PaletteColor(name10, "#4F81BD" , "#335A88"));
            colors10.Add(new PaletteColor(name10, "#C0504D" , "#8B3431"));
            colors10.Add(new PaletteColor(name10, "#9BBB59" , "#6F8938"));
            colors10.Add(new PaletteColor(name10, "#8064A2" , "#594573"));
            colors10.Add(new PaletteColor(name10, "#4BACC6" , "#2E7C91"));
            colors10.Add(new PaletteColor(name10, "#F79646" , "#D56509"));
            PaletteMap.Add(name10, colors10);
            #endregion

            #region Equity
            // Its last five pairs share their first strings with the "Orange Red" palette, but
            // every second string differs. The two palettes therefore give different PaletteColor
            // values at the same index.
            List<PaletteColor> colors11 = new List<PaletteColor>();
            var name11= "Equity";

            colors11.Add(new PaletteColor(name11, "#D34817"  , "#943210"));
            colors11.Add(new PaletteColor(name11, "#9B2D1F"  , "#6C1F16"));
            colors11.Add(new PaletteColor(name11, "#A28E6A"  , "#746448"));
            colors11.Add(new PaletteColor(name11, "#956251"  , "#684539"));
            colors11.Add(new PaletteColor(name11, "#918485"  , "#665C5C"));
            colors11.Add(new PaletteColor(name11, "#855D5D"  , "#5D4141"));
            PaletteMap.Add(name11, colors11);
            #endregion

            #region Flow
            // Six pairs. Index 12 wraps twice (12 % 6 = 0) and returns the first pair.
            List<PaletteColor> colors12 = new List<PaletteColor>();
            var name12 = "Flow";

            colors12.Add(new PaletteColor(name12, "#0F6FC6", "#0A4E8B"));
            colors12.Add(new PaletteColor(name12, "#009DD9", "#006E98"));
            colors12.Add(new PaletteColor(name12, "#0BD0D9", "#089298"));
            colors12.Add(new PaletteColor(name12, "#10CF9B", "#0B916C"));
            colors12.Add(new PaletteColor(name12, "#7CCA62", "#4F9D35"));
            colors12.Add(new PaletteColor(name12, "#A5C249", "#768C2F"));
            PaletteMap.Add(name12, colors12);

            #endregion

            #region Foundry
            // Six pairs. GetPaletteColor(100) returns the fifth pair, because 100 % 6 = 4.
            List<PaletteColor> colors13 = new List<PaletteColor>();
            var name13 = "Foundry";

            colors13.Add(new PaletteColor(name13, "#72A376"    , "#4D7550"));
            colors13.Add(new PaletteColor(name13, "#B0CCB0"    , "#6B9F6B"));
            colors13.Add(new PaletteColor(name13, "#A8CDD7"    , "#59A0B3"));
            colors13.Add(new PaletteColor(name13, "#C0BEAF"    , "#8F8C71"));
            colors13.Add(new PaletteColor(name13, "#CEC597"    , "#AA9B50"));
            colors13.Add(new PaletteColor(name13, "#E8B7B7"    , "#CA5959"));
            PaletteMap.Add(name13, colors13);
            #endregion

            #region Grayscale
            // Six pairs. Index 5 is the highest index that returns an entry here without wrapping.
            List<PaletteColor> colors14 = new List<PaletteColor>();
            var name14 = "Grayscale";
            colors14.Add(new PaletteColor(name14, "#DDDDDD" , "#9B9B9B"));
            colors14.Add(new PaletteColor(name14, "#B2B2B2" , "#7D7D7D"));
            colors14.Add(new PaletteColor(name14, "#969696" , "#696969"));
            colors14.Add(new PaletteColor(name14, "#808080" , "#5A5A5A"));
            colors14.Add(new PaletteColor(name14, "#5F5F5F" , "#424242"));
            colors14.Add(new PaletteColor(name14, "#4D4D4D" , "#363636"));
            PaletteMap.Add(name14, colors14);
            #endregion

            #region Green Yellow
            // Six pairs. A caller that assigns one index per series starts repeating colors at the
            // seventh series, index 6.
            List<PaletteColor> colors15 = new List<PaletteColor>();
            var name15 = "Green Yellow";
            colors15.Add(new PaletteColor(name15, "#99CB38" , "#6C8E27"));
            colors15.Add(new PaletteColor(name15, "#63A537" , "#3F6823"));
            colors15.Add(new PaletteColor(name15, "#37A76F" , "#236B6B"));
            colors15.Add(new PaletteColor(name15, "#44C1A3" , "#2F846F"));
            colors15.Add(new PaletteColor(name15, "#4EB3CF" , "#388093"));
            colors15.Add(new PaletteColor(name15, "#51C3F9" , "#3E94BC"));
            PaletteMap.Add(name15, colors15);
            #endregion

            #region Green
            // Six pairs. GetPaletteColor(13) returns the second pair, since 13 % 6 = 1.
            List<PaletteColor> colors16 = new List<PaletteColor>();
            var name16 = "Green";
            colors16.Add(new PaletteColor(name16, "#549E39" , "#356023"));
            colors16.Add(new PaletteColor(name16, "#8AB833" , "#5E7C22"));
            colors16.Add(new PaletteColor(name16, "#C0CF3A" , "#89932A"));
            colors16.Add(new PaletteColor(name16, "#029676" , "#015946"));
            colors16.Add(new PaletteColor(name16, "#4AB5C4" , "#337D87"));
            colors16.Add(new PaletteColor(name16, "#0989B1" , "#075B75"));
            PaletteMap.Add(name16, colors16);
            #endregion

            #region In A Fog
            // Twelve pairs. GetPaletteColor(23) returns the last pair, since 23 % 12 = 11, and
            // index 24 starts the cycle again.
            List<PaletteColor> colors17 = new List<PaletteColor>();
            var name17 = "In A Fog";
            colors17.Add(new PaletteColor(name17, "#8EB3E5" , "#BCD7FB"));
            colors17.Add(new PaletteColor(name17, "#E58E99" , "#FBBCC4"));
            colors17.Add(new PaletteColor(name17, "#C892D4" , "#EAC4F2"));
            colors17.Add(new PaletteColor(name17, "#9A93DD" , "#C4C0F6"));
            colors17.Add(new PaletteColor(name17, "#E1B187" , "#FBDABC"));
            colors17.Add(new PaletteColor(name17, "#D9D383" , "#F6F3C1"));
            colors17.Add(new PaletteColor(name17, "#A1DB89" , "#CFF8BF"));
            colors17.Add(new PaletteColor(name17, "#8AD2CC" , "#C3F4EF"));
            colors17.Add(new PaletteColor(name17, "#8AB6D2" , "#C3E2F4"));
            colors17.Add(new PaletteColor(name17, "#B39785" , "#D5C1B6"));
            colors17.Add(new PaletteColor(name17, "#DE7785" , "#EFA4B0"));
            colors17.Add(new PaletteColor(name17, "#9CCD8B" , "#C8E7BD"));
            PaletteMap.Add(name17, colors17);

            #endregion

            #region Marquee
            // Six pairs. GetPaletteColor(7) returns the second pair, since 7 % 6 = 1.
            List<PaletteColor> colors18 = new List<PaletteColor>();
            var name18 = "Marquee";
            colors18.Add(new PaletteColor(name18, "#418AB3"    , "#2C5D77"));
            colors18.Add(new PaletteColor(name18, "#A6B727"    , "#6F7A1A"));
            colors18.Add(new PaletteColor(name18, "#F69200"    , "#BA6C00"));
            colors18.Add(new PaletteColor(name18, "#838383"    , "#474747"));
            colors18.Add(new PaletteColor(name18, "#FEC306"    , "#C19205"));
            colors18.Add(new PaletteColor(name18, "#E95327"    , "#A33C1D"));
            PaletteMap.Add(name18, colors18);

            #endregion

            #region Median
            // Six pairs. GetPaletteColor(20) returns the third pair, since 20 % 6 = 2.
            List<PaletteColor> colors19 = new List<PaletteColor>();
            var name19 = "Median";
            colors19.Add(new PaletteColor(name19, "#94B6D2" , "#4A82B0"));
            colors19.Add(new PaletteColor(name19, "#DD8047" , "#AD5520"));
            colors19.Add(new PaletteColor(name19, "#A5AB81" , "#787E54"));
            colors19.Add(new PaletteColor(name19, "#D8B25C" , "#AE852A"));
            colors19.Add(new PaletteColor(name19, "#7BA79D" , "#517A71"));
            colors19.Add(new PaletteColor(name19, "#968C8C" , "#6A6161"));
            PaletteMap.Add(name19, colors19);
            #endregion

            #region Metro
            // Its third pair has the same two strings as the second pair of the later "Solstice"
            // palette. Each palette still holds its own PaletteColor instance.
            List<PaletteColor> colors20 = new List<PaletteColor>();
            var name20 = "Metro";
            colors20.Add(new PaletteColor(name20, "#7FD13B" , "#589824"));
            colors20.Add(new PaletteColor(name20, "#EA157A" , "#A40F55"));
            colors20.Add(new PaletteColor(name20, "#FEB80A" , "#B88301"));
            colors20.Add(new PaletteColor(name20, "#00ADDC" , "#00799A"));
            colors20.Add(new PaletteColor(name20, "#738AC8" , "#3E589E"));
            colors20.Add(new PaletteColor(name20, "#1AB39F" , "#127D6F"));
            PaletteMap.Add(name20, colors20);
            #endregion

            #region Mixed
            // Twelve pairs, so GetPaletteColor(12) wraps back to the first pair here, while on a
            // six-color palette index 12 would also land on the first pair, after two full cycles.
            List<PaletteColor> colors21 = new List<PaletteColor>();
            var name21 = "Mixed";
            colors21.Add(new PaletteColor(name21, "#3F689B" , "#214A7C"));
            colors21.Add(new PaletteColor(name21, "#9D403D" , "#7E2220"));
            colors21.Add(new PaletteColor(name21, "#7E9947" , "#5F7929"));
            colors21.Add(new PaletteColor(name21, "#685084" , "#4A3366"));
            colors21.Add(new PaletteColor(name21, "#3B8CA2" , "#1E6D82"));
            colors21.Add(new PaletteColor(name21, "#CB7A37" , "#A75715"));
            colors21.Add(new PaletteColor(name21, "#4E80BC" , "#2B5C97"));
            colors21.Add(new PaletteColor(name21, "#BF4F4C" , "#9A2C29"));
            colors21.Add(new PaletteColor(name21, "#9ABA58" , "#759534"));
            colors21.Add(new PaletteColor(name21, "#7F63A1" , "#5C407D"));
            colors21.Add(new PaletteColor(name21, "#4AABC5" , "#26869F"));
            colors21.Add(new PaletteColor(name21, "#F69545" , "#CB6B1C"));
            PaletteMap.Add(name21, colors21);
            #endregion

            #region Module
            // Six pairs. GetPaletteColor(17) returns the last pair, since 17 % 6 = 5.
            List<PaletteColor> colors22 = new List<PaletteColor>();
            var name22 = "Module";
            colors22.Add(new PaletteColor(name22, "#F0AD00" , "#A87900"));
            colors22.Add(new PaletteColor(name22, "#60B5CC" , "#33889F"));
            colors22.Add(new PaletteColor(name22, "#E66C7D" , "#CA223A"));
            colors22.Add(new PaletteColor(name22, "#6BB76D" , "#428944"));
            colors22.Add(new PaletteColor(name22, "#E88651" , "#C2551A"));
            colors22.Add(new PaletteColor(name22, "#C64847" , "#902D2D"));
            PaletteMap.Add(name22, colors22);

            #endregion

            #region Nature Colors
            // Twelve pairs. GetPaletteColor(15) returns the fourth pair, since 15 % 12 = 3.
            List<PaletteColor> colors23 = new List<PaletteColor>();
            var name23 = "Nature Colors";
            colors23.Add(new PaletteColor(name23, "#CE921E" , "#EFBC58"));
            colors23.Add(new PaletteColor(name23, "#66A809" , "#92C943"));
            colors23.Add(new PaletteColor(name23, "#C84C1B" , "#EA7648"));
            colors23.Add(new PaletteColor(name23, "#C8AD3A" , "#F6D54C"));
            colors23.Add(new PaletteColor(name23, "#77C746" , "#90EE52"));
            colors23.Add(new PaletteColor(name23, "#983A17" , "#BB5631"));
            colors23.Add(new PaletteColor(name23, "#008800" , "#1EAB1B"));
            colors23.Add(new PaletteColor(name23, "#9EA100" , "#C4C200"));
            colors23.Add(new PaletteColor(name23, "#379F71" , "#48C28D"));
            colors23.Add(new PaletteColor(name23, "#CEAC68" , "#ECCA86"));
            colors23.Add(new PaletteColor(name23, "#73C0C0" , "#84E3B5"));
            colors23.Add(new PaletteColor(name23, "#EA9373" , "#FFAF95"));
            PaletteMap.Add(name23, colors23);
            #endregion

            #region Northern Lights
            // Twelve pairs. GetPaletteColor(30) returns the seventh pair, since 30 % 12 = 6. The
            // space between Add and its parenthesis on these lines has no effect on the call.
            List<PaletteColor> colors24 = new List<PaletteColor>();
            var name24 = "Northern Lights";
            colors24.Add (new PaletteColor(name24, "#1657B8" , "#5EA5FE"));
            colors24.Add (new PaletteColor(name24, "#B41684" , "#F565C9"));
            colors24.Add (new PaletteColor(name24, "#22A4F0" , "#6FE4FF"));
            colors24.Add (new PaletteColor(name24, "#9D0CAA" , "#DF41EE"));
            colors24.Add (new PaletteColor(name24, "#6996D8" , "#ADD2FF"));
            colors24.Add (new PaletteColor(name24, "#D66DB6" , "#FFADE6"));
            colors24.Add (new PaletteColor(name24, "#75C1EE" , "#BAEEFB"));
            colors24.Add (new PaletteColor(name24, "#C66DCE" , "#F498FD"));
            colors24.Add (new PaletteColor(name24, "#98BAED", "#D6E8FF"));
            colors24.Add (new PaletteColor(name24, "#ED9BD4" , "#FFD6F2"));
            colors24.Add (new PaletteColor(name24, "#A4D5F1" , "#DCF6FD"));
            colors24.Add (new PaletteColor(name24, "#DF9CE7" , "#FACAFF"));
            PaletteMap.Add(name24, colors24);
            #endregion

            #region Office 2013
            // Six pairs, stored under the key given on the next line. This list is separate from
            // the following palette, whose strings match "Default".
            List<PaletteColor> colors25 = new List<PaletteColor>();
            var name25 = "Office 2013";
            colors25.Add(new PaletteColor(name25, "#5B9BD5" , "#417099"));
            colors25.Add(new PaletteColor(name25, "#ED7D31" , "#AF5C24"));
            colors25.Add(new PaletteColor(name25, "#A5A5A5" , "#686868"));
            colors25.Add(new PaletteColor(name25, "#FFC000" , "#C49300"));
            colors25.Add(new PaletteColor(name25, "#4472C4" , "#2F4F87"));
            colors25.Add(new PaletteColor(name25, "#70AD47" , "#4A702F"));
            PaletteMap.Add(name25, colors25);
            #endregion

            #region Office
            // Same color strings as the "Default" palette but under a different key, so each entry
            // here is created with this block's name. Editing one of the two lists does not change
            // the other.
            List<PaletteColor> colors26 = new List<PaletteColor>();
            var name26 = "Office";
            colors26.Add(new PaletteColor(name26, "#4F81BD" , "#335A88"));
            colors26.Add(new PaletteColor(name26, "#C0504D" , "#8B3431"));
            colors26.Add(new PaletteColor(name26, "#9BBB59" , "#6F8938"));
            colors26.Add(new PaletteColor(name26, "#8064A2" , "#594573"));
            colors26.Add(new PaletteColor(name26, "#4BACC6" , "#2E7C91"));
            colors26.Add(new PaletteColor(name26, "#F79646" , "#D56509"));
            PaletteMap.Add(name26, colors26);
            #endregion

            #region Opulent
            // Six pairs. GetPaletteColor(25) returns the second pair, since 25 % 6 = 1.
            List<PaletteColor> colors27 = new List<PaletteColor>();
            var name27 = "Opulent";
            colors27.Add(new PaletteColor(name27, "#B83D68" , "#812B49"));
            colors27.Add(new PaletteColor(name27, "#AC66BB" , "#7E3E8C"));
            colors27.Add(new PaletteColor(name27, "#DE6C36" , "#A6481B"));
            colors27.Add(new PaletteColor(name27, "#F9B639" , "#D08A06"));
            colors27.Add(new PaletteColor(name27, "#CF6DA4" , "#A63775"));
            colors27.Add(new PaletteColor(name27, "#FA8D3D" , "#D45D05"));
            PaletteMap.Add(name27, colors27);

            #endregion

            #region Orange Red
            // Its first pair has the same two strings as the first pair of "Red Orange". The keys
            // differ only in word order, so the exact-match lookup treats them as unrelated
            // palettes.
            List<PaletteColor> colors28 = new List<PaletteColor>();
            var name28 = "Orange Red";
            colors28.Add(new PaletteColor(name28, "#E84C22" , "#AA3619"));
            colors28.Add(new PaletteColor(name28, "#9B2D1F" , "#5E1A12"));
            colors28.Add(new PaletteColor(name28, "#A28E6A" , "#665943"));
            colors28.Add(new PaletteColor(name28, "#956251" , "#593B31"));
            colors28.Add(new PaletteColor(name28, "#918485" , "#544D4D"));
            colors28.Add(new PaletteColor(name28, "#855D5D" , "#493333"));
            PaletteMap.Add(name28, colors28);
            #endregion

            #region Orange
            // Six pairs. GetPaletteColor(34) returns the fifth pair, since 34 % 6 = 4.
            List<PaletteColor> colors29 = new List<PaletteColor>();
            var name29 = "Orange";
            colors29.Add(new PaletteColor(name29, "#E48312" , "#A8600D"));
            colors29.Add(new PaletteColor(name29, "#BD582C" , "#823C1F"));
            colors29.Add(new PaletteColor(name29, "#865640" , "#492F23"));
            colors29.Add(new PaletteColor(name29, "#9B8357" , "#5E4F35"));
            colors29.Add(new PaletteColor(name29, "#C2BC80" , "#878259"));
            colors29.Add(new PaletteColor(name29, "#94A088" , "#5C6354"));
            PaletteMap.Add(name29, colors29);
            #endregion

            #region Oriel
            // Six pairs. GetPaletteColor(40) returns the fifth pair, since 40 % 6 = 4.
            List<PaletteColor> colors30 = new List<PaletteColor>();
            var name30 = "Oriel";
            colors30.Add(new PaletteColor(name30, "#FE8637", "#D75601"));
            colors30.Add(new PaletteColor(name30, "#7598D9" , "#3261B7"));
            colors30.Add(new PaletteColor(name30, "#B32C16" , "#7D1F0F"));
            colors30.Add(new PaletteColor(name30, "#F5CD2D" , "#C29D09"));
            colors30.Add(new PaletteColor(name30, "#AEBAD5" , "#6279AD"));
            colors30.Add(new PaletteColor(name30, "#777C84" , "#53575C"));
            PaletteMap.Add(name30, colors30);
            #endregion

            #region Origin
            // Six pairs. GetPaletteColor(45) returns the fourth pair, since 45 % 6 = 3.
            List<PaletteColor> colors31 = new List<PaletteColor>();
            var name31 = "Origin";
            colors31.Add(new PaletteColor(name31, "#727CA3" , "#4D5575"));
            colors31.Add(new PaletteColor(name31, "#9FB8CD" , "#5783A8"));
            colors31.Add(new PaletteColor(name31, "#D2DA7A" , "#AFBA34"));
            colors31.Add(new PaletteColor(name31, "#FADA7A" , "#F6BC0E"));
            colors31.Add(new PaletteColor(name31, "#B88472" , "#8B5846"));
            colors31.Add(new PaletteColor(name31, "#8E736A" , "#63504A"));
            PaletteMap.Add(name31, colors31);

            #endregion

            #region Paper
            // Six pairs. GetPaletteColor(50) returns the third pair, since 50 % 6 = 2.
            List<PaletteColor> colors32 = new List<PaletteColor>();
            var name32 = "Paper";
            colors32.Add(new PaletteColor(name32, "#A5B592" , "#74885D"));
            colors32.Add(new PaletteColor(name32, "#F3A447" , "#CE760D"));
            colors32.Add(new PaletteColor(name32, "#E7BC29" , "#AB8913"));
            colors32.Add(new PaletteColor(name32, "#D092A7" , "#AD4B6C"));
            colors32.Add(new PaletteColor(name32, "#9C85C0" , "#6A4D96"));
            colors32.Add(new PaletteColor(name32, "#809EC2" , "#496D98"));
            PaletteMap.Add(name32, colors32);
            #endregion

            #region Pastel Kit
            // Twelve pairs. GetPaletteColor(26) returns the third pair, since 26 % 12 = 2.
            List<PaletteColor> colors33 = new List<PaletteColor>();
            var name33 = "Pastel Kit";
            colors33.Add(new PaletteColor(name33, "#DC634E", "#EF826F"));
            colors33.Add(new PaletteColor(name33, "#2A84BE" , "#43A0DC"));
            colors33.Add(new PaletteColor(name33, "#EEBD3A" , "#F3D969"));
            colors33.Add(new PaletteColor(name33, "#85CE59" , "#A2E479"));
            colors33.Add(new PaletteColor(name33, "#8FCCF4" , "#C8EAFF"));
            colors33.Add(new PaletteColor(name33, "#EA8441" , "#FBA368"));
            colors33.Add(new PaletteColor(name33, "#9171B8" , "#AA8CD1"));
            colors33.Add(new PaletteColor(name33, "#ACACAC" , "#E3E3E3"));
            colors33.Add(new PaletteColor(name33, "#55BDDB" , "#70DDEE"));
            colors33.Add(new PaletteColor(name33, "#2FD7A1" , "#41EEA0"));
            colors33.Add(new PaletteColor(name33, "#C6AA7E" , "#E4C491"));
            colors33.Add(new PaletteColor(name33, "#CD83C6" , "#DBACE0"));
            PaletteMap.Add(name33, colors33);
            #endregion

            #region Red Orange
            // Six pairs. It shares only its first pair with "Orange Red"; the remaining five pairs
            // differ.
            List<PaletteColor> colors34 = new List<PaletteColor>();
            var name34 = "Red Orange";
            colors34.Add(new PaletteColor(name34, "#E84C22", "#AA3619"));
            colors34.Add(new PaletteColor(name34, "#FFBD47" , "#C49036"));
            colors34.Add(new PaletteColor(name34, "#B64926" , "#7A3019"));
            colors34.Add(new PaletteColor(name34, "#FF8427" , "#C4641F"));
            colors34.Add(new PaletteColor(name34, "#CC9900" , "#916A00"));
            colors34.Add(new PaletteColor(name34, "#B22600" , "#751700"));
            PaletteMap.Add(name34, colors34);
            #endregion

            #region Red Violet
            // Six pairs. GetPaletteColor(59) returns the last pair, since 59 % 6 = 5.
            List<PaletteColor> colors35 = new List<PaletteColor>();
            var name35 = "Red Violet";
            colors35.Add(new PaletteColor(name35, "#E32D91"   , "#A8216B"));
            colors35.Add(new PaletteColor(name35, "#C830CC"   , "#8D2291"));
            colors35.Add(new PaletteColor(name35, "#4EA6DC"   , "#397AA0"));
            colors35.Add(new PaletteColor(name35, "#4775E7"   , "#3458AA"));
            colors35.Add(new PaletteColor(name35, "#8971E1"   , "#6454A5"));
            colors35.Add(new PaletteColor(name35, "#D54773"   , "#993453"));
            PaletteMap.Add(name35, colors35);
            #endregion

            #region Red
            // Six pairs. This key is distinct from "Red Orange" and "Red Violet", because matching
            // is by the whole string, not by prefix.
            List<PaletteColor> colors36 = new List<PaletteColor>();
            var name36 = "Red";
            colors36.Add(new PaletteColor(name36, "#A5300F"       , "#681E0A"));
            colors36.Add(new PaletteColor(name36, "#D55816"       , "#993E10"));
            colors36.Add(new PaletteColor(name36, "#FF9825"       , "#A56E1C"));
            colors36.Add(new PaletteColor(name36, "#B19C7D"       , "#756753"));
            colors36.Add(new PaletteColor(name36, "#7F5F52"       , "#42312B"));
            colors36.Add(new PaletteColor(name36, "#B27D49"       , "#755231"));
            PaletteMap.Add(name36, colors36);

            #endregion

            #region Slipstream
            // Six pairs. GetPaletteColor(61) returns the second pair, since 61 % 6 = 1.
            List<PaletteColor> colors37 = new List<PaletteColor>();
            var name37 = "Slipstream";
            colors37.Add(new PaletteColor(name37, "#4E67C8" , "#36498C"));
            colors37.Add(new PaletteColor(name37, "#5ECCF3" , "#479BB7"));
            colors37.Add(new PaletteColor(name37, "#A7EA52" , "#7DAD3E"));
            colors37.Add(new PaletteColor(name37, "#5DCEAF" , "#42917B"));
            colors37.Add(new PaletteColor(name37, "#FF8021" , "#C46019"));
            colors37.Add(new PaletteColor(name37, "#F14124" , "#B52F1B"));
            PaletteMap.Add(name37, colors37);
            #endregion

            #region Solstice
            // Six pairs. Its second pair repeats the third pair of "Metro", string for string.
            List<PaletteColor> colors38 = new List<PaletteColor>();
            var name38 = "Solstice";
            colors38.Add(new PaletteColor(name38, "#3891A7"  , "#276575"));
            colors38.Add(new PaletteColor(name38, "#FEB80A"  , "#B88301"));
            colors38.Add(new PaletteColor(name38, "#C32D2E"  , "#882020"));
            colors38.Add(new PaletteColor(name38, "#84AA33"  , "#5C7724"));
            colors38.Add(new PaletteColor(name38, "#964305"  , "#692F03"));
            colors38.Add(new PaletteColor(name38, "#475A8D"  , "#323F63"));
            PaletteMap.Add(name38, colors38);
            #endregion

            #region Technic
            // Six pairs. GetPaletteColor(66) returns the first pair, since 66 % 6 = 0.
            List<PaletteColor> colors39 = new List<PaletteColor>();
            var name39 = "Technic";
            colors39.Add(new PaletteColor(name39, "#6EA0B0" , "#477382"));
            colors39.Add(new PaletteColor(name39, "#CCAF0A" , "#8F7B07"));
            colors39.Add(new PaletteColor(name39, "#8D89A4" , "#605C77"));
            colors39.Add(new PaletteColor(name39, "#748560" , "#515D43"));
            colors39.Add(new PaletteColor(name39, "#9E9273" , "#71674E"));
            colors39.Add(new PaletteColor(name39, "#7E848D" , "#585C63"));
            PaletteMap.Add(name39, colors39);

            #endregion

            #region Terracotta Pie
            // Twelve pairs. GetPaletteColor(35) returns the last pair, since 35 % 12 = 11.
            List<PaletteColor> colors40 = new List<PaletteColor>();
            var name40 = "Terracotta Pie";
            colors40.Add(new PaletteColor(name40, "#CD5633" , "#EE8565"));
            colors40.Add(new PaletteColor(name40, "#A28244" , "#C7A667"));
            colors40.Add(new PaletteColor(name40, "#C2680C" , "#E5931F"));
            colors40.Add(new PaletteColor(name40, "#F1A58A" , "#FFD2BC"));
            colors40.Add(new PaletteColor(name40, "#DECB7F" , "#F8EFCB"));
            colors40.Add(new PaletteColor(name40, "#ECB552" , "#FFE39C"));
            colors40.Add(new PaletteColor(name40, "#DF8A71" , "#F5AA94"));
            colors40.Add(new PaletteColor(name40, "#B89C66" , "#D9BD89"));
            colors40.Add(new PaletteColor(name40, "#D48E44" , "#F0B35E"));
            colors40.Add(new PaletteColor(name40, "#FF8E44" , "#FFE8DC"));
            colors40.Add(new PaletteColor(name40, "#F4E7B6" , "#FDF9E1"));
            colors40.Add(new PaletteColor(name40, "#FADCA5" , "#FFF1CF"));
            PaletteMap.Add(name40, colors40);

            #endregion

            #region The Trees
            // The last of the eight twelve-entry palettes. GetPaletteColor(20) returns the ninth
            // pair, since 20 % 12 = 8.
            List<PaletteColor> colors41 = new List<PaletteColor>();
            var name41 = "The Trees";
            colors41.Add(new PaletteColor(name41, "#61AF20" , "#C7F2A2"));
            colors41.Add(new PaletteColor(name41, "#A86400" , "#F8D281"));
            colors41.Add(new PaletteColor(name41, "#BBA500" , "#FFFE86"));
            colors41.Add(new PaletteColor(name41, "#24A811" , "#ADF3A1"));
            colors41.Add(new PaletteColor(name41, "#7DC400" , "#DEFF99"));
            colors41.Add(new PaletteColor(name41, "#00A849" , "#9DF6C3"));
            colors41.Add(new PaletteColor(name41, "#A28700" , "#F2E391"));
            colors41.Add(new PaletteColor(name41, "#9D2B00" , "#F2B486"));
            colors41.Add(new PaletteColor(name41, "#A5CA55" , "#EEFFCC"));
            colors41.Add(new PaletteColor(name41, "#49BD7C" , "#C4FADB"));
            colors41.Add(new PaletteColor(name41, "#BE9337" , "#FBE4B3"));
            colors41.Add(new PaletteColor(name41, "#D7C735" , "#FFFEC2"));
            PaletteMap.Add(name41, colors41);

            #endregion

            #region Trek
            // Its six first strings match those of "Yellow Orange" in the same order, while every
            // second string differs. So at any index, the two palettes differ only in their second
            // string.
            List<PaletteColor> colors42 = new List<PaletteColor>();
            var name42 = "Trek";
            colors42.Add(new PaletteColor(name42, "#F0A22E" , "#BB750D"));
            colors42.Add(new PaletteColor(name42, "#A5644E" , "#744637"));
            colors42.Add(new PaletteColor(name42, "#B58B80" , "#895B50"));
            colors42.Add(new PaletteColor(name42, "#C3986D" , "#976A3E"));
            colors42.Add(new PaletteColor(name42, "#A19574" , "#746A4E"));
            colors42.Add(new PaletteColor(name42, "#C17529" , "#87521D"));
            PaletteMap.Add(name42, colors42);

            #endregion

            #region Urban
            // Six pairs. GetPaletteColor(71) returns the last pair, since 71 % 6 = 5.
            List<PaletteColor> colors43 = new List<PaletteColor>();
            var name43 = "Urban";
            colors43.Add(new PaletteColor(name43, "#53548A" , "#3A3B61"));
            colors43.Add(new PaletteColor(name43, "#438086" , "#2F5A5E"));
            colors43.Add(new PaletteColor(name43, "#A04DA3" , "#703672"));
            colors43.Add(new PaletteColor(name43, "#C4652D" , "#894720"));
            colors43.Add(new PaletteColor(name43, "#8B5D3D" , "#61412B"));
            colors43.Add(new PaletteColor(name43, "#5C92B5" , "#3C6783"));
            PaletteMap.Add(name43, colors43);

            #endregion

            #region Verve
            // Six pairs. GetPaletteColor(76) returns the fifth pair, since 76 % 6 = 4.
            List<PaletteColor> colors44 = new List<PaletteColor>();
            var name44 = "Verve";
            colors44.Add(new PaletteColor(name44, "#FF388C", "#DA005C"));
            colors44.Add(new PaletteColor(name44, "#E40059", "#A0003E"));
            colors44.Add(new PaletteColor(name44, "#9C007F", "#6D0059"));
            colors44.Add(new PaletteColor(name44, "#68007F", "#490059"));
            colors44.Add(new PaletteColor(name44, "#005BD3", "#004094"));
            colors44.Add(new PaletteColor(name44, "#00349E", "#00246F"));
            PaletteMap.Add(name44, colors44);

            #endregion

            #region Violet II
            // Six pairs. This key is distinct from "Violet" because the lookup compares whole
            // strings.
            List<PaletteColor> colors45 = new List<PaletteColor>();
            var name45 = "Violet II";
            colors45.Add(new PaletteColor(name45, "#92278F", "#561755"));
            colors45.Add(new PaletteColor(name45, "#9B57D3" , "#6D3F96"));
            colors45.Add(new PaletteColor(name45, "#755DD9" , "#54439E"));
            colors45.Add(new PaletteColor(name45, "#665EB8" , "#45407C"));
            colors45.Add(new PaletteColor(name45, "#45A5ED" , "#347CAF"));
            colors45.Add(new PaletteColor(name45, "#5982DB" , "#364F84"));
            PaletteMap.Add(name45, colors45);
            #endregion

            #region Violet
            // Its fifth pair has the same strings as the fifth pair of "Blue Green", held in a
            // separate PaletteColor instance.
            List<PaletteColor> colors46 = new List<PaletteColor>();
            var name46 = "Violet";
            colors46.Add(new PaletteColor(name46, "#AD84C6" , "#785C89"));
            colors46.Add(new PaletteColor(name46, "#8784C7" , "#5F5D8C"));
            colors46.Add(new PaletteColor(name46, "#5D739A" , "#39475E"));
            colors46.Add(new PaletteColor(name46, "#6997AF" , "#446372"));
            colors46.Add(new PaletteColor(name46, "#84ACB6" , "#59747A"));
            colors46.Add(new PaletteColor(name46, "#6F8183" , "#3C4647"));
            PaletteMap.Add(name46, colors46);
            #endregion

            #region Yellow Orange
            // Six pairs. These share their first strings with "Trek" but have different second
            // strings, as noted there.
            List<PaletteColor> colors47 = new List<PaletteColor>();
            var name47 = "Yellow Orange";
            colors47.Add(new PaletteColor(name47, "#F0A22E" , "#B57824"));
            colors47.Add(new PaletteColor(name47, "#A5644E" , "#683F32"));
            colors47.Add(new PaletteColor(name47, "#B58B80" , "#775C55"));
            colors47.Add(new PaletteColor(name47, "#C3986D" , "#87694B"));
            colors47.Add(new PaletteColor(name47, "#A19574" , "#665E4A"));
            colors47.Add(new PaletteColor(name47, "#C17529" , "#844F1D"));
            PaletteMap.Add(name47, colors47);

            #endregion

            #region Yellow
            // Last palette added. After this block, PaletteCount is 49 and SetPaletteIndex accepts
            // indexes up to 48.
            List<PaletteColor> colors48 = new List<PaletteColor>();
            var name48 = "Yellow";
            colors48.Add(new PaletteColor(name48, "#FFCA08" , "#C49B07"));
            colors48.Add(new PaletteColor(name48, "#F8931D" , "#BC6F16"));
            colors48.Add(new PaletteColor(name48, "#CE8D3E" , "#91622D"));
            colors48.Add(new PaletteColor(name48, "#EC7016" , "#AF5311"));
            colors48.Add(new PaletteColor(name48, "#E64823" , "#AA351B"));
            colors48.Add(new PaletteColor(name48, "#9C6A6A" , "#604141"));
            // Final Add. The constructor returns right after MakeMap, so every instance starts
            // with all 49 keys present.
            PaletteMap.Add(name48, colors48);
            #endregion
        }
    }
}
