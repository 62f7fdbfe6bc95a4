/*
 * Holds one text attribute parsed from a "{TA:font,style,size,alignment,kerning,colour}text"
 * string and renders it as a tagged message through MessageMultiManagement. GetStringMultiFromTA
 * fills the properties from such a string and then calls ToMultiString. ToMultiString looks up the
 * font's type and decoder entries in the status cache to choose how the text is encoded, then adds
 * the colour, font, alignment and spacing tags. ToString writes the properties back in the TA
 * form. The properties are mutable state shared by these methods, so each parse overwrites what
 * the previous one left.
 */
using Braroro.Elvovia.TC.EmpathMessageManager.Config;
using Braroro.Elvovia.TC.Libs.DataModels;
using System;
using System.Drawing;
using System.Linq;

namespace Braroro.Elvovia.TC.EmpathMessageManager.Common
{
    public class MessageMultiTextAttribute : IMessageMultiTextAttribute
    {
        #region #### Private fields ####
        /// <summary>
        /// Colour value used after a reset and whenever the parsed colour is zero or negative.
        /// </summary>
        private const int WHITE = 0xffffff;
        /// <summary>
        /// Supplies the font list and per-font character decoders that ToMultiString reads.
        /// </summary>
        private readonly IStatusCache statusCache;

        #endregion #### Private fields ####

        #region #### Public Properties ####
        public string Text { get; set; }
        public string FontName { get; set; }
        public int FontStyle { get; set; }
        public int FontSize { get; set; }
        public TextAlignment TextAlignment { get; set; }
        public BaselineAlignment TextVerticalAlignment { get; set; }
        public int Kerning { get; set; }
        public bool IsTextAttribute { get; set; }
        public Color TextColor { get; set; }
        /// <summary>
        /// Parsing never sets this; when it is true, ToString and ToMultiString upper-case the text
        /// before use.
        /// </summary>
        public bool OnlyUpperCase { get; set; }
        #endregion #### Public Properties ####

        #region #### Constructor ####
        public MessageMultiTextAttribute(IStatusCache statusCache)
        {
            this.statusCache = statusCache ?? throw new ArgumentNullException(nameof(statusCache));
            InitTextAttribute();
        }
        #endregion #### Constructor ####

        #region #### Public Methods ####

        /// <summary>
        /// Expects the string to start with "{TA:", since the signature is read from index 4 up to
        /// the first '}'; the text after that brace loses one trailing '#'.
        /// "{TA:Arial,0,16,4,2,255}HELLO#" gives font Arial, style 0, size 16, Center/Top, kerning
        /// 2, colour from 255 and text "HELLO". A string without "{TA:" only clears IsTextAttribute
        /// and returns empty, keeping the other properties.
        /// </summary>
        public string GetStringMultiFromTA(string textAttributeString, VmsMessageType vmsMessageType)
        {
            string MultiString = "";
            try
            {
                if (textAttributeString.Contains("{TA:"))
                {
                    IsTextAttribute = true;
                    Text = textAttributeString.Substring(textAttributeString.IndexOf('}') + 1);
                    Text = Text.EndsWith("#") ? Text.Remove(Text.LastIndexOf("#")) : Text;
                    var TASignature = textAttributeString.Substring(4, textAttributeString.IndexOf('}') - 4).Split(',');
                    FontName = TASignature[0];
                    FontStyle = System.Convert.ToInt32(TASignature[1]);
                    FontSize = System.Convert.ToInt32(TASignature[2]);
                    // Codes 0 to 8 form a 3 by 3 grid: code % 3 picks Left, Center or Right, and
                    // code / 3 picks Center, Top or Bottom, so 5 is Right/Top. Anything else falls
                    // back to Left/Center.
                    switch (int.Parse(TASignature[3]))
                    {
                        case 0:
                            TextAlignment = TextAlignment.Left;
                            TextVerticalAlignment = BaselineAlignment.Center;
                            break;
                        case 1:
                            TextAlignment = TextAlignment.Center;
                            TextVerticalAlignment = BaselineAlignment.Center;
                            break;
                        case 2:
                            TextAlignment = TextAlignment.Right;
                            TextVerticalAlignment = BaselineAlignment.Center;
                            break;
                        case 3:
                            TextAlignment = TextAlignment.Left;
                            TextVerticalAlignment = BaselineAlignment.Top;
                            break;
                        case 4:
                            TextAlignment = TextAlignment.Center;
                            TextVerticalAlignment = BaselineAlignment.Top;
                            break;
                        case 5:
                            TextAlignment = TextAlignment.Right;
                            TextVerticalAlignment = BaselineAlignment.Top;
                            break;
                        case 6:
                            TextAlignment = TextAlignment.Left;
                            TextVerticalAlignment = BaselineAlignment.Bottom;
                            break;
                        case 7:
                            TextAlignment = TextAlignment.Center;
                            TextVerticalAlignment = BaselineAlignment.Bottom;
                            break;
                        case 8:
                            TextAlignment = TextAlignment.Right;
                            TextVerticalAlignment = BaselineAlignment.Bottom;
                            break;
                        default:
                            TextAlignment = TextAlignment.Left;
                            TextVerticalAlignment = BaselineAlignment.Center;
                            break;
                    }

                    Kerning = System.Convert.ToInt32(TASignature[4]);
                    long longTextColorValue = long.Parse(TASignature[5]);
                    TextColor = longTextColorValue > 0 ? ColorSet.UIntToColor((int)longTextColorValue) : ColorSet.UIntToColor(WHITE);
                    MultiString = ToMultiString(vmsMessageType);
                }
                else
                {
                    IsTextAttribute = false;
                }
            }
            catch
            {
                // Fewer than six fields, a non-numeric field or a missing '}' lands here and
                // resets every property. IsTextAttribute is cleared after the reset because the
                // reset sets it to true, and the method returns empty.
                InitTextAttribute();
                IsTextAttribute = false;
            }
            return MultiString;
        }

        /// <summary>
        /// Maps the alignment pair back onto the same 0 to 8 grid used when parsing, with any other
        /// pair giving 0. No trailing '#' is written, and an instance that is not a text attribute
        /// gives an empty string.
        /// </summary>
        public override string ToString()
        {
            if (IsTextAttribute)
            {
                var text = OnlyUpperCase ? Text.ToUpper() : Text;
                var colorValue = ColorSet.ColorToUInt(TextColor);
                var textAlignment = 0;

                if (TextAlignment == TextAlignment.Left && TextVerticalAlignment == BaselineAlignment.Center)
                {
                    textAlignment = 0;
                }
                else if (TextAlignment == TextAlignment.Center && TextVerticalAlignment == BaselineAlignment.Center)
                {
                    textAlignment = 1;
                }
                else if (TextAlignment == TextAlignment.Right && TextVerticalAlignment == BaselineAlignment.Center)
                {
                    textAlignment = 2;
                }
                else if (TextAlignment == TextAlignment.Left && TextVerticalAlignment == BaselineAlignment.Top)
                {
                    textAlignment = 3;
                }
                else if (TextAlignment == TextAlignment.Center && TextVerticalAlignment == BaselineAlignment.Top)
                {
                    textAlignment = 4;
                }
                else if (TextAlignment == TextAlignment.Right && TextVerticalAlignment == BaselineAlignment.Top)
                {
                    textAlignment = 5;
                }
                else if (TextAlignment == TextAlignment.Left && TextVerticalAlignment == BaselineAlignment.Bottom)
                {
                    textAlignment = 6;
                }
                else if (TextAlignment == TextAlignment.Center && TextVerticalAlignment == BaselineAlignment.Bottom)
                {
                    textAlignment = 7;
                }
                else if (TextAlignment == TextAlignment.Right && TextVerticalAlignment == BaselineAlignment.Bottom)
                {
                    textAlignment = 8;
                }
                else
                {
                    textAlignment = 0;
                }

                return "{TA:" + FontName + "," + FontStyle.ToString() + "," + FontSize.ToString() + "," + textAlignment.ToString() + "," + Kerning.ToString() +
                    "," + colorValue.ToString() + "}" + text;
            }
            else
            {
                return "";
            }
        }

        public string ToMultiString(VmsMessageType vmsMessageType)
        {
            if (IsTextAttribute)
            {
                var msgFont = statusCache.GetAllFonts().Where(f => f.fontName == FontName).FirstOrDefault();
                // A font name with no cached entry falls back to type id 1.
                var messageFontType = (FontType)(msgFont?.fontTypeId ?? 1);

                var text = OnlyUpperCase ? Text.ToUpper() : Text;

                // Series messages always get the plain hex encoding, whatever the font type. A
                // CZ_Rozpaly font gets the spacing buffer, and any other type keeps the text
                // unencoded.
                if (messageFontType == FontType.Normal || vmsMessageType == VmsMessageType.Series)
                {
                    text = MessageMultiManagement.GetNTCIPStringFromCharArray(text.ToCharArray(), statusCache.GetAllFontCharDecoder().Where(f => f.fontName == FontName).ToList());
                }
                else if (messageFontType == FontType.CZ_Rozpaly)
                {
                    text = MessageMultiManagement.SetRozpalySpacing(text, statusCache.GetAllFontCharDecoder().Where(f => f.fontName == FontName).ToList());
                }

                // Each setter prepends its tag, so the last call's tag comes first. Kerning 2,
                // Center/Top and Arial 16 give "[sc2][jp2][jl3][fo#Arial|16#][cfR,G,B]text[/sc]".
                // Empty text stays empty through every setter.
                text = MessageMultiManagement.SetColor(text, TextColor);
                text = MessageMultiManagement.SetFont(text, new FontStructure { Name = FontName, Size = FontSize, Style = (FontStructure.FontStyle)FontStyle });
                text = MessageMultiManagement.SetTextHorizontalAlignment(text, TextAlignment);
                text = MessageMultiManagement.SetTextVerticalAlignment(text, TextVerticalAlignment);
                text = MessageMultiManagement.SetCharacterSpacing(text, Kerning);

                return text;
            }
            else
            {
                return string.Empty;
            }
        }
        #endregion #### Public Methods ####

        #region #### Private Methods ####
        /// <summary>
        /// Called by the constructor and by the parse failure path. It sets IsTextAttribute to
        /// true, so a caller that needs false clears it afterwards.
        /// </summary>
        private void InitTextAttribute()
        {
            Text = string.Empty;
            FontName = string.Empty;
            FontStyle = 0;
            FontSize = 0;
            TextAlignment = TextAlignment.Left;
            Kerning = 0;
            TextColor = ColorSet.UIntToColor(WHITE);
            IsTextAttribute = true;
            OnlyUpperCase = false;
        }
        #endregion #### Private Methods ####
    }
}
