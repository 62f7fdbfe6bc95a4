/*
 * Keeps two in-memory caches in concurrent dictionaries: fonts keyed by font name, and
 * per-character font decoders keyed by font name plus character code. Each add-or-update call
 * overwrites any entry already under its key and stamps the time of the change, which
 * GetLastUpdate returns. Getters index the dictionaries directly, so asking for an absent name or
 * code throws KeyNotFoundException rather than returning null.
 */
using Braroro.Elvovia.TC.Libs.DataModels;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Braroro.Elvovia.TC.EmpathMessageManager.Config
{
    public class StatusCache : IStatusCache
    {
        // cached EMPATH objects
        private ConcurrentDictionary<string, VmsMessageFont> dictFonts;
        private ConcurrentDictionary<string, VmsMessageFontCharDecoder> dictFontCharDecoder;
        /// <summary>
        /// Local time of construction or of the latest add or update to either cache.
        /// </summary>
        private DateTime lastUpdate;

        public StatusCache()
        {
            dictFonts = new ConcurrentDictionary<string, VmsMessageFont>();
            dictFontCharDecoder = new ConcurrentDictionary<string, VmsMessageFontCharDecoder>();
            lastUpdate = DateTime.Now;
        }

        public void AddOrUpdateFont(string fontName, VmsMessageFont font)
        {
            // Either branch leaves the font stored under fontName, and a duplicate name replaces
            // the earlier font.
            if (dictFonts.ContainsKey(fontName))
            {
                dictFonts[fontName] = font;
            }
            else
            {
                dictFonts.TryAdd(fontName, font);
            }
            lastUpdate = DateTime.Now;
        }

        public VmsMessageFont GetFont(string fontName)
        {
            return dictFonts[fontName];
        }

        public ICollection<VmsMessageFont> GetAllFonts()
        {
            return dictFonts?.Values;
        }


        public void AddOrUpdateFontCharDecoder(string fontName, int charCode, VmsMessageFontCharDecoder fontCharDecoder)
        {
            // Joins font name and code with a hyphen, e.g. font "F" and code 65 give "F-65".
            // GetFontCharDecoder must build the key the same way.
            string key = fontName + "-" + charCode.ToString().Trim();
            if (dictFontCharDecoder.ContainsKey(key))
            {
                dictFontCharDecoder[key] = fontCharDecoder;
            }
            else
            {
                dictFontCharDecoder.TryAdd(key, fontCharDecoder);
            }
            lastUpdate = DateTime.Now;
        }

        public VmsMessageFontCharDecoder GetFontCharDecoder(string fontName, int charCode)
        {
            // A code never stored for this font makes the indexer below throw.
            string key = fontName + "-" + charCode.ToString().Trim();
            return dictFontCharDecoder[key];
        }

        public ICollection<VmsMessageFontCharDecoder> GetAllFontCharDecoder()
        {
            return dictFontCharDecoder?.Values;
        }

        public DateTime GetLastUpdate()
        {
            return lastUpdate;
        }
    }
}
