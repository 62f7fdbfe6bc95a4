/*
 * Declares a font kind and a contract that returns pictogram, GIF and icon-check results as
 * strings.
 */
namespace Braroro.Elvovia.TC.EmpathMessageManager.Common
{
    using Braroro.Elvovia.TC.Libs.DataModels;

    /// <summary>
    /// Values start at 1, so a default zero FontType matches no named member.
    /// </summary>
    public enum FontType
    {
        Normal = 1,
        CZ_Rozpaly = 2
    }

    public interface IImageCompute
    {
        string GetPictogramImage(int layoutId, int logicalUnitId, string[] messages, bool isDynamicContent);

        string GetGifImage(int styleId, VmsMessageContentDetail[] contentDetail);

        string CheckIconImagesToBuild();
    }
}
