/*
 * Holds a watermark's text and styling as values set once in the constructor and read-only
 * afterwards. The four position flags are independent booleans, so the type itself allows any
 * combination of them.
 */
namespace ZennoRel.Models
{
    public class Watermark
    {
        public string Text { get; private set; }
        public string Font { get; private set; }
        public int FontSize { get; private set; }
        public int Opacity { get; private set; }
        public string Color { get; private set; }
        public bool PositionTop { get; private set; }
        public bool PositionBottom { get; private set; }
        public bool PositionCenter { get; private set; }
        public bool PositionDiagonal { get; private set; }
        /// <summary>
        /// Copies each argument straight into its property without checks. Opacity, font size and
        /// color are whatever the caller passes.
        /// </summary>
        public Watermark(string text, string font, int fontSize, int opacity, string color, bool positionTop, bool positionBottom, bool positionCenter, bool positionDiagonal)
        {
            Text = text;
            Font = font;
            FontSize = fontSize;
            Opacity = opacity;
            Color = color;
            PositionTop = positionTop;
            PositionBottom = positionBottom;
            PositionCenter = positionCenter;
            PositionDiagonal = positionDiagonal;
        }
    }
}
