using System.Collections.Generic;

namespace Braroro.Elvovia.TC.EmpathMessageManager.Common
{
    /// <summary>
    /// Spacing for the CZ_Rozpaly font, whose characters are drawn apart by a spacer character.
    /// </summary>
    public class Rozpaly
    {
        /// <summary>The spacer character '¹' put between two characters.</summary>
        public const int Mezera = 0xB9;

        /// <summary>The size of the character buffer that the spaced text must fit.</summary>
        public const int BufferSize = 256;

        /// <summary>
        /// Reads the zero-terminated character codes of mess from start on and puts the spacer
        /// between every two of them. Code 0 with the spaced codes and their count, or code 1 when
        /// the spaced text does not fit the buffer.
        /// </summary>
        public RozpalyMess fcDoplnMezery(int[] mess, int start)
        {
            var spaced = new List<int>();
            for (int i = start; i < mess.Length && mess[i] != 0; i++)
            {
                if (spaced.Count > 0)
                {
                    spaced.Add(Mezera);
                }
                spaced.Add(mess[i]);
            }

            if (spaced.Count > BufferSize)
            {
                return new RozpalyMess { code = 1, mess = mess, lenght = 0 };
            }
            return new RozpalyMess { code = 0, mess = spaced.ToArray(), lenght = spaced.Count };
        }
    }
}
