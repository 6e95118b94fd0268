/*
 * Pairs a display text with an integer value; ToString returns the text, so anything that formats
 * the object as a string shows Description while Value carries the number.
 */
namespace GalviTec.NET.Controls.Timeline.ValueObject
{
    internal class DescriptionVO
    {
        public string Description { get; set; }        
        public int Value { get; set; }

        public override string ToString()
        {
            return Description;
        }        

        public DescriptionVO()
        { }
        public DescriptionVO(string strDescription, int nValue) : this()
        {
            this.Description = strDescription;
            this.Value = nValue;
        }
    }
}
