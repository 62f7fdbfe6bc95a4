/*
 * Contract for a cache that holds fonts by name and char decoders by font name and char code, read
 * one at a time or all at once, with a last-update time.
 */
namespace Braroro.Elvovia.TC.EmpathMessageManager.Config
{
    using Braroro.Elvovia.TC.Libs.DataModels;
    using System;
    using System.Collections.Generic;

    public interface IStatusCache
    {
        void AddOrUpdateFont(string fontName, VmsMessageFont font);

        VmsMessageFont GetFont(string fontName);

        ICollection<VmsMessageFont> GetAllFonts();

        void AddOrUpdateFontCharDecoder(string fontName, int charCode, VmsMessageFontCharDecoder fontCharDecoder);

        /// <summary>
        /// Keyed by font name and char code.
        /// </summary>
        VmsMessageFontCharDecoder GetFontCharDecoder(string fontName, int charCode);

        /// <summary>
        /// Takes no font name, so it returns the decoders of every font together.
        /// </summary>
        ICollection<VmsMessageFontCharDecoder> GetAllFontCharDecoder();

        DateTime GetLastUpdate();
    }
}
