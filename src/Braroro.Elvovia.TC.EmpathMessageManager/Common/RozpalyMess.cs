/*
 * Two plain data holders: FontStructure, whose Name and Size SetFont writes into the font tag, and
 * RozpalyMess, the result code, buffer and length read back after fcDoplnMezery.
 */
namespace Braroro.Elvovia.TC.EmpathMessageManager.Common
{
    public class FontStructure
    {
        public string Name { get; set; }
        public FontStyle Style { get; set; }
        public int Size { get; set; }

        public FontStructure()
        {
            Name = "";
            Style = FontStyle.Normal;
            Size = 0;
        }
        public enum FontStyle { Normal, Bold, Italic, BoldItalic, Underlined, Strkeout };
    }

    public class RozpalyMess
    {
        public int code { get; set; }
        public int[] mess { get; set; }
        public int lenght { get; set; }
    }
}
