/*
 * Declares alignment enums and a contract for a run of styled text that converts to and from a
 * multi string for a given message type.
 */
namespace Braroro.Elvovia.TC.EmpathMessageManager.Common
{
    using Braroro.Elvovia.TC.Libs.DataModels;
    using System.Drawing;

    /// <summary>
    /// Left is zero, so an unset TextAlignment reads as Left.
    /// </summary>
    public enum TextAlignment
    {
        Left = 0,
        Right = 1,
        Center = 2,
        Justify = 3
    }

    /// <summary>
    /// Top is zero, so an unset BaselineAlignment reads as Top.
    /// </summary>
    public enum BaselineAlignment
    {
        Top = 0,
        Center = 1,
        Bottom = 2,
        Baseline = 3,
        TextTop = 4,
        TextBottom = 5,
        Subscript = 6,
        Superscript = 7
    }

    public interface IMessageMultiTextAttribute
    {
        string FontName { get; set; }

        int FontSize { get; set; }

        int FontStyle { get; set; }

        bool IsTextAttribute { get; set; }

        int Kerning { get; set; }

        bool OnlyUpperCase { get; set; }

        string Text { get; set; }

        TextAlignment TextAlignment { get; set; }

        /// <summary>
        /// System.Drawing.Color is a struct, so this property is never null.
        /// </summary>
        Color TextColor { get; set; }

        BaselineAlignment TextVerticalAlignment { get; set; }
        
        string GetStringMultiFromTA(string textAttributeString, VmsMessageType vmsMessageType);
       
        string ToMultiString(VmsMessageType vmsMessageType);

        /// <summary>
        /// Redeclared here, but any class's Object.ToString override already satisfies it.
        /// </summary>
        string ToString();                    
    }
}
