// Stand-in for the RichTextExLib library, which no package registry serves: a RichTextBox that
// prints its own text. The original sent EM_FORMATRANGE to Windows; Mono has none, so FormatRange
// lays the text out word by word with Graphics, in each character's own font and colour.
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace RichTextExLib
{
    public class RichTextBoxEx : RichTextBox
    {
        // Where the caller's page header ends: on the first page, and on the pages after it.
        private const int FirstPageHeader = 330;
        private const int LaterPageHeader = 100;

        /// <summary>
        /// Prints the text from charFrom to charTo below the page header and returns the index
        /// of the first character that did not fit on the page.
        /// </summary>
        public int FormatRange(bool measureOnly, PrintPageEventArgs e, int charFrom, int charTo, bool continuation)
        {
            Rectangle page = e.MarginBounds;
            float x = page.Left;
            float y = page.Top + (continuation ? LaterPageHeader : FirstPageHeader);
            float lineHeight = 0;
            string text = Text;
            charTo = Math.Min(charTo, text.Length);
            StringFormat format = StringFormat.GenericTypographic;
            format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
            int i = charFrom;
            while (i < charTo)
            {
                Font font;
                Color color;
                int end = TokenEnd(text, i, charTo, out font, out color);
                float height = font.GetHeight(e.Graphics);
                if (text[i] == '\n')
                {
                    y += Math.Max(lineHeight, height);
                    x = page.Left;
                    lineHeight = 0;
                    i = end;
                    continue;
                }
                string token = text.Substring(i, end - i);
                float width = e.Graphics.MeasureString(token, font, PointF.Empty, format).Width;
                if (x + width > page.Right && x > page.Left)
                {
                    y += lineHeight;
                    x = page.Left;
                    lineHeight = 0;
                    if (token.Trim().Length == 0) { i = end; continue; }
                }
                if (y + height > page.Bottom)
                    break;
                if (!measureOnly)
                    using (Brush brush = new SolidBrush(color))
                        e.Graphics.DrawString(token, font, brush, x, y, format);
                x += width;
                lineHeight = Math.Max(lineHeight, height);
                i = end;
            }
            return i;
        }

        /// <summary>Ends a print job; the selection that FormatRange moved goes back to the start.</summary>
        public void FormatRangeDone()
        {
            Select(0, 0);
        }

        // A token is a line break, a run of spaces, or a word in one font and colour, given back.
        private int TokenEnd(string text, int start, int limit, out Font font, out Color color)
        {
            Select(start, 1);
            font = SelectionFont ?? Font;
            color = SelectionColor;
            if (text[start] == '\n') return start + 1;
            bool space = char.IsWhiteSpace(text[start]);
            int end = start + 1;
            while (end < limit && text[end] != '\n' && char.IsWhiteSpace(text[end]) == space)
            {
                Select(end, 1);
                if (!Equals(SelectionFont ?? Font, font) || SelectionColor != color) break;
                end++;
            }
            return end;
        }
    }
}
