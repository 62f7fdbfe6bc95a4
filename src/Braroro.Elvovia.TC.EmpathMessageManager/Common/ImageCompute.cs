// Stand-in for the sign image renderer, which is not rebuilt: it draws no image and computes the
// image ids from what it is given.
using Braroro.Elvovia.TC.Libs.DataModels;
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace Braroro.Elvovia.TC.EmpathMessageManager.Common
{
    public class ImageCompute : IImageCompute
    {
        private int pictogramsAsked;

        public string GetPictogramImage(int layoutId, int logicalUnitId, string[] messages, bool isDynamicContent)
        {
            Interlocked.Increment(ref pictogramsAsked);
            return "P" + Hash($"{layoutId}|{logicalUnitId}|{isDynamicContent}|{string.Join("|", messages ?? Array.Empty<string>())}");
        }

        public string GetGifImage(int styleId, VmsMessageContentDetail[] contentDetail)
        {
            return "G" + Hash(styleId + "|" + string.Join("|", contentDetail.Select(c => $"{c.LayoutId},{c.LUnitAddress},{c.OrderNumber},{c.PageIndex},{c.TimeInterval},{c.Message}")));
        }

        /// <summary>"True" when pictograms were asked for since the last check.</summary>
        public string CheckIconImagesToBuild() => (Interlocked.Exchange(ref pictogramsAsked, 0) > 0).ToString();

        private static string Hash(string text) => Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(text)))[..16];
    }
}
