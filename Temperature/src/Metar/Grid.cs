/*
 * Paints a fixed-size text table itself: a bold header row, a gray divider, then GridSize.Height
 * rows of cells, each column placed at the running sum of the column widths, with at most one row
 * highlighted. Setting GridSize reallocates the headers, values and widths. It must therefore come
 * before any setHeader, setColumnWidth or setValue call, and it drops earlier contents. Widths
 * start at zero, so columns show nothing until setColumnWidth runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Metar
{
    /// <summary>
    /// The main window's current conditions table: a header row over GridSize.Height rows of
    /// GridSize.Width text columns, in the column widths set.
    /// </summary>
    public class Grid : Control
    {
        /// <summary>
        /// Width is the column count and Height the number of data rows; the header row is drawn in
        /// addition.
        /// </summary>
        private Size gridSize;
        private string[] headers = new string[0];
        private string[,] values = new string[0, 0];
        private int[] columnWidths = new int[0];
        private int rowHeight = 14;
        /// <summary>
        /// -1 means no selection; any index outside 0 to GridSize.Height - 1 highlights nothing.
        /// </summary>
        private int selectedRow = -1;
        private Color selectedRowColor = Color.Gainsboro;

        public Grid()
        {
            // SupportsTransparentBackColor must be on before the next line, because a Control
            // without that style rejects a transparent BackColor with an ArgumentException.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;
        }

        public Size GridSize
        {
            get { return gridSize; }
            set
            {
                gridSize = value;
                headers = new string[value.Width];
                values = new string[value.Width, value.Height];
                columnWidths = new int[value.Width];
                Invalidate();
            }
        }

        public int RowHeight { get { return rowHeight; } set { rowHeight = value; Invalidate(); } }
        public int SelectedRow { get { return selectedRow; } set { selectedRow = value; Invalidate(); } }
        public Color SelectedRowColor { get { return selectedRowColor; } set { selectedRowColor = value; Invalidate(); } }

        public void setHeader(int col, string text) { headers[col] = text; Invalidate(); }
        public string getHeader(int col) { return headers[col] ?? ""; }
        public void setColumnWidth(int col, int px) { columnWidths[col] = px; Invalidate(); }
        /// <summary>
        /// Unlike the other setters, this does not call Invalidate, so a batch of values appears
        /// only at the caller's next Invalidate or Refresh.
        /// </summary>
        public void setValue(int col, int row, string text) { values[col, row] = text; }
        public string getValue(int col, int row) { return values[col, row] ?? ""; }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            int width = 0;
            foreach (int w in columnWidths) width += w;
            using (Font bold = new Font(Font, FontStyle.Bold))
            using (Brush text = new SolidBrush(ForeColor))
            using (Brush selected = new SolidBrush(selectedRowColor))
            {
                int x = 0;
                for (int col = 0; col < gridSize.Width; col++)
                {
                    g.DrawString(getHeader(col), bold, text, new RectangleF(x, 0, columnWidths[col], rowHeight));
                    x += columnWidths[col];
                }
                g.DrawLine(Pens.Gray, 0, rowHeight, width, rowHeight);
                for (int row = 0; row < gridSize.Height; row++)
                {
                    // Data rows start one pixel below the divider: with rowHeight 14, row 0 is
                    // drawn at y 15 and row 1 at y 29.
                    int y = rowHeight * (row + 1) + 1;
                    if (row == selectedRow)
                        g.FillRectangle(selected, 0, y, width, rowHeight);
                    x = 0;
                    for (int col = 0; col < gridSize.Width; col++)
                    {
                        g.DrawString(getValue(col, row), Font, text, new RectangleF(x, y, columnWidths[col], rowHeight));
                        x += columnWidths[col];
                    }
                }
            }
            base.OnPaint(e);
        }
    }
}
