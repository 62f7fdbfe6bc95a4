using System;
using System.Text.RegularExpressions;
using Braroro.Elvovia.TC.Libs.Abstractions.Logging;

namespace Braroro.Elvovia.TC.EmpathMessageManager.Common
{
    /// <summary>
    /// Builds controller markup from a VmsMessageMulti. It keeps the result in a field, so one
    /// instance must not be used by two calls at the same time.
    /// </summary>
    public class MessageMultiCompute : IMessageMultiCompute
    {
        public MessageMultiCompute()
        {
        }

        private string futuritMessage = string.Empty;


        private readonly int m_tr_x_1 = 1;

        private readonly int m_tr_y_1 = 81;

        private readonly int m_tr_w_1 = 48;

        private readonly int m_tr_h_1 = 192;

        private readonly int m_tr_x_2 = 1;

        private readonly int m_tr_y_2 = 81;

        private readonly int m_tr_w_2 = 48;

        private readonly int m_tr_h_2 = 192;
        /// <summary>
        /// Riceve operazioni e genera mossaggi secondo i formati Futurit
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public string MakeMessageMulti(VmsMessageMulti dto)
        {
            try
            {
                // The field is reset here because it keeps the previous call's result, and a
                // Blinking message whose rows don't contain each other never sets it.
                futuritMessage = string.Empty;
                // Only Message2 goes through bracket filtering. Message1 keeps any single '[' or
                // ']' it has.
                dto.Message2 = PreeLabMisticRow(dto.Message2);
                switch (dto.EffectType)
                {
                    case (int)EffectType.Fixed:

                        futuritMessage = GetFuturitSingleRow(dto.Message1);
                        Logger.Debug($"***MisticToFuturit(): _FuturitMessage = {futuritMessage}");
                        if (futuritMessage == null)
                            return null;
                        break;

                    case (int)EffectType.Alternate:

                        var strText1 = "";
                        var strText2 = "";

                        strText1 = $"[pt{dto.TimeOnMessage1}o0]";//dovrebbe essere 0/10 sec
                        strText2 = $"[pt{dto.TimeOnMessage2}o0]";//dovrebbe essere 0/10 sec
                        var row1 = GetFuturitSingleRow(dto.Message1);
                        var row2 = GetFuturitSingleRow(dto.Message2);
                        if (row1 == null || row2 == null) return null;

                        futuritMessage = strText1 + row1 + "[np]" + strText2 + row2;
                        break;

                    case (int)EffectType.Blinking:
                        //el piu corto deve lampeggiare (usare il piu quadrato)...

                        //[fl500o500]invaio [fo#Sintesi12_0#][jl0]...[fl][/fl]

                        var row_1 = GetFuturitSingleRow(dto.Message1);
                        var row_2 = GetFuturitSingleRow(dto.Message2);
                        if (row_1 == null || row_2 == null) return null;

                        // When both times are zero, the bare [fl] tag is used. Otherwise both
                        // times go in, for example 5 and 3 give [flt5o3].
                        var strT = dto.TimeOnMessage1 == 0 && dto.TimeOnMessage2 == 0 ? "[fl]" : $"[flt{dto.TimeOnMessage1}o{dto.TimeOnMessage2}]";
                        // Blinking only sets output when one row contains the other. For rows "AB"
                        // and "ABCD", the result is "AB[flt..]CD[/fl]", and for "CD" and "ABCD",
                        // "[flt..]AB[/fl]CD", so only the extra text blinks. Rows of equal length,
                        // or rows where neither contains the other, leave an empty message apart
                        // from the window tag.
                        if (row_1.Length > row_2.Length)
                        { //comparo row1 con row2 (row2 sarà quasi sempre minore o uguale)
                            if (row_1.Contains(row_2))
                            {//lampeggia solo il 2°
                                var at = row_1.IndexOf(row_2);
                                var tail = row_1.Substring(at + row_2.Length);
                                futuritMessage = (at > 0 ? strT + row_1.Substring(0, at) + "[/fl]" : "") + row_2 + (tail != "" ? strT + tail + "[/fl]" : "");
                            }
                        }
                        else if (row_1.Length < row_2.Length)
                        {//compare row2 con row1 (caso infrequente)
                            if (row_2.Contains(row_1))
                            {//lampeggia solo il 1°
                                var at = row_2.IndexOf(row_1);
                                var tail = row_2.Substring(at + row_1.Length);
                                futuritMessage = (at > 0 ? strT + row_2.Substring(0, at) + "[/fl]" : "") + row_1 + (tail != "" ? strT + tail + "[/fl]" : "");
                            }
                        }
                        break;


                }

                var strTarget = "";
                if (m_tr_x_1 != -1)
                {
                    //fondamentale la virgola nel formato delle coordinate della finestra?????Pare di si
                    strTarget = $"[tr{m_tr_x_1},{m_tr_y_1},{m_tr_w_1},{m_tr_h_1}]";

                    //il tag [tr deve essere inserito dopo il tag temporizzazione(Blinking o alternate)
                    var nFind = futuritMessage.IndexOf("[pt");
                    if (nFind >= 0)
                    {
                        var nFind_1 = futuritMessage.IndexOf("]", nFind);
                        if (nFind_1 >= 0)
                        {
                            var reStr = futuritMessage.Substring(0, nFind_1 + 1);
                            var reStr1 = futuritMessage.Substring(nFind_1 + 1);
                            futuritMessage = reStr + strTarget + reStr1; //mannaggia potrei avere la window nel primo blocco ed effects non-alternate..imnportante , ho tr anche del secondo
                            // The search restarts from the first ']' found. This position is still
                            // before the inserted window tag, so it cannot find the first [pt
                            // again.
                            nFind = futuritMessage.IndexOf("[pt", nFind_1); //cerco il secondo [pt
                            if (nFind >= 0)
                            {
                                nFind_1 = futuritMessage.IndexOf("]", nFind);
                                if (nFind_1 >= 0)
                                {
                                    reStr = futuritMessage.Substring(0, nFind_1 + 1);
                                    reStr1 = futuritMessage.Substring(nFind_1 + 1);

                                    if (m_tr_x_2 != -1)
                                    {
                                        strTarget = $"[tr{m_tr_x_2},{m_tr_y_2},{m_tr_w_2},{m_tr_h_2}]";
                                        futuritMessage = reStr + strTarget + reStr1;
                                    }
                                }
                            }
                        }
                        else
                        {

                            futuritMessage = strTarget + futuritMessage;
                        }
                    }
                    else
                    {

                        futuritMessage = strTarget + futuritMessage;
                    }
                }

                var tokenIndex = futuritMessage.IndexOf("%DATE", 0);
                while (tokenIndex >= 0)
                {
                    // Each %DATE, which is 5 characters, becomes three field tags. The search
                    // restarts from 0, which is fine because the replacement never contains %DATE.
                    futuritMessage = futuritMessage.Remove(tokenIndex) + "[f8]-[f9]-[f11]" + futuritMessage.Substring(tokenIndex + 5);
                    tokenIndex = futuritMessage.IndexOf("%DATE", 0);
                }

                tokenIndex = futuritMessage.IndexOf("%TIME", 0);
                while (tokenIndex >= 0)
                {
                    // Each %TIME token becomes the [f2] field tag.
                    futuritMessage = futuritMessage.Remove(tokenIndex) + "[f2]" + futuritMessage.Substring(tokenIndex + 5);
                    tokenIndex = futuritMessage.IndexOf("%TIME", 0);
                }

                //CONVERTO CARATTERI SPECIALI FUTURIT
                if (futuritMessage != null)
                    futuritMessage = ConvertSpecialCharsToHexTag(futuritMessage);
            }
            catch (Exception e)
            {
                Logger.Debug($"MisticToFuturit Error - {e.Message}");
                return null;
            }
            return futuritMessage;
        }

        /// <summary>
        /// If any Arabic character is present, every character, tags included, becomes a 4-digit
        /// [hcXXXX] tag. Otherwise only control characters and characters from 128 up are escaped,
        /// with at least 2 digits.
        /// </summary>
        private string ConvertSpecialCharsToHexTag(string futuritMessage)
        {
            var hexResult = "";

            if (Regex.IsMatch(futuritMessage, @"\p{IsArabic}"))
            {
                foreach (char c in futuritMessage)
                {
                    short i = (short)c;
                    hexResult += "[hc" + string.Format("{00:X4}", i) + "]";
                }
            }
            else
            {
                foreach (char c in futuritMessage)
                {

                    // A char above 255 gets more than two hex digits.
                    int charCode = c;
                    if (c <= 31 || c >= 128)
                    {
                        hexResult += "[hc" + charCode.ToString("X2") + "]";
                    }
                    else
                    {
                        hexResult += c.ToString();
                    }
                }
            }
            return hexResult;
        }

        /// <summary>
        /// legge una riga di testo con parametri di formattazione futurit,strMisticRow  e restituisce una riga futurit compatibili si base consolidata
        /// </summary>
        /// <param name="strMisticRow"></param>
        /// <returns></returns>
        private string GetFuturitSingleRow(string strMisticRow)
        {
            // Text is split on '#'. Every piece before the last '#' becomes one row, and rows are
            // joined with [nl]. The text after the final '#' is dropped, so input with no '#'
            // gives an empty string.
            var retval = "";
            try
            {
                // Null or empty input gives an empty row rather than null, so the callers' null
                // checks only catch exceptions.
                if (strMisticRow == null || strMisticRow == "")
                    return "";
                var splitResult = "";
                var sstart = 0;
                var rows = strMisticRow.Split('#');
                string strTemp;
                for (var ii = 0; ii < rows.Length - 1; ii++)
                {
                    strTemp = rows[ii];
                    sstart = 0;
                    //trova il predecessore font nel caso piu semplice: sulla rigo intero
                    var fntComp = new sMisticFontDTO();

                    // Each {TA:...} block is replaced by a font tag plus a justify tag. Align is
                    // shifted by 2, so align 0 becomes [jl2].
                    fntComp = FindFont(strTemp, 0);
                    splitResult = strTemp;

                    //found some --->{TA:Sintesi14_1;2;16777215} restituisce la prima ricorrenza{TA:9;2;16777215} di { e la } successiva
                    while (fntComp.FontName != "" && fntComp.FontName != null)
                    {
                        //prepara la sintassi futurit..
                        // The sstart+1 skips the '}' of the previous block. On the first block,
                        // sstart is 0 and the text is taken from 0.
                        var textStart = sstart == 0 ? 0 : sstart + 1;
                        if (fntComp.nIndexStart - textStart > 0)
                        {
                            retval += splitResult.Substring(textStart, fntComp.nIndexStart - textStart);//prendi tutto da 0 fino a { escluso..poi passa a indice finale
                        }
                        retval += $"[fo#{fntComp.FontName}#][jl{fntComp.Align + 2}]";
                        sstart = fntComp.nIndexEnd;

                        fntComp = FindFont(splitResult, fntComp.nIndexEnd);
                    }


                    // sstart stays 0 only when no font block was found, and then the whole piece
                    // is copied.
                    if (sstart == 0)
                    {//il font è sull'intero rigo e non ha trovato nulla

                        if (strTemp.Length > sstart)
                        {
                            retval += strTemp.Substring(sstart, strTemp.Length - sstart);//prendi tutto da 0 fino a { escluso..poi passa a indice finale
                        }
                    }
                    else
                    {//aggiungo testo finale dopo l'ultimo font

                        if (strTemp.Length > sstart - 1)
                            retval += strTemp.Substring(sstart + 1, strTemp.Length - sstart - 1);//prendi tutto da 0 fino a { escluso..poi passa a indice finale
                    }

                    // No [nl] follows the last kept row.
                    if (ii < rows.Length - 2)
                    {
                        retval += "[nl]";
                    }

                }
            }
            catch (Exception e)
            {
                Logger.Debug($"GetFuturitSingleRow ERROR - {e.Message}");
                return null;
            }

            return retval;
        }

        /// <summary>
        /// Preelabora stringa per mandarla al ducato (caporetto)...in futurit il tag di apertura \ tag e chiusura sono uguali cosìèquesto: [textures] va bene ma [textures[ no
        /// </summary>
        /// <param name="strRow"></param>
        /// <returns></returns>
        private string PreeLabMisticRow(string strRow)
        {
            // Null becomes empty. The result only matters in Alternate and Blinking modes.
            if (strRow == null)
                return "";
            string data = "";
            for (int c = 0; c < strRow.Length; c++)
            {
                // A single '[' or ']' is dropped. A doubled '[[' or ']]' is kept as both
                // characters, so "a[b]]c" gives "ab]]c".
                if (strRow[c] != ']' && strRow[c] != '[')
                    data += strRow[c];
                else
                {
                    if (c + 1 < strRow.Length && strRow[c] == ']' && strRow[c + 1] == ']')
                    {
                        data += strRow[c];
                        data += strRow[c + 1];
                        c++;
                    }

                    if (c + 1 < strRow.Length && strRow[c] == '[' && strRow[c + 1] == '[')
                    {
                        data += strRow[c];
                        data += strRow[c + 1];
                        c++;
                    }
                }
            }
            return data;
        }

        /// <summary>
        /// restituisce, se lo trova, il font del prossimo blocco compreso al quale si arresta al carattere '}'
        /// </summary>
        /// <param name="value"></param>
        /// <param name="indexEnd"></param>
        /// <returns></returns>
        private static sMisticFontDTO FindFont(string value, int indexEnd)
        {
            var retVal = new sMisticFontDTO();
            try
            {
                // Because the search starts at indexEnd, which is the previous '}', the same block
                // is never found twice.
                var nStart = value.IndexOf("{TA:", indexEnd);
                if (nStart >= 0)
                {
                    var nStop = value.IndexOf("}", nStart);
                    if (nStop >= 0)
                    {
                        retVal.nIndexEnd = nStop;
                        retVal.nIndexStart = nStart;

                        string[] fields = value.Substring(nStart, nStop - nStart + 1).Split(',');
                        if (fields.Length == 6)
                        {
                            // The first four characters, "{TA:", are stripped from the first
                            // field, so "{TA:Sintesi14" gives "Sintesi14".
                            retVal.FontName = fields[0] != null && fields.Length > 4 ? fields[0].Substring(4, fields[0].Length - 4) : null;
                            retVal.FontStyle = Int32.TryParse(fields[1], out int fontStyle) ? fontStyle : 0;
                            retVal.FontSize = Int32.TryParse(fields[2], out int fontSize) ? fontSize : 0;
                            retVal.Align = Int32.TryParse(fields[3], out int align) ? align : 0;
                            retVal.Kerning = Int32.TryParse(fields[4], out int kerning) ? kerning : 0;
                            // The last field still holds the closing '}'. It is removed before
                            // parsing, and any field that fails to parse becomes 0.
                            retVal.ColorAsInt = Int32.TryParse(fields[5]?.Replace("}", ""), out int colorAsInt) ? colorAsInt : 0;
                        }
                    }
                }
            }
            catch
            {
                // An empty FontName also stops the caller's loop.
                retVal.FontName = "";
            }
            return retVal;
        }
    }

    /// <summary>
    /// This holds one parsed font block, with nIndexStart at '{' and nIndexEnd at '}' in the
    /// searched row.
    /// </summary>
    public struct sMisticFontDTO
    {
        public string FontName;
        public int FontStyle;
        public int FontSize;
        public int Kerning; //ridefinito spaziatura
        public int Align;
        public int ColorAsInt;
        public int nIndexStart;
        public int nIndexEnd;
    }

    /// <summary>
    /// The values are ASCII codes for 'F', 'L' and 'A'. Any other value adds no text, but the
    /// window tag and encoding still apply.
    /// </summary>
    public enum EffectType : byte
    {
        Fixed = 0x46, //70
        Blinking = 0x4C,
        Alternate = 0x41
    }

    public struct FontItem
    {
        public int nFuturitIndex;
        public string FontName;
        public int FontStyle;
        public int FontSize;
        public int Kerning;
        public int Align;
        public int ColorAsInt;
        public int xPos;
        public int yPos;
        public int Width;
        public int Height;
    }
}
