/*
 * Builds the bracketed tag strings that make up a sign message. Each Set method returns empty for
 * a null or empty fragment and otherwise prepends one formatting tag, so callers chain them and
 * the last tag applied ends up first. GetNTCIPStringFromCharArray turns characters outside codes
 * 32 to 127 into [hc..] hex tags, remapping codes through per-font decoder entries.
 * SetRozpalySpacing runs text through the Rozpaly buffer before encoding it the same way.
 */
using Braroro.Elvovia.TC.Libs.DataModels;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;

namespace Braroro.Elvovia.TC.EmpathMessageManager.Common
{
    public class MessageMultiManagement
    {
        /// <summary>
        /// Writes the red, green and blue bytes and ignores alpha, so red 255, green 0, blue 128
        /// gives "[cf255,0,128]" before the text. A null colour still writes the bare "[cf]" tag
        /// rather than leaving the text untouched.
        /// </summary>
        public static string SetColor(string message, Color? colorValue = null)
        {
            if (string.IsNullOrEmpty(message))
            {
                return string.Empty;
            }

            var sb = new StringBuilder(message.Length + 4);

            if (colorValue != null)
            {
                var color = colorValue.Value;
                sb.Append("[cf");
                sb.Append(color.R);
                sb.Append(",");
                sb.Append(color.G);
                sb.Append(",");
                sb.Append(color.B);
                sb.Append("]");
            }
            else
            {
                sb.Append("[cf]");
            }

            sb.Append(message);

            return sb.ToString();
        }

        /// <summary>
        /// Writes name and size as "[fo#Name|Size#]", e.g. "[fo#Arial|16#]"; the style is not part
        /// of the tag. Unlike the colour and alignment setters, a null font adds no tag at all.
        /// </summary>
        public static string SetFont(string message, FontStructure font = null)
        {
            if (string.IsNullOrEmpty(message))
            {
                return string.Empty;
            }

            var sb = new StringBuilder(message.Length + 4);
            if (font != null)
            {
                sb.Append("[fo#" + font.Name + "|" + font.Size.ToString() + "#]");
            }

            sb.Append(message);
            return sb.ToString();
        }

        public static string SetTextHorizontalAlignment(string message, TextAlignment? horizontalAlignmentValue = null)
        {
            if (string.IsNullOrEmpty(message))
            {
                return string.Empty;
            }

            var sb = new StringBuilder(message.Length + 4);

            if (horizontalAlignmentValue != null)
            {
                sb.Append("[jl");
                // Center, Left, Right and Justify map to the digits 3, 2, 4 and 5, and any other
                // value to 1; a null value writes the bare "[jl]".
                switch (horizontalAlignmentValue.Value)
                {
                    case TextAlignment.Center:
                        sb.Append("3");
                        break;
                    case TextAlignment.Left:
                        sb.Append("2");
                        break;
                    case TextAlignment.Right:
                        sb.Append("4");
                        break;
                    case TextAlignment.Justify:
                        sb.Append("5");
                        break;
                    default:
                        sb.Append("1");
                        break;
                }
                sb.Append("]");
            }
            else
            {
                sb.Append("[jl]");
            }

            sb.Append(message);
            return sb.ToString();
        }

        public static string SetTextVerticalAlignment(string message, BaselineAlignment? verticalAlignmentValue = null)
        {
            if (string.IsNullOrEmpty(message))
            {
                return string.Empty;
            }

            var sb = new StringBuilder(message.Length + 4);

            if (verticalAlignmentValue != null)
            {
                sb.Append("[jp");
                // Top, Center and Bottom map to 2, 3 and 4, and any other value to 1; a null value
                // writes the bare "[jp]".
                switch (verticalAlignmentValue.Value)
                {
                    case BaselineAlignment.Top:
                        sb.Append("2");
                        break;
                    case BaselineAlignment.Center:
                        sb.Append("3");
                        break;
                    case BaselineAlignment.Bottom:
                        sb.Append("4");
                        break;
                    default:
                        sb.Append("1");
                        break;
                }
                sb.Append("]");
            }
            else
            {
                sb.Append("[jp]");
            }

            sb.Append(message);
            return sb.ToString();
        }

        /// <summary>
        /// The only setter that adds a closing tag, and only for a positive spacing: 3 gives
        /// "[sc3]text[/sc]", while the default -1 or 0 returns the text unchanged.
        /// </summary>
        public static string SetCharacterSpacing(string message, int spacing = -1)
        {
            if (string.IsNullOrEmpty(message))
            {
                return string.Empty;
            }

            var sb = new StringBuilder(message.Length + 4);

            if (spacing > 0)
            {
                sb.Append("[sc");
                sb.Append(spacing);
                sb.Append("]");
                sb.Append(message);
                sb.Append("[/sc]");
            }
            else
            {
                sb.Append(message);
            }

            return sb.ToString();
        }

        public static string SetRozpalySpacing(string message, List<VmsMessageFontCharDecoder> fontsCharDecoder)
        {
            // Non-ASCII characters become '?' here before spacing is added. The mess buffer holds
            // at least 256 codes, and a longer message as a whole.
            var chars = System.Text.Encoding.ASCII.GetBytes(message);
            int[] mess = new int[System.Math.Max(Rozpaly.BufferSize, chars.Length)];
            var i = 0;
            // Codes are copied from index 0, and every slot after them stays 0.
            foreach (byte b in chars)
            {
                mess[i] = b;
                i++;
            }

            RozpalyMess rozpalyMess = new Rozpaly().fcDoplnMezery(mess, 0);

            // Only a result code of 0 counts as success; the first lenght entries of the returned
            // buffer then become the characters to encode.
            if (rozpalyMess.code == 0)
            {
                char[] rozpalyMessageArr = new char[rozpalyMess.lenght];
                for (i = 0; i < rozpalyMess.lenght; i++)
                {
                    rozpalyMessageArr[i] = System.Convert.ToChar(rozpalyMess.mess[i]);
                }
                message = GetNTCIPStringFromCharArray(rozpalyMessageArr, fontsCharDecoder);
            }
            else
            {
                // Any other result code falls back to putting this separator between each pair of
                // the original characters, so "AB" becomes "A¹B". This path uses the message as
                // given, so non-ASCII characters are not turned into '?', and the separator's own
                // code is above 127, so it is emitted as an [hc..] tag.
                var spaceChar = '¹';
                List<char> messNew = new List<char>();
                for (i = 0; i < message.Length; i++)
                {
                    if (i > 0)
                    {
                        messNew.Add(spaceChar);
                    }

                    messNew.Add(message[i]);
                }

                message = GetNTCIPStringFromCharArray(messNew.ToArray(), fontsCharDecoder);
            }

            return message;
        }

        /// <summary>
        /// Codes 32 to 127 are copied as they are. Every other code goes through the first decoder
        /// entry with an equal charCode, if any, and is written as an uppercase hex tag of at least
        /// two digits. With no decoder entries, 'é' (233) becomes "[hcE9]", character 10 becomes
        /// "[hc0A]", and a code above 255 keeps all its digits.
        /// </summary>
        public static string GetNTCIPStringFromCharArray(char[] messageArr, List<VmsMessageFontCharDecoder> fontsCharDecoder)
        {
            string strMessage = "";
            foreach (var c in messageArr)
            {
                // Every UTF-16 code unit, up to 65535, fits the int.
                int charCode = c;
                if ((c >= '\0' && c <= 31) || (c >= 128 && c <= 65535))
                {
                    var msgFontCharDecoder = fontsCharDecoder.Where(f => f.charCode == charCode).FirstOrDefault();
                    if (msgFontCharDecoder != null)
                    {
                        charCode = msgFontCharDecoder.charCodeDecoded;
                    }

                    strMessage += "[hc" + charCode.ToString("X2") + "]";
                }
                else
                {
                    strMessage += c.ToString();
                }
            }

            return strMessage;
        }
    }
}
