/*
 * Shows a fixed dialog with the high and low extremes of eight weather measurements for the
 * current year, month and week, and lets the user print them. The constructor builds a 17-row grid
 * of labels and High/Low markers, resolves the settings folder, and then runs the three loaders.
 * Each loader goes through LoadExtrema, which reads one XML file and fills that period's value and
 * date columns. The grid is the only store of the shown text: the print handler reads each cell
 * back out and places it at fixed page offsets, while the form's paint handler adds a heading and
 * a rounded frame around the print buttons. The three print buttons and the Ctrl+P, Ctrl+Q and F1
 * keys all work through one PrintDocument, and the margins that page setup stores on it decide
 * where the printed table lands.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using System.IO;


using System.Drawing.Printing;
using System.Xml;

namespace MetWeather
{
	/// <summary>
	/// Summary description for Form7.
	/// </summary>
	public class Form7 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Closes the dialog through OK_Click; Ctrl+Q in ProcessCmdKey calls the same handler, so
		/// both paths dispose the grid before closing.
		/// </summary>
		private System.Windows.Forms.Button OK;
		/// <summary>
		/// Holds every string the dialog shows. Rows 1 to 16 form eight measurement pairs: the odd
		/// row carries the high and the even row below it carries the low. printDocument1_PrintPage
		/// reads the cells back by index, so the row and column layout must stay in step with that
		/// method.
		/// </summary>
		private SourceGrid2.Grid grid1;
		/// <summary>
		/// Folder that holds the extrema XML files. It is set once in the constructor before any
		/// loader runs and is an empty string when BuildSettingsPath could not resolve or create
		/// the folder.
		/// </summary>
		public string m_settingsPath;
        /// <summary>
        /// These three buttons sit inside the rounded frame that Form7_Paint draws at y 355, so
        /// moving them means moving that frame as well.
        /// </summary>
        private Button PrintSet;
        private Button PrintP;
        private Button Print;
        /// <summary>
        /// Bound to printDocument1 in InitializeComponent. PrintSet_Click copies the margins chosen
        /// here into the document's default page settings, which the print handler then reads.
        /// </summary>
        private PageSetupDialog pageSetupDialog1;
        private PrintDialog printDialog1;
        /// <summary>
        /// Shared by the page setup, print and preview dialogs. The printer picked in the print
        /// dialog and the margins copied from page setup therefore both end up on this one object,
        /// which PrintPage reads.
        /// </summary>
        private System.Drawing.Printing.PrintDocument printDocument1;
        private PrintPreviewDialog printPreviewDialog1;
        /// <summary>
        /// Supplies the OK button's picture through ImageIndex 1; the two key names are set to
        /// empty strings, so images are picked by index only.
        /// </summary>
        private ImageList imageListIcons32;
	
		/// <summary>
		/// Designer container that owns the image list; Dispose frees it, and the grid, only when
		/// it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Order matters here: InitializeComponent creates grid1, the label cells must exist before
		/// the loaders fill their columns, and m_settingsPath must be set before LoadYear,
		/// LoadMonth and LoadWeek build their file paths from it.
		/// </summary>
		public Form7()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

                        // Tooltips are added only when the main form's global flag is on;
                        // otherwise the controls get no hover text.
                        if (Temperature.TemperatureForm.showToolTip)
                        {
                                ToolTip ttLocationFrame = new ToolTip();

                                // Delays are in milliseconds: a tip stays up for 50 s, appears 250
                                // ms after the pointer rests, and takes 10 ms to switch to the
                                // next control. ShowAlways lets tips show even when this dialog is
                                // not the active window.
                                ttLocationFrame.AutoPopDelay=50000;
                                ttLocationFrame.InitialDelay=250;
                                ttLocationFrame.ReshowDelay=10;
                                ttLocationFrame.ShowAlways=true;

                                ttLocationFrame.SetToolTip(this.grid1, "The accumulated extremes for this location.");
                                ttLocationFrame.SetToolTip(this.Print, "Print");
                                ttLocationFrame.SetToolTip(this.PrintP, "Print Preview");
                                ttLocationFrame.SetToolTip(this.PrintSet, "Print Setup");
                                ttLocationFrame.SetToolTip(this.OK, "Close this window.");
                        }

                        // The clock is read once, so the year and month in the header row reflect
                        // the moment the dialog opened, even if it stays open across a month or
                        // year boundary.
                        DateTime l_lTempTime;
                        l_lTempTime = DateTime.Now;
                    	
                        Int32 l_nYear = l_lTempTime.Year;
                        Int32 l_nMonth = l_lTempTime.Month;
			
			String DayName = l_lTempTime.DayOfWeek.ToString();
			String MonthName = "";

			// Maps the month number to an English name for the month header. DateTime.Month is
			// always between 1 and 12, so one case always matches; for example 3 gives "March".
			switch (l_nMonth)
			{
				case 1:
					MonthName = "January";
					break;
				case 2:
					MonthName = "February";
					break;
				case 3:
					MonthName = "March";
					break;
				case 4:
					MonthName = "April";
					break;
				case 5:
					MonthName = "May";
					break;
				case 6:
					MonthName = "June";
					break;
				case 7:
					MonthName = "July";
					break;
				case 8:
					MonthName = "August";
					break;
				case 9:
					MonthName = "September";
					break;
				case 10:
					MonthName = "October";
					break;
				case 11:
					MonthName = "November";
					break;
				case 12:
					MonthName = "December";
					break;
			}
         	
     		// Sizes the grid to 17 rows by 13 columns. Row 0 is the header. Column 0 holds the
     		// measurement names, columns 1, 5 and 9 hold the High/Low markers, and the year, month
     		// and week blocks put their value and date in columns 2–3, 6–7 and 10–11.
     		grid1.Redim(17, 13);

			// Header row cells are bold grey on antique white. Only columns 0, 1, 5 and 9 carry
			// words; the space-only cells keep the shading unbroken between the block titles.
			SourceGrid2.Cells.Real.Cell cell10 = new SourceGrid2.Cells.Real.Cell("Data");
			cell10.BackColor = Color.AntiqueWhite;
			cell10.ForeColor = Color.DimGray;
			cell10.Font = new Font("Arial",10,FontStyle.Bold);
			grid1[0,0] = cell10;

			// The year block is titled with the current year's digits, read from the clock above.
			SourceGrid2.Cells.Real.Cell cell13 = new SourceGrid2.Cells.Real.Cell(l_nYear.ToString());
			cell13.BackColor = Color.AntiqueWhite;
			cell13.ForeColor = Color.DimGray;
			cell13.Font = new Font("Arial",10,FontStyle.Bold);
			grid1[0,1] = cell13;

			SourceGrid2.Cells.Real.Cell cell16 = new SourceGrid2.Cells.Real.Cell("     ");
			cell16.BackColor = Color.AntiqueWhite;
			cell16.ForeColor = Color.DimGray;
			cell16.Font = new Font("Arial",10,FontStyle.Bold);
			grid1[0,2] = cell16;

			SourceGrid2.Cells.Real.Cell cell19 = new SourceGrid2.Cells.Real.Cell("     ");
			cell19.BackColor = Color.AntiqueWhite;
			cell19.ForeColor = Color.DimGray;
			cell19.Font = new Font("Arial",10,FontStyle.Bold);
			grid1[0,3] = cell19;

			SourceGrid2.Cells.Real.Cell cell22 = new SourceGrid2.Cells.Real.Cell("     ");
			cell22.BackColor = Color.AntiqueWhite;
			cell22.ForeColor = Color.DimGray;
			cell22.Font = new Font("Arial",10,FontStyle.Bold);
			grid1[0,4] = cell22;

			// Month block title sits in column 5, directly above that block's High/Low markers.
			SourceGrid2.Cells.Real.Cell cell25 = new SourceGrid2.Cells.Real.Cell(MonthName);
			cell25.BackColor = Color.AntiqueWhite;
			cell25.ForeColor = Color.DimGray;
			cell25.Font = new Font("Arial",10,FontStyle.Bold);
			grid1[0,5] = cell25;

			SourceGrid2.Cells.Real.Cell cell28 = new SourceGrid2.Cells.Real.Cell("     ");
			cell28.BackColor = Color.AntiqueWhite;
			cell28.ForeColor = Color.DimGray;
			cell28.Font = new Font("Arial",10,FontStyle.Bold);
			grid1[0,6] = cell28;

			SourceGrid2.Cells.Real.Cell cell31 = new SourceGrid2.Cells.Real.Cell("     ");
			cell31.BackColor = Color.AntiqueWhite;
			cell31.ForeColor = Color.DimGray;
			cell31.Font = new Font("Arial",10,FontStyle.Bold);
			grid1[0,7] = cell31;

			SourceGrid2.Cells.Real.Cell cell34 = new SourceGrid2.Cells.Real.Cell("    ");
			cell34.BackColor = Color.AntiqueWhite;
			cell34.ForeColor = Color.DimGray;
			cell34.Font = new Font("Arial",10,FontStyle.Bold);
			grid1[0,8] = cell34;

			// Week block title sits in column 9, above the week markers.
			SourceGrid2.Cells.Real.Cell cell37 = new SourceGrid2.Cells.Real.Cell("This Week");
			cell37.BackColor = Color.AntiqueWhite;
			cell37.ForeColor = Color.DimGray;
			cell37.Font = new Font("Arial",10,FontStyle.Bold);
			grid1[0,9] = cell37;

			SourceGrid2.Cells.Real.Cell cell40 = new SourceGrid2.Cells.Real.Cell("    ");
			cell40.BackColor = Color.AntiqueWhite;
			cell40.ForeColor = Color.DimGray;
			cell40.Font = new Font("Arial",10,FontStyle.Bold);
			grid1[0,10] = cell40;

			SourceGrid2.Cells.Real.Cell cell43 = new SourceGrid2.Cells.Real.Cell("     ");
			cell43.BackColor = Color.AntiqueWhite;
			cell43.ForeColor = Color.DimGray;
			cell43.Font = new Font("Arial",10,FontStyle.Bold);
			grid1[0,11] = cell43;

			// Column 0 puts each measurement name on an odd row and a blank bold cell on the even
			// row below it. Temperature, humidity, wind speed and heat index get a pale green
			// background, while dew point, pressure, gusts and wind chill keep the grid default,
			// so each two-row pair reads as one band.
			SourceGrid2.Cells.Real.Cell cell46 = new SourceGrid2.Cells.Real.Cell("Temperature (°F)");
			cell46.BackColor = Color.FromArgb(229,250,229);
			cell46.ForeColor = Color.Black;
			cell46.Font = new Font("Arial",8);
			grid1[1,0] = cell46;

			// The blank cell under each name gives the low row a column-0 cell with the same
			// shading as the name above it.
			SourceGrid2.Cells.Real.Cell cell49 = new SourceGrid2.Cells.Real.Cell("    ");
			cell49.BackColor = Color.FromArgb(229,250,229);
			cell49.ForeColor = Color.Black;
			cell49.Font = new Font("Arial",8,FontStyle.Bold);
			grid1[2,0] = cell49;

			// No BackColor is set on this pair, so it alternates with the green temperature pair
			// above it.
			SourceGrid2.Cells.Real.Cell cell52 = new SourceGrid2.Cells.Real.Cell("Dew Point (°F)");
			cell52.ForeColor = Color.Black;
			cell52.Font = new Font("Arial",8);
			grid1[3,0] = cell52;

			SourceGrid2.Cells.Real.Cell cell55 = new SourceGrid2.Cells.Real.Cell("    ");
			cell55.ForeColor = Color.Black;
			cell55.Font = new Font("Arial",8,FontStyle.Bold);
			grid1[4,0] = cell55;

			SourceGrid2.Cells.Real.Cell cell58 = new SourceGrid2.Cells.Real.Cell("Relative Humidity (%)");
			cell58.BackColor = Color.FromArgb(229,250,229);
			cell58.ForeColor = Color.Black;
			cell58.Font = new Font("Arial",8);
			grid1[5,0] = cell58;

			SourceGrid2.Cells.Real.Cell cell61 = new SourceGrid2.Cells.Real.Cell("    ");
			cell61.BackColor = Color.FromArgb(229,250,229);
			cell61.ForeColor = Color.Black;
			cell61.Font = new Font("Arial",8,FontStyle.Bold);
			grid1[6,0] = cell61;

			// Pressure is labelled in inches of mercury; LoadExtrema writes whatever text the file
			// holds, with no unit conversion.
			SourceGrid2.Cells.Real.Cell cell64 = new SourceGrid2.Cells.Real.Cell("Barometric Pressure (inHg)");
			cell64.ForeColor = Color.Black;
			cell64.Font = new Font("Arial",8);
			grid1[7,0] = cell64;

			SourceGrid2.Cells.Real.Cell cell67 = new SourceGrid2.Cells.Real.Cell("    ");
			cell67.ForeColor = Color.Black;
			cell67.Font = new Font("Arial",8,FontStyle.Bold);
			grid1[8,0] = cell67;

			SourceGrid2.Cells.Real.Cell cell70 = new SourceGrid2.Cells.Real.Cell("Wind Speed (mph)");
			cell70.BackColor = Color.FromArgb(229,250,229);
			cell70.ForeColor = Color.Black;
			cell70.Font = new Font("Arial",8);
			grid1[9,0] = cell70;

			SourceGrid2.Cells.Real.Cell cell73 = new SourceGrid2.Cells.Real.Cell("    ");
			cell73.BackColor = Color.FromArgb(229,250,229);
			cell73.ForeColor = Color.Black;
			cell73.Font = new Font("Arial",8,FontStyle.Bold);
			grid1[10,0] = cell73;

			SourceGrid2.Cells.Real.Cell cell76 = new SourceGrid2.Cells.Real.Cell("Wind Gusts (mph)");
			cell76.ForeColor = Color.Black;
			cell76.Font = new Font("Arial",8);
			grid1[11,0] = cell76;

			SourceGrid2.Cells.Real.Cell cell79 = new SourceGrid2.Cells.Real.Cell("    ");
			cell79.ForeColor = Color.Black;
			cell79.Font = new Font("Arial",8,FontStyle.Bold);
			grid1[12,0] = cell79;

			// Heat index takes rows 13 and 14, and wind chill below it takes rows 15 and 16, the
			// last two rows of the grid.
			SourceGrid2.Cells.Real.Cell cell81 = new SourceGrid2.Cells.Real.Cell("Heat Index  (°F)");
			cell81.BackColor = Color.FromArgb(229,250,229);
			cell81.ForeColor = Color.Black;
			cell81.Font = new Font("Arial",8);
			grid1[13,0] = cell81;

			SourceGrid2.Cells.Real.Cell cell84 = new SourceGrid2.Cells.Real.Cell("    ");
			cell84.BackColor = Color.FromArgb(229,250,229);
			cell84.ForeColor = Color.Black;
			cell84.Font = new Font("Arial",8,FontStyle.Bold);
			grid1[14,0] = cell84;

			SourceGrid2.Cells.Real.Cell cell87 = new SourceGrid2.Cells.Real.Cell("Wind Chill  (°F)");
			cell87.ForeColor = Color.Black;
			cell87.Font = new Font("Arial",8);
			grid1[15,0] = cell87;

			SourceGrid2.Cells.Real.Cell cell90 = new SourceGrid2.Cells.Real.Cell("    ");
			cell90.ForeColor = Color.Black;
			cell90.Font = new Font("Arial",8,FontStyle.Bold);
			grid1[16,0] = cell90;

			// Column 1 marks odd rows "High" on MistyRose and even rows "Low" on Lavender.
			// LoadExtrema writes high values on odd rows and low values on even rows, so these
			// markers label them correctly.
			SourceGrid2.Cells.Real.Cell cell1 = new SourceGrid2.Cells.Real.Cell("High");
			cell1.BackColor = Color.MistyRose;
			cell1.ForeColor = Color.Black;
			cell1.Font = new Font("Arial",8);
			grid1[1,1] = cell1;

			SourceGrid2.Cells.Real.Cell cell4 = new SourceGrid2.Cells.Real.Cell("Low");
			cell4.BackColor = Color.Lavender;
			cell4.ForeColor = Color.Black;
			cell4.Font = new Font("Arial",8);
			grid1[2,1] = cell4;

			SourceGrid2.Cells.Real.Cell cell7 = new SourceGrid2.Cells.Real.Cell("High");
			cell7.BackColor = Color.MistyRose;
			cell7.ForeColor = Color.Black;
			cell7.Font = new Font("Arial",8);
			grid1[3,1] = cell7;

			SourceGrid2.Cells.Real.Cell cell10b = new SourceGrid2.Cells.Real.Cell("Low");
			cell10b.BackColor = Color.Lavender;
			cell10b.ForeColor = Color.Black;
			cell10b.Font = new Font("Arial",8);
			grid1[4,1] = cell10b;

			SourceGrid2.Cells.Real.Cell cell13a = new SourceGrid2.Cells.Real.Cell("High");
			cell13a.BackColor = Color.MistyRose;
			cell13a.ForeColor = Color.Black;
			cell13a.Font = new Font("Arial",8);
			grid1[5,1] = cell13a;

			SourceGrid2.Cells.Real.Cell cell16a = new SourceGrid2.Cells.Real.Cell("Low");
			cell16a.BackColor = Color.Lavender;
			cell16a.ForeColor = Color.Black;
			cell16a.Font = new Font("Arial",8);
			grid1[6,1] = cell16a;

			SourceGrid2.Cells.Real.Cell cell19a = new SourceGrid2.Cells.Real.Cell("High");
			cell19a.BackColor = Color.MistyRose;
			cell19a.ForeColor = Color.Black;
			cell19a.Font = new Font("Arial",8);
			grid1[7,1] = cell19a;

			SourceGrid2.Cells.Real.Cell cell22a = new SourceGrid2.Cells.Real.Cell("Low");
			cell22a.BackColor = Color.Lavender;
			cell22a.ForeColor = Color.Black;
			cell22a.Font = new Font("Arial",8);
			grid1[8,1] = cell22a;

			SourceGrid2.Cells.Real.Cell cell25a = new SourceGrid2.Cells.Real.Cell("High");
			cell25a.BackColor = Color.MistyRose;
			cell25a.ForeColor = Color.Black;
			cell25a.Font = new Font("Arial",8);
			grid1[9,1] = cell25a;

			SourceGrid2.Cells.Real.Cell cell28a = new SourceGrid2.Cells.Real.Cell("Low");
			cell28a.BackColor = Color.Lavender;
			cell28a.ForeColor = Color.Black;
			cell28a.Font = new Font("Arial",8);
			grid1[10,1] = cell28a;

			SourceGrid2.Cells.Real.Cell cell31a = new SourceGrid2.Cells.Real.Cell("High");
			cell31a.BackColor = Color.MistyRose;
			cell31a.ForeColor = Color.Black;
			cell31a.Font = new Font("Arial",8);
			grid1[11,1] = cell31a;

			SourceGrid2.Cells.Real.Cell cell34a = new SourceGrid2.Cells.Real.Cell("Low");
			cell34a.BackColor = Color.Lavender;
			cell34a.ForeColor = Color.Black;
			cell34a.Font = new Font("Arial",8);
			grid1[12,1] = cell34a;

			SourceGrid2.Cells.Real.Cell cell37a = new SourceGrid2.Cells.Real.Cell("High");
			cell37a.BackColor = Color.MistyRose;
			cell37a.ForeColor = Color.Black;
			cell37a.Font = new Font("Arial",8);
			grid1[13,1] = cell37a;

			SourceGrid2.Cells.Real.Cell cell40a = new SourceGrid2.Cells.Real.Cell("Low");
			cell40a.BackColor = Color.Lavender;
			cell40a.ForeColor = Color.Black;
			cell40a.Font = new Font("Arial",8);
			grid1[14,1] = cell40a;

			SourceGrid2.Cells.Real.Cell cell43a = new SourceGrid2.Cells.Real.Cell("High");
			cell43a.BackColor = Color.MistyRose;
			cell43a.ForeColor = Color.Black;
			cell43a.Font = new Font("Arial",8);
			grid1[15,1] = cell43a;

			SourceGrid2.Cells.Real.Cell cellfd2 = new SourceGrid2.Cells.Real.Cell("Low");
			cellfd2.BackColor = Color.Lavender;
			cellfd2.ForeColor = Color.Black;
			cellfd2.Font = new Font("Arial",8);
			grid1[16,1] = cellfd2;
			
			// Column 5 repeats the same High/Low pattern for the month block, rows 1 to 16.
			SourceGrid2.Cells.Real.Cell cell46a = new SourceGrid2.Cells.Real.Cell("High");
			cell46a.BackColor = Color.MistyRose;
			cell46a.ForeColor = Color.Black;
			cell46a.Font = new Font("Arial",8);
			grid1[1,5] = cell46a;

			SourceGrid2.Cells.Real.Cell cell49a = new SourceGrid2.Cells.Real.Cell("Low");
			cell49a.BackColor = Color.Lavender;
			cell49a.ForeColor = Color.Black;
			cell49a.Font = new Font("Arial",8);
			grid1[2,5] = cell49a;

			SourceGrid2.Cells.Real.Cell cell52a = new SourceGrid2.Cells.Real.Cell("High");
			cell52a.BackColor = Color.MistyRose;
			cell52a.ForeColor = Color.Black;
			cell52a.Font = new Font("Arial",8);
			grid1[3,5] = cell52a;

			SourceGrid2.Cells.Real.Cell cell55a = new SourceGrid2.Cells.Real.Cell("Low");
			cell55a.BackColor = Color.Lavender;
			cell55a.ForeColor = Color.Black;
			cell55a.Font = new Font("Arial",8);
			grid1[4,5] = cell55a;

			SourceGrid2.Cells.Real.Cell cell58a = new SourceGrid2.Cells.Real.Cell("High");
			cell58a.BackColor = Color.MistyRose;
			cell58a.ForeColor = Color.Black;
			cell58a.Font = new Font("Arial",8);
			grid1[5,5] = cell58a;

			SourceGrid2.Cells.Real.Cell cell61a = new SourceGrid2.Cells.Real.Cell("Low");
			cell61a.BackColor = Color.Lavender;
			cell61a.ForeColor = Color.Black;
			cell61a.Font = new Font("Arial",8);
			grid1[6,5] = cell61a;

			SourceGrid2.Cells.Real.Cell cell64a = new SourceGrid2.Cells.Real.Cell("High");
			cell64a.BackColor = Color.MistyRose;
			cell64a.ForeColor = Color.Black;
			cell64a.Font = new Font("Arial",8);
			grid1[7,5] = cell64a;

			SourceGrid2.Cells.Real.Cell cell67a = new SourceGrid2.Cells.Real.Cell("Low");
			cell67a.BackColor = Color.Lavender;
			cell67a.ForeColor = Color.Black;
			cell67a.Font = new Font("Arial",8);
			grid1[8,5] = cell67a;

			SourceGrid2.Cells.Real.Cell cell70a = new SourceGrid2.Cells.Real.Cell("High");
			cell70a.BackColor = Color.MistyRose;
			cell70a.ForeColor = Color.Black;
			cell70a.Font = new Font("Arial",8);
			grid1[9,5] = cell70a;

			SourceGrid2.Cells.Real.Cell cell73a = new SourceGrid2.Cells.Real.Cell("Low");
			cell73a.BackColor = Color.Lavender;
			cell73a.ForeColor = Color.Black;
			cell73a.Font = new Font("Arial",8);
			grid1[10,5] = cell73a;

			SourceGrid2.Cells.Real.Cell cell76a = new SourceGrid2.Cells.Real.Cell("High");
			cell76a.BackColor = Color.MistyRose;
			cell76a.ForeColor = Color.Black;
			cell76a.Font = new Font("Arial",8);
			grid1[11,5] = cell76a;

			SourceGrid2.Cells.Real.Cell cell79a = new SourceGrid2.Cells.Real.Cell("Low");
			cell79a.BackColor = Color.Lavender;
			cell79a.ForeColor = Color.Black;
			cell79a.Font = new Font("Arial",8);
			grid1[12,5] = cell79a;

			SourceGrid2.Cells.Real.Cell cell82a = new SourceGrid2.Cells.Real.Cell("High");
			cell82a.BackColor = Color.MistyRose;
			cell82a.ForeColor = Color.Black;
			cell82a.Font = new Font("Arial",8);
			grid1[13,5] = cell82a;

			SourceGrid2.Cells.Real.Cell cell85a = new SourceGrid2.Cells.Real.Cell("Low");
			cell85a.BackColor = Color.Lavender;
			cell85a.ForeColor = Color.Black;
			cell85a.Font = new Font("Arial",8);
			grid1[14,5] = cell85a;

			SourceGrid2.Cells.Real.Cell cell88a = new SourceGrid2.Cells.Real.Cell("High");
			cell88a.BackColor = Color.MistyRose;
			cell88a.ForeColor = Color.Black;
			cell88a.Font = new Font("Arial",8);
			grid1[15,5] = cell88a;

			SourceGrid2.Cells.Real.Cell cell91a = new SourceGrid2.Cells.Real.Cell("Low");
			cell91a.BackColor = Color.Lavender;
			cell91a.ForeColor = Color.Black;
			cell91a.Font = new Font("Arial",8);
			grid1[16,5] = cell91a;

			// Column 9 repeats the pattern once more for the week block.
			SourceGrid2.Cells.Real.Cell cell94a = new SourceGrid2.Cells.Real.Cell("High");
			cell94a.BackColor = Color.MistyRose;
			cell94a.ForeColor = Color.Black;
			cell94a.Font = new Font("Arial",8);
			grid1[1,9] = cell94a;

			SourceGrid2.Cells.Real.Cell cell97a = new SourceGrid2.Cells.Real.Cell("Low");
			cell97a.BackColor = Color.Lavender;
			cell97a.ForeColor = Color.Black;
			cell97a.Font = new Font("Arial",8);
			grid1[2,9] = cell97a;

			SourceGrid2.Cells.Real.Cell cell100a = new SourceGrid2.Cells.Real.Cell("High");
			cell100a.BackColor = Color.MistyRose;
			cell100a.ForeColor = Color.Black;
			cell100a.Font = new Font("Arial",8);
			grid1[3,9] = cell100a;

			SourceGrid2.Cells.Real.Cell cell103a = new SourceGrid2.Cells.Real.Cell("Low");
			cell103a.BackColor = Color.Lavender;
			cell103a.ForeColor = Color.Black;
			cell103a.Font = new Font("Arial",8);
			grid1[4,9] = cell103a;

			SourceGrid2.Cells.Real.Cell cell106a = new SourceGrid2.Cells.Real.Cell("High");
			cell106a.BackColor = Color.MistyRose;
			cell106a.ForeColor = Color.Black;
			cell106a.Font = new Font("Arial",8);
			grid1[5,9] = cell106a;

			SourceGrid2.Cells.Real.Cell cell109 = new SourceGrid2.Cells.Real.Cell("Low");
			cell109.BackColor = Color.Lavender;
			cell109.ForeColor = Color.Black;
			cell109.Font = new Font("Arial",8);
			grid1[6,9] = cell109;

			SourceGrid2.Cells.Real.Cell cell112 = new SourceGrid2.Cells.Real.Cell("High");
			cell112.BackColor = Color.MistyRose;
			cell112.ForeColor = Color.Black;
			cell112.Font = new Font("Arial",8);
			grid1[7,9] = cell112;

			SourceGrid2.Cells.Real.Cell cell115 = new SourceGrid2.Cells.Real.Cell("Low");
			cell115.BackColor = Color.Lavender;
			cell115.ForeColor = Color.Black;
			cell115.Font = new Font("Arial",8);
			grid1[8,9] = cell115;

			SourceGrid2.Cells.Real.Cell cell118 = new SourceGrid2.Cells.Real.Cell("High");
			cell118.BackColor = Color.MistyRose;
			cell118.ForeColor = Color.Black;
			cell118.Font = new Font("Arial",8);
			grid1[9,9] = cell118;

			SourceGrid2.Cells.Real.Cell cell121 = new SourceGrid2.Cells.Real.Cell("Low");
			cell121.BackColor = Color.Lavender;
			cell121.ForeColor = Color.Black;
			cell121.Font = new Font("Arial",8);
			grid1[10,9] = cell121;

			SourceGrid2.Cells.Real.Cell cell124 = new SourceGrid2.Cells.Real.Cell("High");
			cell124.BackColor = Color.MistyRose;
			cell124.ForeColor = Color.Black;
			cell124.Font = new Font("Arial",8);
			grid1[11,9] = cell124;

			SourceGrid2.Cells.Real.Cell cell127 = new SourceGrid2.Cells.Real.Cell("Low");
			cell127.BackColor = Color.Lavender;
			cell127.ForeColor = Color.Black;
			cell127.Font = new Font("Arial",8);
			grid1[12,9] = cell127;

			SourceGrid2.Cells.Real.Cell cell130 = new SourceGrid2.Cells.Real.Cell("High");
			cell130.BackColor = Color.MistyRose;
			cell130.ForeColor = Color.Black;
			cell130.Font = new Font("Arial",8);
			grid1[13,9] = cell130;

			SourceGrid2.Cells.Real.Cell cell133 = new SourceGrid2.Cells.Real.Cell("Low");
			cell133.BackColor = Color.Lavender;
			cell133.ForeColor = Color.Black;
			cell133.Font = new Font("Arial",8);
			grid1[14,9] = cell133;

			SourceGrid2.Cells.Real.Cell cell136 = new SourceGrid2.Cells.Real.Cell("High");
			cell136.BackColor = Color.MistyRose;
			cell136.ForeColor = Color.Black;
			cell136.Font = new Font("Arial",8);
			grid1[15,9] = cell136;

			SourceGrid2.Cells.Real.Cell cell139 = new SourceGrid2.Cells.Real.Cell("Low");
			cell139.BackColor = Color.Lavender;
			cell139.ForeColor = Color.Black;
			cell139.Font = new Font("Arial",8);
			grid1[16,9] = cell139;
			
			// Fits rows and columns to the label text. LoadExtrema repeats this after each
			// period's values arrive, because dates are usually wider than the labels.
			grid1.AutoSizeAll();

			// Resolved before the loaders, since each one builds its file path from this field.
			m_settingsPath = BuildSettingsPath();

			// Each loader writes only its own column pair, so the three calls do not depend on
			// each other. A missing or unreadable file leaves that block showing "N/A".
			LoadYear();
			LoadMonth();
			LoadWeek();
		}

        private void get_Click(object sender, System.EventArgs e)
        {

        }

		/// <summary>
		/// The grid and the designer container are disposed only when the container exists;
		/// base.Dispose then releases the form and its child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					grid1.Dispose();
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		// ProcessCmdKey
		// -------------
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
                {
                        // Reacts only to key-down and system-key-down window messages, so each key
                        // press is acted on once rather than again on key-up.
                        if (msg.Msg == 0x100 || msg.Msg == 0x104)
                        {
                                switch (keyData)
                                {
                                        // Ctrl+Q closes the dialog through the OK handler. Passing
                                        // null event args works because OK_Click never reads them.
                                        case Keys.Control | Keys.Q:
                                                OK_Click(this,null);
                                                break;

                                        // Ctrl+P opens the same print dialog as the Print button.
                                        case Keys.Control | Keys.P:
                                                Print_Click(this,null);
                                                break;

                                        // F1 opens the extrema topic of the compiled help file
                                        // whose path is kept by the main form. Only the file's
                                        // existence is checked; when it is absent a message box
                                        // explains that the help file is missing.
                                        case Keys.F1:
                                                if (File.Exists(Temperature.TemperatureForm.helpPath))
                                                {
                                                        Help.ShowHelp(this, Temperature.TemperatureForm.helpPath, HelpNavigator.Topic, @"extrema_features.htm");
                                                }
                                                else
                                                {
                                                        MessageBox.Show("The Help file \"MetWeather.chm\" is either missing or corrupt.\r\nReinstalling MetWeather may be needed to restore this file");
                                                }

                                                break;
                                }
                        }

                        // Handled keys still go on to the base class, so this method never marks a
                        // key as consumed itself; the base result is what gets returned.
                        return base.ProcessCmdKey (ref msg, keyData);
                }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
                        this.components = new System.ComponentModel.Container();
                        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form7));
                        this.OK = new System.Windows.Forms.Button();
                        this.imageListIcons32 = new System.Windows.Forms.ImageList(this.components);
                        this.grid1 = new SourceGrid2.Grid();
                        this.PrintSet = new System.Windows.Forms.Button();
                        this.PrintP = new System.Windows.Forms.Button();
                        this.Print = new System.Windows.Forms.Button();
                        this.pageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
                        this.printDocument1 = new System.Drawing.Printing.PrintDocument();
                        this.printDialog1 = new System.Windows.Forms.PrintDialog();
                        this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
                        this.SuspendLayout();
                        // 
                        // OK
                        // 
                        this.OK.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
                        this.OK.ImageIndex = 1;
                        this.OK.ImageList = this.imageListIcons32;
                        this.OK.Location = new System.Drawing.Point(568, 356);
                        this.OK.Name = "OK";
                        this.OK.Size = new System.Drawing.Size(38, 38);
                        this.OK.TabIndex = 0;
                        this.OK.Click += new System.EventHandler(this.OK_Click);
                        // 
                        // imageListIcons32
                        // 
                        this.imageListIcons32.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons32.ImageStream")));
                        this.imageListIcons32.TransparentColor = System.Drawing.Color.White;
                        this.imageListIcons32.Images.SetKeyName(0, "");
                        this.imageListIcons32.Images.SetKeyName(1, "");
                        // 
                        // grid1
                        // 
                        this.grid1.AutoSizeMinHeight = 10;
                        this.grid1.AutoSizeMinWidth = 10;
                        this.grid1.AutoStretchColumnsToFitWidth = false;
                        this.grid1.AutoStretchRowsToFitHeight = false;
                        this.grid1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                        this.grid1.ContextMenuStyle = SourceGrid2.ContextMenuStyle.None;
                        this.grid1.CustomSort = false;
                        this.grid1.Enabled = false;
                        this.grid1.FocusStyle = SourceGrid2.FocusStyle.None;
                        this.grid1.GridToolTipActive = true;
                        this.grid1.Location = new System.Drawing.Point(16, 52);
                        this.grid1.Name = "grid1";
                        this.grid1.Size = new System.Drawing.Size(592, 296);
                        this.grid1.SpecialKeys = SourceGrid2.GridSpecialKeys.Default;
                        this.grid1.TabIndex = 1;
                        this.grid1.Paint += new System.Windows.Forms.PaintEventHandler(this.grid1_Paint);
                        // 
                        // PrintSet
                        // 
                        this.PrintSet.Image = ((System.Drawing.Image)(resources.GetObject("PrintSet.Image")));
                        this.PrintSet.Location = new System.Drawing.Point(40, 358);
                        this.PrintSet.Name = "PrintSet";
                        this.PrintSet.Size = new System.Drawing.Size(33, 33);
                        this.PrintSet.TabIndex = 49;
                        this.PrintSet.Click += new System.EventHandler(this.PrintSet_Click);
                        // 
                        // PrintP
                        // 
                        this.PrintP.Image = ((System.Drawing.Image)(resources.GetObject("PrintP.Image")));
                        this.PrintP.Location = new System.Drawing.Point(80, 358);
                        this.PrintP.Name = "PrintP";
                        this.PrintP.Size = new System.Drawing.Size(33, 33);
                        this.PrintP.TabIndex = 48;
                        this.PrintP.Click += new System.EventHandler(this.PrintP_Click);
                        // 
                        // Print
                        // 
                        this.Print.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Print.BackgroundImage")));
                        this.Print.Image = ((System.Drawing.Image)(resources.GetObject("Print.Image")));
                        this.Print.Location = new System.Drawing.Point(136, 358);
                        this.Print.Name = "Print";
                        this.Print.Size = new System.Drawing.Size(33, 33);
                        this.Print.TabIndex = 47;
                        this.Print.Click += new System.EventHandler(this.Print_Click);
                        // 
                        // pageSetupDialog1
                        // 
                        this.pageSetupDialog1.Document = this.printDocument1;
                        // 
                        // printDocument1
                        // 
                        this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
                        // 
                        // printDialog1
                        // 
                        this.printDialog1.Document = this.printDocument1;
                        // 
                        // printPreviewDialog1
                        // 
                        this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
                        this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
                        this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
                        this.printPreviewDialog1.Document = this.printDocument1;
                        this.printPreviewDialog1.Enabled = true;
                        this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
                        this.printPreviewDialog1.Name = "printPreviewDialog1";
                        this.printPreviewDialog1.Visible = false;
                        // 
                        // Form7
                        // 
                        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
                        this.BackColor = System.Drawing.Color.WhiteSmoke;
                        this.ClientSize = new System.Drawing.Size(618, 399);
                        this.Controls.Add(this.PrintSet);
                        this.Controls.Add(this.PrintP);
                        this.Controls.Add(this.Print);
                        this.Controls.Add(this.grid1);
                        this.Controls.Add(this.OK);
                        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
                        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
                        this.MaximizeBox = false;
                        this.MinimizeBox = false;
                        this.Name = "Form7";
                        this.ShowInTaskbar = false;
                        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                        this.Text = "Extrema [F1 for Help]";
                        this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form7_Paint);
                        this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Disposes the grid before closing, so nothing may touch grid1 after this handler runs.
		/// </summary>
		private void OK_Click(object sender, System.EventArgs e)
		{
			grid1.Dispose();
			this.Close();
		}

		// BuildSettingsPath
		// -----------------
		private string BuildSettingsPath()
		{
			// Builds the common application data path plus a fixed two-level subfolder and creates
			// that folder if needed. On any failure it returns an empty string instead of
			// throwing.
			string l_pName;
			
			try
			{
				// CommonApplicationData is the machine-wide folder shared by all users, such as
				// C:\ProgramData on current Windows; the fixed subfolder is appended with a
				// leading backslash.
				l_pName = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            	l_pName += @"\Jennings\Metar";

				// CreateDirectory also creates any missing parent folders, so one call is enough
				// for both levels.
				if (!(Directory.Exists(l_pName)))
				      Directory.CreateDirectory(l_pName);
			}
			catch (Exception e)
			{
				// Failures are logged and the path is emptied. With an empty path, LoadExtrema
				// then asks for files such as "\extremaLTY.xml", which read as root-relative
				// paths.
				LogFile.MetLogStream.MetLog(e.ToString());
				l_pName = "";
			}

			return l_pName;
		} // BuildSettingsPath

        public void FirstEntryPoint()
        {

        }

        #region Files -> Load

        // LoadYear
        // ----
		private void LoadYear()
		{
            // The year file fills columns 2 and 3.
            LoadExtrema("extremaLTY", "year");
		} // LoadYear

        // LoadMonth
        // ----
		private void LoadMonth()
		{
            // The month file fills columns 6 and 7.
            LoadExtrema("extremaLTM", "month");
		} // LoadMonth

        // LoadWeek
        // ----
		private void LoadWeek()
		{
            // The week file fills columns 10 and 11.
            LoadExtrema("extremaLTW", "week");
		} // LoadWeek

        // LoadExtrema
        // -----------
			private void LoadExtrema(string fileName, string Dateload)
			{
				// All 32 slots start as "N/A", so any element missing from the file, or a file
				// that cannot be read at all, shows "N/A" in the grid.
				string currentTemperature = "N/A";
				string currentTemperatureDate = "N/A";
				string currentDewPoint = "N/A";
				string currentDewPointDate = "N/A";
				string currentRelativeHumidity = "N/A";
				string currentRelativeHumidityDate = "N/A";
				string currentBarometricPressure = "N/A";
				string currentBarometricPressureDate = "N/A";
				string currentWindSpeed = "N/A";
				string currentWindSpeedDate = "N/A";
				string currentWindGusts = "N/A";
				string currentWindGustsDate = "N/A";
				string currentHeatIndex = "N/A";
				string currentHeatIndexDate = "N/A";
				string currentWindChill = "N/A";
				string currentWindChillDate = "N/A";

				string lowTemperature = "N/A";
				string lowTemperatureDate = "N/A";
				string lowDewPoint = "N/A";
				string lowDewPointDate = "N/A";
				string lowRelativeHumidity = "N/A";
				string lowRelativeHumidityDate = "N/A";
				string lowBarometricPressure = "N/A";
				string lowBarometricPressureDate = "N/A";
				string lowWindSpeed = "N/A";
				string lowWindSpeedDate = "N/A";
				string lowWindGusts = "N/A";
				string lowWindGustsDate = "N/A";
				string lowHeatIndex = "N/A";
				string lowHeatIndexDate = "N/A";
				string lowWindChill = "N/A";
				string lowWindChillDate = "N/A";

				// Kept null until construction succeeds, so the close check after the catch works
				// even when the reader could not be created.
				XmlTextReader reader = null;
				try
				{
					//load the Xml document with the xmlreader
					reader = new XmlTextReader(m_settingsPath + @"\" + fileName + ".xml");
					//make sure that whitespace is stripped when we read
					reader.WhitespaceHandling = WhitespaceHandling.None;
					// With no resolver, external references such as DTDs or external entities in
					// the file are not fetched.
					reader.XmlResolver = null;
					// Holds the name of the most recent start element; each text node is routed by
					// this name. For example, <Temperature>72</Temperature> sets name to
					// "Temperature", and the text "72" then goes into currentTemperature. Wrapper
					// elements that have no text of their own never match a case. If an element
					// appears twice, the last text wins.
					string name = null;
					//read the xml file one node at a time
					while (reader.Read())
					{
						//since reader.Read returns public constant type nodetype
						//you can test the reader to see what node type it is positioned on.
						if (reader.NodeType == XmlNodeType.Element)
						{

							//if the current node is an open element node
							//retrieve the name of the element for future reference
							name = reader.Name;
						}

						else if (reader.NodeType == XmlNodeType.Text)
						{
							//if the node is a text node add the names using the value of the
							//text node.
							switch (name)
							{
								// A literal "N/A" in the file is skipped, which leaves the default
								// "N/A" in place, so the shown result is the same either way.
								case "Temperature":
									if (reader.Value != "N/A")
										currentTemperature = reader.Value;
									break;
								case "TemperatureDate":
									if (reader.Value != "N/A")
										currentTemperatureDate = reader.Value;
									break;
								case "DewPoint":
									if (reader.Value != "N/A")
										currentDewPoint = reader.Value;
									break;
								case "DewPointDate":
									if (reader.Value != "N/A")
										currentDewPointDate = reader.Value;
									break;
								case "RelativeHumidity":
									if (reader.Value != "N/A")
										currentRelativeHumidity = reader.Value;
									break;
								case "RelativeHumidityDate":
									if (reader.Value != "N/A")
										currentRelativeHumidityDate = reader.Value;
									break;
								// Pressure text is copied without the "N/A" check; since the
								// default is also "N/A", the displayed outcome for such a value is
								// unchanged.
								case "BarometricPressure":
									currentBarometricPressure = reader.Value;
									break;
								case "BarometricPressureDate":
									currentBarometricPressureDate = reader.Value;
									break;
								case "WindSpeed":
									if (reader.Value != "N/A")
										currentWindSpeed = reader.Value;
									break;
								case "WindSpeedDate":
									if (reader.Value != "N/A")
										currentWindSpeedDate = reader.Value;
									break;
								case "WindGusts":
									if (reader.Value != "N/A")
										currentWindGusts = reader.Value;
									break;
								case "WindGustsDate":
									if (reader.Value != "N/A")
										currentWindGustsDate = reader.Value;
									break;
								case "HeatIndex":
									if (reader.Value != "N/A")
										currentHeatIndex = reader.Value;
									break;
								case "HeatIndexDate":
									if (reader.Value != "N/A")
										currentHeatIndexDate = reader.Value;
									break;
								case "WindChill":
									if (reader.Value != "N/A")
										currentWindChill = reader.Value;
									break;
								case "WindChillDate":
									if (reader.Value != "N/A")
										currentWindChillDate = reader.Value;
									break;

								// Element names ending in "L" or "LDate" feed the low-value slots,
								// which are written to the even grid rows.
								case "TemperatureL":
									if (reader.Value != "N/A")
										lowTemperature = reader.Value;
									break;
								case "TemperatureLDate":
									if (reader.Value != "N/A")
										lowTemperatureDate = reader.Value;
									break;
								case "DewPointL":
									if (reader.Value != "N/A")
										lowDewPoint = reader.Value;
									break;
								case "DewPointLDate":
									if (reader.Value != "N/A")
										lowDewPointDate = reader.Value;
									break;
								case "RelativeHumidityL":
									if (reader.Value != "N/A")
										lowRelativeHumidity = reader.Value;
									break;
								case "RelativeHumidityLDate":
									if (reader.Value != "N/A")
										lowRelativeHumidityDate = reader.Value;
									break;
								case "BarometricPressureL":
									lowBarometricPressure = reader.Value;
									break;
								case "BarometricPressureLDate":
									lowBarometricPressureDate = reader.Value;
									break;
								case "WindSpeedL":
									if (reader.Value != "N/A")
										lowWindSpeedDate = reader.Value;
									break;
								case "WindSpeedLDate":
									if (reader.Value != "N/A")
										lowWindSpeed = reader.Value;
									break;
								case "WindGustsL":
									if (reader.Value != "N/A")
										lowWindGusts = reader.Value;
									break;
								case "WindGustsLDate":
									if (reader.Value != "N/A")
										lowWindGustsDate = reader.Value;
									break;
								case "HeatIndexL":
									if (reader.Value != "N/A")
										lowHeatIndex = reader.Value;
									break;
								case "HeatIndexLDate":
									if (reader.Value != "N/A")
										lowHeatIndexDate = reader.Value;
									break;
								case "WindChillL":
									if (reader.Value != "N/A")
										lowWindChill = reader.Value;
									break;
								case "WindChillLDate":
									if (reader.Value != "N/A")
										lowWindChillDate = reader.Value;
									break;
							}
						}
					}
				}
				catch (Exception ex)
				{
					// Any read or parse error is logged. Values read before the failure are kept,
					// and the grid is still filled below, so a partly damaged file shows the
					// values that came before the error.
					LogFile.MetLogStream.MetLog(ex.ToString());
				}
				// Closing happens outside the try, so the file is released both after a full read
				// and after a logged failure.
				if (reader != null)
					//close the reader
					reader.Close();

				// Dateload chooses which column pair receives the values; a string other than
				// "year", "month" or "week" writes nothing, though the grid is still resized and
				// refreshed.
				switch(Dateload)
				{
					case "year":
						// High values go on odd rows in column 2, next to the "High" markers in
						// column 1.
						grid1[1,2] = new SourceGrid2.Cells.Real.Cell(currentTemperature);
						grid1[3,2] = new SourceGrid2.Cells.Real.Cell(currentDewPoint);
						grid1[5,2] = new SourceGrid2.Cells.Real.Cell(currentRelativeHumidity);
						grid1[7,2] = new SourceGrid2.Cells.Real.Cell(currentBarometricPressure);
						grid1[9,2] = new SourceGrid2.Cells.Real.Cell(currentWindSpeed);
						grid1[11,2] = new SourceGrid2.Cells.Real.Cell(currentWindGusts);
						grid1[13,2] = new SourceGrid2.Cells.Real.Cell(currentHeatIndex);
						grid1[15,2] = new SourceGrid2.Cells.Real.Cell(currentWindChill);
						
						// The time of each high goes in column 3 of the same row, for example
						// temperature in row 1.
						grid1[1,3] = new SourceGrid2.Cells.Real.Cell(currentTemperatureDate);
						grid1[3,3] = new SourceGrid2.Cells.Real.Cell(currentDewPointDate);
						grid1[5,3] = new SourceGrid2.Cells.Real.Cell(currentRelativeHumidityDate);
						grid1[7,3] = new SourceGrid2.Cells.Real.Cell(currentBarometricPressureDate);
						grid1[9,3] = new SourceGrid2.Cells.Real.Cell(currentWindSpeedDate);
						grid1[11,3] = new SourceGrid2.Cells.Real.Cell(currentWindGustsDate);
						grid1[13,3] = new SourceGrid2.Cells.Real.Cell(currentHeatIndexDate);
						grid1[15,3] = new SourceGrid2.Cells.Real.Cell(currentWindChillDate);

						// Low values go on the even row under each high, next to the "Low"
						// markers.
						grid1[2,2] = new SourceGrid2.Cells.Real.Cell(lowTemperature);
						grid1[4,2] = new SourceGrid2.Cells.Real.Cell(lowDewPoint);
						grid1[6,2] = new SourceGrid2.Cells.Real.Cell(lowRelativeHumidity);
						grid1[8,2] = new SourceGrid2.Cells.Real.Cell(lowBarometricPressure);
						grid1[10,2] = new SourceGrid2.Cells.Real.Cell(lowWindSpeedDate);
						grid1[12,2] = new SourceGrid2.Cells.Real.Cell(lowWindGusts);
						grid1[14,2] = new SourceGrid2.Cells.Real.Cell(lowHeatIndex);
						grid1[16,2] = new SourceGrid2.Cells.Real.Cell(lowWindChill);

						grid1[2,3] = new SourceGrid2.Cells.Real.Cell(lowTemperatureDate);
						grid1[4,3] = new SourceGrid2.Cells.Real.Cell(lowDewPointDate);
						grid1[6,3] = new SourceGrid2.Cells.Real.Cell(lowRelativeHumidityDate);
						grid1[8,3] = new SourceGrid2.Cells.Real.Cell(lowBarometricPressureDate);
						grid1[10,3] = new SourceGrid2.Cells.Real.Cell(lowWindSpeed);
						grid1[12,3] = new SourceGrid2.Cells.Real.Cell(lowWindGustsDate);
						grid1[14,3] = new SourceGrid2.Cells.Real.Cell(lowHeatIndexDate);
						grid1[16,3] = new SourceGrid2.Cells.Real.Cell(lowWindChillDate);
						break;

					// The month block uses the same rows, with values in column 6 and dates in
					// column 7.
					case "month":
						grid1[1,6] = new SourceGrid2.Cells.Real.Cell(currentTemperature);
						grid1[3,6] = new SourceGrid2.Cells.Real.Cell(currentDewPoint);
						grid1[5,6] = new SourceGrid2.Cells.Real.Cell(currentRelativeHumidity);
						grid1[7,6] = new SourceGrid2.Cells.Real.Cell(currentBarometricPressure);
						grid1[9,6] = new SourceGrid2.Cells.Real.Cell(currentWindSpeed);
						grid1[11,6] = new SourceGrid2.Cells.Real.Cell(currentWindGusts);
						grid1[13,6] = new SourceGrid2.Cells.Real.Cell(currentHeatIndex);
						grid1[15,6] = new SourceGrid2.Cells.Real.Cell(currentWindChill);

						grid1[1,7] = new SourceGrid2.Cells.Real.Cell(currentTemperatureDate);
						grid1[3,7] = new SourceGrid2.Cells.Real.Cell(currentDewPointDate);
						grid1[5,7] = new SourceGrid2.Cells.Real.Cell(currentRelativeHumidityDate);
						grid1[7,7] = new SourceGrid2.Cells.Real.Cell(currentBarometricPressureDate);
						grid1[9,7] = new SourceGrid2.Cells.Real.Cell(currentWindSpeedDate);
						grid1[11,7] = new SourceGrid2.Cells.Real.Cell(currentWindGustsDate);
						grid1[13,7] = new SourceGrid2.Cells.Real.Cell(currentHeatIndexDate);
						grid1[15,7] = new SourceGrid2.Cells.Real.Cell(currentWindChillDate);


						grid1[2,6] = new SourceGrid2.Cells.Real.Cell(lowTemperature);
						grid1[4,6] = new SourceGrid2.Cells.Real.Cell(lowDewPoint);
						grid1[6,6] = new SourceGrid2.Cells.Real.Cell(lowRelativeHumidity);
						grid1[8,6] = new SourceGrid2.Cells.Real.Cell(lowBarometricPressure);
						grid1[10,6] = new SourceGrid2.Cells.Real.Cell(lowWindSpeedDate);
						grid1[12,6] = new SourceGrid2.Cells.Real.Cell(lowWindGusts);
						grid1[14,6] = new SourceGrid2.Cells.Real.Cell(lowHeatIndex);
						grid1[16,6] = new SourceGrid2.Cells.Real.Cell(lowWindChill);

						grid1[2,7] = new SourceGrid2.Cells.Real.Cell(lowTemperatureDate);
						grid1[4,7] = new SourceGrid2.Cells.Real.Cell(lowDewPointDate);
						grid1[6,7] = new SourceGrid2.Cells.Real.Cell(lowRelativeHumidityDate);
						grid1[8,7] = new SourceGrid2.Cells.Real.Cell(lowBarometricPressureDate);
						grid1[10,7] = new SourceGrid2.Cells.Real.Cell(lowWindSpeed);
						grid1[12,7] = new SourceGrid2.Cells.Real.Cell(lowWindGustsDate);
						grid1[14,7] = new SourceGrid2.Cells.Real.Cell(lowHeatIndexDate);
						grid1[16,7] = new SourceGrid2.Cells.Real.Cell(lowWindChillDate);

						break;

					// The week block uses the same rows, with values in column 10 and dates in
					// column 11.
					case "week":
						grid1[1,10] = new SourceGrid2.Cells.Real.Cell(currentTemperature);
						grid1[3,10] = new SourceGrid2.Cells.Real.Cell(currentDewPoint);
						grid1[5,10] = new SourceGrid2.Cells.Real.Cell(currentRelativeHumidity);
						grid1[7,10] = new SourceGrid2.Cells.Real.Cell(currentBarometricPressure);
						grid1[9,10] = new SourceGrid2.Cells.Real.Cell(currentWindSpeed);
						grid1[11,10] = new SourceGrid2.Cells.Real.Cell(currentWindGusts);
						grid1[13,10] = new SourceGrid2.Cells.Real.Cell(currentHeatIndex);
						grid1[15,10] = new SourceGrid2.Cells.Real.Cell(currentWindChill);

						grid1[1,11] = new SourceGrid2.Cells.Real.Cell(currentTemperatureDate);
						grid1[3,11] = new SourceGrid2.Cells.Real.Cell(currentDewPointDate);
						grid1[5,11] = new SourceGrid2.Cells.Real.Cell(currentRelativeHumidityDate);
						grid1[7,11] = new SourceGrid2.Cells.Real.Cell(currentBarometricPressureDate);
						grid1[9,11] = new SourceGrid2.Cells.Real.Cell(currentWindSpeedDate);
						grid1[11,11] = new SourceGrid2.Cells.Real.Cell(currentWindGustsDate);
						grid1[13,11] = new SourceGrid2.Cells.Real.Cell(currentHeatIndexDate);
						grid1[15,11] = new SourceGrid2.Cells.Real.Cell(currentWindChillDate);


						grid1[2,10] = new SourceGrid2.Cells.Real.Cell(lowTemperature);
						grid1[4,10] = new SourceGrid2.Cells.Real.Cell(lowDewPoint);
						grid1[6,10] = new SourceGrid2.Cells.Real.Cell(lowRelativeHumidity);
						grid1[8,10] = new SourceGrid2.Cells.Real.Cell(lowBarometricPressure);
						grid1[10,10] = new SourceGrid2.Cells.Real.Cell(lowWindSpeedDate);
						grid1[12,10] = new SourceGrid2.Cells.Real.Cell(lowWindGusts);
						grid1[14,10] = new SourceGrid2.Cells.Real.Cell(lowHeatIndex);
						grid1[16,10] = new SourceGrid2.Cells.Real.Cell(lowWindChill);

						grid1[2,11] = new SourceGrid2.Cells.Real.Cell(lowTemperatureDate);
						grid1[4,11] = new SourceGrid2.Cells.Real.Cell(lowDewPointDate);
						grid1[6,11] = new SourceGrid2.Cells.Real.Cell(lowRelativeHumidityDate);
						grid1[8,11] = new SourceGrid2.Cells.Real.Cell(lowBarometricPressureDate);
						grid1[10,11] = new SourceGrid2.Cells.Real.Cell(lowWindSpeed);
						grid1[12,11] = new SourceGrid2.Cells.Real.Cell(lowWindGustsDate);
						grid1[14,11] = new SourceGrid2.Cells.Real.Cell(lowHeatIndexDate);
						grid1[16,11] = new SourceGrid2.Cells.Real.Cell(lowWindChillDate);
						break;
				}
				// Refits the columns to the new text and repaints, so values written after the
				// first AutoSizeAll in the constructor are not clipped.
				grid1.AutoSizeAll();
				grid1.Refresh();
			} // LoadExtrema

        #endregion

        #region Draw Round rectangle
        /// <summary>
        /// Builds a closed path of four straight edges joined by four quarter arcs whose bounding
        /// squares are 2×radius wide. It strokes the path with p, and fills it with b only when
        /// fill is true. With X=16, Y=355, width=540, height=41 and radius=8, the top-right arc's
        /// box starts at x 540 and runs 16 units to x 556, while the bottom arcs' boxes start at y
        /// 380.
        /// </summary>
        public void DrawRoundRect(Graphics g, Pen p, float X, float Y, float width, float height, float radius, bool fill, SolidBrush b)
        {
                System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();
                // Each arc begins where the previous edge left off, and GraphicsPath joins any gap
                // with a straight segment, so the outline stays continuous.
                gp.AddLine(X + radius, Y, X + width-(radius * 2), Y);
                gp.AddArc(X + width - (radius * 2), Y, radius * 2, radius * 2, 270, 90);
                gp.AddLine(X + width, Y + radius, X + width, Y + height - (radius * 2));
                gp.AddArc(X + width - (radius * 2), Y + height - (radius * 2), radius * 2, radius * 2, 0, 90);
                gp.AddLine(X + width - (radius * 2), Y + height, X + radius, Y + height);
                gp.AddArc(X, Y + height - (radius * 2), radius * 2, radius * 2, 90, 90);
                gp.AddLine(X, Y + height - (radius * 2), X, Y + radius);
                gp.AddArc(X, Y, radius * 2, radius * 2, 180, 90);
                gp.CloseFigure();
                // The outline is drawn before the fill, so a fill brush painted afterward covers
                // the inner half of the pen stroke.
                g.DrawPath(p, gp);

                if (fill) 
                {
                    g.FillPath(b, gp);
                }
                // Only the path is freed here; the pen and brush belong to the caller, which
                // disposes them.
                gp.Dispose();
        }
        #endregion

        #region Paint
        /// <summary>
        /// Draws the city heading, the "As of" line and a rounded frame behind the print buttons
        /// onto the form surface on every repaint; the grid paints itself.
        /// </summary>
        private void Form7_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
                Graphics g = e.Graphics;
                // ClearType with grid fitting applies to the heading text drawn below on this
                // Graphics.
                e.Graphics.TextRenderingHint=System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

                SolidBrush PaintBrush = new SolidBrush(System.Drawing.Color.Black);
                // Black at alpha 240, so the "As of" line renders slightly softer than the pure
                // black city name.
                SolidBrush b = new SolidBrush(System.Drawing.Color.FromArgb(240 , 0, 0, 0));

                // A using statement without braces covers only the next statement, so each font is
                // disposed right after its one DrawString.
                using (Font cityFont = new Font("Arial", 12, FontStyle.Bold))
                g.DrawString(Temperature.TemperatureForm.fullCityName, cityFont, PaintBrush, 13f, 5f);

                string temp = Temperature.TemperatureForm.reportTime;
                // Removes the report label so only the time text follows the "As of:" prefix; if
                // the prefix is absent, the string is left as it was.
                temp = temp.Replace("Reported Time:","");

                using (Font timeFont = new Font("Arial", 9))
                g.DrawString("As of: "+ temp , timeFont, b, 13f, 25f);


                // Round frame
                Pen myPenframe = new Pen(System.Drawing.Color.FromArgb(192, 192, 192), 4);
                // Light grey at alpha 100 gives a see-through fill, so the form background shows
                // through the frame.
                SolidBrush frame = new SolidBrush(System.Drawing.Color.FromArgb(100, 211, 211, 211));
                // The frame spans x 16 to 556 and y 355 to 396, which encloses the three print
                // buttons at x 40 to 169 and y 358 to 391. The OK button at x 568 falls outside
                // it.
                DrawRoundRect(g, myPenframe, 16f, 355f, 540f, 41f, 8, true, frame);
                myPenframe.Dispose();
                frame.Dispose();

                    // The two text brushes are freed here; the frame pen and brush were freed just
                    // above.
                    PaintBrush.Dispose();
                    b.Dispose();
        }
        #endregion

        #region Print Definition

        /// <summary>
        /// The print dialog shares printDocument1, so the printer chosen there is the one Print
        /// sends to.
        /// </summary>
        private void Print_Click(object sender, System.EventArgs e)
        {
                if(printDialog1.ShowDialog() == DialogResult.OK)
                {
                        // PrintPage never sets HasMorePages, so each print job produces exactly
                        // one page.
                        printDocument1.Print();
                }
        }

        /// <summary>
        /// Shows the same document a print would produce, in a 640 by 480 window placed at (20,
        /// 20).
        /// </summary>
        private void PrintP_Click(object sender, System.EventArgs e)
        {
                printPreviewDialog1.Document = printDocument1;			
                printPreviewDialog1.SetBounds(20,20,640,480);
                // A zoom of 1 shows the page at 100 percent rather than fitted to the window.
                printPreviewDialog1.PrintPreviewControl.Zoom= 1;
                printPreviewDialog1.ShowDialog();
        }

        /// <summary>
        /// Copies the four margins only when the user confirms page setup; on cancel the document's
        /// margins stay as they were.
        /// </summary>
        private void PrintSet_Click(object sender, System.EventArgs e)
        {
                if (pageSetupDialog1.ShowDialog() == DialogResult.OK) 
                {
                        // The margins go onto PrinterSettings.DefaultPageSettings because that is
                        // what printDocument1_PrintPage reads, not the per-page settings passed
                        // with the event.
                        printDocument1.PrinterSettings.DefaultPageSettings.Margins.Right = pageSetupDialog1.PageSettings.Margins.Right;
                        printDocument1.PrinterSettings.DefaultPageSettings.Margins.Left = pageSetupDialog1.PageSettings.Margins.Left;
                        printDocument1.PrinterSettings.DefaultPageSettings.Margins.Top = pageSetupDialog1.PageSettings.Margins.Top;
                        printDocument1.PrinterSettings.DefaultPageSettings.Margins.Bottom = pageSetupDialog1.PageSettings.Margins.Bottom;
                }
        }

        #endregion

        #region printDocument1

        /// <summary>
        /// Draws the whole table by hand from the grid's cell text, at fixed offsets from the left
        /// and top margins, on a single page.
        /// </summary>
        private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
                // The document name is what print queues and dialogs show for this job.
                printDocument1.DocumentName="MetWeather v1.1 Extrema";
                e.Graphics.TextRenderingHint=System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                // Printer Graphics, PaperSize and Margins all use hundredths of an inch by
                // default, so every offset below is in those units. For example, Letter paper is
                // 850 wide; with the default 100 margins, full-width rules run from x 100 to x
                // 750.
                int width = printDocument1.PrinterSettings.DefaultPageSettings.PaperSize.Width;
                int leftmargin =printDocument1.PrinterSettings.DefaultPageSettings.Margins.Left;
                int rightmargin =printDocument1.PrinterSettings.DefaultPageSettings.Margins.Right;
                int topmargin =printDocument1.PrinterSettings.DefaultPageSettings.Margins.Top;
                int bottommargin =printDocument1.PrinterSettings.DefaultPageSettings.Margins.Bottom;
                int height = printDocument1.PrinterSettings.DefaultPageSettings.PaperSize.Height;
                // Title at top+15, with the "As of" line at top+40 below it.
                e.Graphics.DrawString(Temperature.TemperatureForm.fullCityName +": Extrema", new Font("Arial", 14, FontStyle.Bold), Brushes.Firebrick, leftmargin, topmargin+15);

                string temp = Temperature.TemperatureForm.reportTime;
                temp = temp.Replace("Reported Time:","");

                e.Graphics.DrawString("As of: "+ temp , new Font("Arial", 12, FontStyle.Bold), Brushes.Black, leftmargin, topmargin+40);

                #region Define colors
                // A thin grey rule under a thicker dark blue one frames the title, and a grey pen
                // draws the table lines.
                Pen mmPen = new Pen(System.Drawing.Color.Gray, 1);
                Pen cm25Pen = new Pen(System.Drawing.Color.MidnightBlue, 2);
                Pen cmPen = new Pen(Brushes.Gray, 1);
                SolidBrush colHdrsBrush = new SolidBrush(System.Drawing.Color.FromArgb(250, 235, 215));
                SolidBrush currentBrush = new SolidBrush(System.Drawing.Color.FromArgb(229, 250, 229));
                SolidBrush highBrush = new SolidBrush(System.Drawing.Color.MistyRose);
                SolidBrush lowBrush = new SolidBrush(System.Drawing.Color.Lavender);
                SolidBrush datesBrush = new SolidBrush(System.Drawing.Color.FromArgb(240, 240, 240));
                #endregion

                // A double rule across the printable width sits at top+90 and top+94, under the
                // "As of" line.
                e.Graphics.DrawLine(cm25Pen, leftmargin, topmargin+90, width-rightmargin, topmargin+90);
                e.Graphics.DrawLine(mmPen, leftmargin, topmargin+94, width-rightmargin, topmargin+94);

                // Narrow grey strips at +265 and +430 separate the year block from the month block
                // and the month block from the week block, across all 16 data rows (130 to 450).
                e.Graphics.FillRectangle(datesBrush, leftmargin+265, topmargin+130, 10, 320);
                e.Graphics.FillRectangle(datesBrush, leftmargin+430, topmargin+130, 10, 320);

                // Green bands start at top+130, 210, 290 and 370, and each is 40 high, so each
                // covers one two-row pair. These match the shaded pairs in the on-screen grid.
                e.Graphics.FillRectangle(currentBrush, leftmargin, topmargin+130, leftmargin+50, 40); 
                e.Graphics.FillRectangle(currentBrush, leftmargin, topmargin+210, leftmargin+50, 40); 
                e.Graphics.FillRectangle(currentBrush, leftmargin, topmargin+290, leftmargin+50, 40); 
                e.Graphics.FillRectangle(currentBrush, leftmargin, topmargin+370, leftmargin+50, 40); 

                // Year High cells start every 40 units from top+130. The Low fills below begin 20
                // lower, so each pair alternates rose then lavender.
                e.Graphics.FillRectangle(highBrush, leftmargin+150, topmargin+130, 40, 20); 
                e.Graphics.FillRectangle(highBrush, leftmargin+150, topmargin+170, 40, 20); 
                e.Graphics.FillRectangle(highBrush, leftmargin+150, topmargin+210, 40, 20); 
                e.Graphics.FillRectangle(highBrush, leftmargin+150, topmargin+250, 40, 20);
                e.Graphics.FillRectangle(highBrush, leftmargin+150, topmargin+290, 40, 20);  
                e.Graphics.FillRectangle(highBrush, leftmargin+150, topmargin+330, 40, 20); 
                e.Graphics.FillRectangle(highBrush, leftmargin+150, topmargin+370, 40, 20); 
                e.Graphics.FillRectangle(highBrush, leftmargin+150, topmargin+410, 40, 20); 

                e.Graphics.FillRectangle(lowBrush, leftmargin+150, topmargin+150, 40, 20);
                e.Graphics.FillRectangle(lowBrush, leftmargin+150, topmargin+190, 40, 20); 
                e.Graphics.FillRectangle(lowBrush, leftmargin+150, topmargin+230, 40, 20);  
                e.Graphics.FillRectangle(lowBrush, leftmargin+150, topmargin+270, 40, 20);  
                e.Graphics.FillRectangle(lowBrush, leftmargin+150, topmargin+310, 40, 20);  
                e.Graphics.FillRectangle(lowBrush, leftmargin+150, topmargin+350, 40, 20);  
                e.Graphics.FillRectangle(lowBrush, leftmargin+150, topmargin+390, 40, 20);  
                e.Graphics.FillRectangle(lowBrush, leftmargin+150, topmargin+430, 40, 20);        

                // The month block repeats the high/low fills at +275, 80 wide, up to the +355
                // divider.
                e.Graphics.FillRectangle(highBrush, leftmargin+275, topmargin+130, 80, 20); 
                e.Graphics.FillRectangle(highBrush, leftmargin+275, topmargin+170, 80, 20); 
                e.Graphics.FillRectangle(highBrush, leftmargin+275, topmargin+210, 80, 20); 
                e.Graphics.FillRectangle(highBrush, leftmargin+275, topmargin+250, 80, 20);
                e.Graphics.FillRectangle(highBrush, leftmargin+275, topmargin+290, 80, 20);  
                e.Graphics.FillRectangle(highBrush, leftmargin+275, topmargin+330, 80, 20); 
                e.Graphics.FillRectangle(highBrush, leftmargin+275, topmargin+370, 80, 20); 
                e.Graphics.FillRectangle(highBrush, leftmargin+275, topmargin+410, 80, 20); 

                e.Graphics.FillRectangle(lowBrush, leftmargin+275, topmargin+150, 80, 20);
                e.Graphics.FillRectangle(lowBrush, leftmargin+275, topmargin+190, 80, 20); 
                e.Graphics.FillRectangle(lowBrush, leftmargin+275, topmargin+230, 80, 20);  
                e.Graphics.FillRectangle(lowBrush, leftmargin+275, topmargin+270, 80, 20);  
                e.Graphics.FillRectangle(lowBrush, leftmargin+275, topmargin+310, 80, 20);  
                e.Graphics.FillRectangle(lowBrush, leftmargin+275, topmargin+350, 80, 20);  
                e.Graphics.FillRectangle(lowBrush, leftmargin+275, topmargin+390, 80, 20);  
                e.Graphics.FillRectangle(lowBrush, leftmargin+275, topmargin+430, 80, 20); 

                // The week block repeats them at +440, 85 wide, up to the +525 divider.
                e.Graphics.FillRectangle(highBrush, leftmargin+440, topmargin+130, 85, 20); 
                e.Graphics.FillRectangle(highBrush, leftmargin+440, topmargin+170, 85, 20); 
                e.Graphics.FillRectangle(highBrush, leftmargin+440, topmargin+210, 85, 20); 
                e.Graphics.FillRectangle(highBrush, leftmargin+440, topmargin+250, 85, 20);
                e.Graphics.FillRectangle(highBrush, leftmargin+440, topmargin+290, 85, 20);  
                e.Graphics.FillRectangle(highBrush, leftmargin+440, topmargin+330, 85, 20); 
                e.Graphics.FillRectangle(highBrush, leftmargin+440, topmargin+370, 85, 20); 
                e.Graphics.FillRectangle(highBrush, leftmargin+440, topmargin+410, 85, 20); 

                e.Graphics.FillRectangle(lowBrush, leftmargin+440, topmargin+150, 85, 20);
                e.Graphics.FillRectangle(lowBrush, leftmargin+440, topmargin+190, 85, 20); 
                e.Graphics.FillRectangle(lowBrush, leftmargin+440, topmargin+230, 85, 20);  
                e.Graphics.FillRectangle(lowBrush, leftmargin+440, topmargin+270, 85, 20);  
                e.Graphics.FillRectangle(lowBrush, leftmargin+440, topmargin+310, 85, 20);  
                e.Graphics.FillRectangle(lowBrush, leftmargin+440, topmargin+350, 85, 20);  
                e.Graphics.FillRectangle(lowBrush, leftmargin+440, topmargin+390, 85, 20);  
                e.Graphics.FillRectangle(lowBrush, leftmargin+440, topmargin+430, 85, 20);  

                // The header band runs from top+110 to top+130. The outer box is 340 high: 20 for
                // the header plus 16 rows of 20, ending at top+450.
                e.Graphics.FillRectangle(colHdrsBrush, leftmargin, topmargin+110, width - rightmargin-leftmargin, 20);  
                e.Graphics.DrawRectangle(cmPen, leftmargin, topmargin+110, width - rightmargin-leftmargin, 20);  
                e.Graphics.DrawRectangle(cmPen, leftmargin, topmargin+110, width - rightmargin-leftmargin, 340);  
                // The vertical lines are column edges. In each block they mark label or marker,
                // value, and date: 150/190/230 for the year, 275/355/395 for the month and
                // 440/525/565 for the week, with 265/275 and 430/440 edging the grey strips.
                e.Graphics.DrawLine(cmPen, leftmargin+150, topmargin+110, leftmargin+150, topmargin+450);   //vertical1
                e.Graphics.DrawLine(cmPen, leftmargin+190, topmargin+110, leftmargin+190, topmargin+450); 
                e.Graphics.DrawLine(cmPen, leftmargin+230, topmargin+110, leftmargin+230, topmargin+450); 
                e.Graphics.DrawLine(cmPen, leftmargin+265, topmargin+110, leftmargin+265, topmargin+450); 
                e.Graphics.DrawLine(cmPen, leftmargin+275, topmargin+110, leftmargin+275, topmargin+450); 
                e.Graphics.DrawLine(cmPen, leftmargin+355, topmargin+110, leftmargin+355, topmargin+450); 
                e.Graphics.DrawLine(cmPen, leftmargin+395, topmargin+110, leftmargin+395, topmargin+450); 
                e.Graphics.DrawLine(cmPen, leftmargin+430, topmargin+110, leftmargin+430, topmargin+450); 
                e.Graphics.DrawLine(cmPen, leftmargin+440, topmargin+110, leftmargin+440, topmargin+450); 
                e.Graphics.DrawLine(cmPen, leftmargin+525, topmargin+110, leftmargin+525, topmargin+450); 
                e.Graphics.DrawLine(cmPen, leftmargin+565, topmargin+110, leftmargin+565, topmargin+450); 

                // Horizontal rules every 20 units from top+150 to top+430 split the 16 data rows;
                // top+130 is the header's bottom edge.
                e.Graphics.DrawLine(cmPen, leftmargin, topmargin+150, width - rightmargin, topmargin+150);  //horizontal1
                e.Graphics.DrawLine(cmPen, leftmargin, topmargin+170, width - rightmargin, topmargin+170);  //horizontal1
                e.Graphics.DrawLine(cmPen, leftmargin, topmargin+190, width - rightmargin, topmargin+190);  //horizontal1
                e.Graphics.DrawLine(cmPen, leftmargin, topmargin+210, width - rightmargin, topmargin+210);  //horizontal2
                e.Graphics.DrawLine(cmPen, leftmargin, topmargin+230, width - rightmargin, topmargin+230);  //horizontal2
                e.Graphics.DrawLine(cmPen, leftmargin, topmargin+250, width - rightmargin, topmargin+250);  //horizontal2
                e.Graphics.DrawLine(cmPen, leftmargin, topmargin+270, width - rightmargin, topmargin+270);  //horizontal3
                e.Graphics.DrawLine(cmPen, leftmargin, topmargin+290, width - rightmargin, topmargin+290);  //horizontal3
                e.Graphics.DrawLine(cmPen, leftmargin, topmargin+310, width - rightmargin, topmargin+310);  //horizontal3
                e.Graphics.DrawLine(cmPen, leftmargin, topmargin+330, width - rightmargin, topmargin+330);  //horizontal4
                e.Graphics.DrawLine(cmPen, leftmargin, topmargin+350, width - rightmargin, topmargin+350);  //horizontal4
                e.Graphics.DrawLine(cmPen, leftmargin, topmargin+370, width - rightmargin, topmargin+370);  //horizontal4
                e.Graphics.DrawLine(cmPen, leftmargin, topmargin+390, width - rightmargin, topmargin+390);  	//Extrema
                e.Graphics.DrawLine(cmPen, leftmargin, topmargin+410, width - rightmargin, topmargin+410);  	//Extrema
                e.Graphics.DrawLine(cmPen, leftmargin, topmargin+430, width - rightmargin, topmargin+430);  	//Extrema
                
                // Data cells print in 8-point regular and headers in 10-point bold, close to the
                // on-screen grid.
                Font cm10Font = new System.Drawing.Font("Microsoft Sans Serif", 8, FontStyle.Regular);
                Font cm9Font = new System.Drawing.Font("Arial", 10, FontStyle.Bold);

                SolidBrush blackBrush = new SolidBrush(Color.Black);
                SolidBrush greyBrush = new SolidBrush(Color.DimGray);

                // Header text sits at top+112, just inside the header band, with each block title
                // over its marker column.
                e.Graphics.DrawString(grid1[0, 0].ToString(), cm9Font, greyBrush, leftmargin+1, topmargin+112);
                e.Graphics.DrawString(grid1[0, 1].ToString(), cm9Font, greyBrush, leftmargin+151, topmargin+112);
                e.Graphics.DrawString(grid1[0, 5].ToString(), cm9Font, greyBrush, leftmargin+276, topmargin+112);
                e.Graphics.DrawString(grid1[0, 9].ToString(), cm9Font, greyBrush, leftmargin+441, topmargin+112);

                // Each cell prints at y = top + 134 + (row − 1) × 20 and at x one unit right of
                // its column's left line. For example, row 9 lands at top+294, and column 6 (month
                // value) at left+356, beside the line at +355.
                e.Graphics.DrawString(grid1[1,  0].ToString(), cm10Font, blackBrush, leftmargin+1, topmargin+134);
                e.Graphics.DrawString(grid1[1,  1].ToString(), cm10Font, blackBrush, leftmargin+151, topmargin+134);
                e.Graphics.DrawString(grid1[1,  2].ToString(), cm10Font, blackBrush, leftmargin+191, topmargin+134);
                e.Graphics.DrawString(grid1[1,  3].ToString(), cm10Font, blackBrush, leftmargin+231, topmargin+134);	
                e.Graphics.DrawString(grid1[2,  0].ToString(), cm10Font, blackBrush, leftmargin+1, topmargin+154);  
                e.Graphics.DrawString(grid1[2,  1].ToString(), cm10Font, blackBrush, leftmargin+151, topmargin+154);
                e.Graphics.DrawString(grid1[2,  2].ToString(), cm10Font, blackBrush, leftmargin+191, topmargin+154);
                e.Graphics.DrawString(grid1[2,  3].ToString(), cm10Font, blackBrush, leftmargin+231, topmargin+154);
                e.Graphics.DrawString(grid1[1,  5].ToString(), cm10Font, blackBrush, leftmargin+276, topmargin+134);
                e.Graphics.DrawString(grid1[1,  6].ToString(), cm10Font, blackBrush, leftmargin+356, topmargin+134);
                e.Graphics.DrawString(grid1[1,  7].ToString(), cm10Font, blackBrush, leftmargin+396, topmargin+134);
                e.Graphics.DrawString(grid1[1,  9].ToString(), cm10Font, blackBrush, leftmargin+441, topmargin+134);
                e.Graphics.DrawString(grid1[1, 10].ToString(), cm10Font, blackBrush, leftmargin+526, topmargin+134);
                e.Graphics.DrawString(grid1[1, 11].ToString(), cm10Font, blackBrush, leftmargin+566, topmargin+134);	
                e.Graphics.DrawString(grid1[2,  5].ToString(), cm10Font, blackBrush, leftmargin+276, topmargin+154);  
                e.Graphics.DrawString(grid1[2,  6].ToString(), cm10Font, blackBrush, leftmargin+356, topmargin+154);  
                e.Graphics.DrawString(grid1[2,  7].ToString(), cm10Font, blackBrush, leftmargin+396, topmargin+154);  
                e.Graphics.DrawString(grid1[2,  9].ToString(), cm10Font, blackBrush, leftmargin+441, topmargin+154);  
                e.Graphics.DrawString(grid1[2, 10].ToString(), cm10Font, blackBrush, leftmargin+526, topmargin+154);
                e.Graphics.DrawString(grid1[2, 11].ToString(), cm10Font, blackBrush, leftmargin+566, topmargin+154);

                // Dew point is rows 3 and 4 at top+174 and top+194, all twelve columns.
                e.Graphics.DrawString(grid1[3,  0].ToString(), cm10Font, blackBrush, leftmargin+1, topmargin+174);  
                e.Graphics.DrawString(grid1[3,  1].ToString(), cm10Font, blackBrush, leftmargin+151, topmargin+174);
                e.Graphics.DrawString(grid1[3,  2].ToString(), cm10Font, blackBrush, leftmargin+191, topmargin+174);
                e.Graphics.DrawString(grid1[3,  3].ToString(), cm10Font, blackBrush, leftmargin+231, topmargin+174);
                e.Graphics.DrawString(grid1[4,  0].ToString(), cm10Font, blackBrush, leftmargin+1, topmargin+194);  
                e.Graphics.DrawString(grid1[4,  1].ToString(), cm10Font, blackBrush, leftmargin+151, topmargin+194);
                e.Graphics.DrawString(grid1[4,  2].ToString(), cm10Font, blackBrush, leftmargin+191, topmargin+194);
                e.Graphics.DrawString(grid1[4,  3].ToString(), cm10Font, blackBrush, leftmargin+231, topmargin+194);
                e.Graphics.DrawString(grid1[3,  5].ToString(), cm10Font, blackBrush, leftmargin+276, topmargin+174);  
                e.Graphics.DrawString(grid1[3,  6].ToString(), cm10Font, blackBrush, leftmargin+356, topmargin+174);  
                e.Graphics.DrawString(grid1[3,  7].ToString(), cm10Font, blackBrush, leftmargin+396, topmargin+174);  
                e.Graphics.DrawString(grid1[3,  9].ToString(), cm10Font, blackBrush, leftmargin+441, topmargin+174);  
                e.Graphics.DrawString(grid1[3, 10].ToString(), cm10Font, blackBrush, leftmargin+526, topmargin+174);
                e.Graphics.DrawString(grid1[3, 11].ToString(), cm10Font, blackBrush, leftmargin+566, topmargin+174);
                e.Graphics.DrawString(grid1[4,  5].ToString(), cm10Font, blackBrush, leftmargin+276, topmargin+194);  
                e.Graphics.DrawString(grid1[4,  6].ToString(), cm10Font, blackBrush, leftmargin+356, topmargin+194);  
                e.Graphics.DrawString(grid1[4,  7].ToString(), cm10Font, blackBrush, leftmargin+396, topmargin+194);  
                e.Graphics.DrawString(grid1[4,  9].ToString(), cm10Font, blackBrush, leftmargin+441, topmargin+194);  
                e.Graphics.DrawString(grid1[4, 10].ToString(), cm10Font, blackBrush, leftmargin+526, topmargin+194);
                e.Graphics.DrawString(grid1[4, 11].ToString(), cm10Font, blackBrush, leftmargin+566, topmargin+194);

                // Relative humidity is rows 5 and 6 at top+214 and top+234.
                e.Graphics.DrawString(grid1[5,  0].ToString(), cm10Font, blackBrush, leftmargin+1, topmargin+214);  
                e.Graphics.DrawString(grid1[5,  1].ToString(), cm10Font, blackBrush, leftmargin+151, topmargin+214);
                e.Graphics.DrawString(grid1[5,  2].ToString(), cm10Font, blackBrush, leftmargin+191, topmargin+214);
                e.Graphics.DrawString(grid1[5,  3].ToString(), cm10Font, blackBrush, leftmargin+231, topmargin+214);
                e.Graphics.DrawString(grid1[6,  0].ToString(), cm10Font, blackBrush, leftmargin+1, topmargin+234);  
                e.Graphics.DrawString(grid1[6,  1].ToString(), cm10Font, blackBrush, leftmargin+151, topmargin+234);
                e.Graphics.DrawString(grid1[6,  2].ToString(), cm10Font, blackBrush, leftmargin+191, topmargin+234);
                e.Graphics.DrawString(grid1[6,  3].ToString(), cm10Font, blackBrush, leftmargin+231, topmargin+234);
                e.Graphics.DrawString(grid1[5,  5].ToString(), cm10Font, blackBrush, leftmargin+276, topmargin+214);  
                e.Graphics.DrawString(grid1[5,  6].ToString(), cm10Font, blackBrush, leftmargin+356, topmargin+214);  
                e.Graphics.DrawString(grid1[5,  7].ToString(), cm10Font, blackBrush, leftmargin+396, topmargin+214);  
                e.Graphics.DrawString(grid1[5,  9].ToString(), cm10Font, blackBrush, leftmargin+441, topmargin+214);  
                e.Graphics.DrawString(grid1[5, 10].ToString(), cm10Font, blackBrush, leftmargin+526, topmargin+214);
                e.Graphics.DrawString(grid1[5, 11].ToString(), cm10Font, blackBrush, leftmargin+566, topmargin+214);
                e.Graphics.DrawString(grid1[6,  5].ToString(), cm10Font, blackBrush, leftmargin+276, topmargin+234);  
                e.Graphics.DrawString(grid1[6,  6].ToString(), cm10Font, blackBrush, leftmargin+356, topmargin+234);  
                e.Graphics.DrawString(grid1[6,  7].ToString(), cm10Font, blackBrush, leftmargin+396, topmargin+234);  
                e.Graphics.DrawString(grid1[6,  9].ToString(), cm10Font, blackBrush, leftmargin+441, topmargin+234);  
                e.Graphics.DrawString(grid1[6, 10].ToString(), cm10Font, blackBrush, leftmargin+526, topmargin+234);
                e.Graphics.DrawString(grid1[6, 11].ToString(), cm10Font, blackBrush, leftmargin+566, topmargin+234);

                // Barometric pressure is rows 7 and 8 at top+254 and top+274.
                e.Graphics.DrawString(grid1[7,  0].ToString(), cm10Font, blackBrush, leftmargin+1, topmargin+254);  
                e.Graphics.DrawString(grid1[7,  1].ToString(), cm10Font, blackBrush, leftmargin+151, topmargin+254);
                e.Graphics.DrawString(grid1[7,  2].ToString(), cm10Font, blackBrush, leftmargin+191, topmargin+254);
                e.Graphics.DrawString(grid1[7,  3].ToString(), cm10Font, blackBrush, leftmargin+231, topmargin+254);
                e.Graphics.DrawString(grid1[8,  0].ToString(), cm10Font, blackBrush, leftmargin+1, topmargin+274);  
                e.Graphics.DrawString(grid1[8,  1].ToString(), cm10Font, blackBrush, leftmargin+151, topmargin+274);
                e.Graphics.DrawString(grid1[8,  2].ToString(), cm10Font, blackBrush, leftmargin+191, topmargin+274);
                e.Graphics.DrawString(grid1[8,  3].ToString(), cm10Font, blackBrush, leftmargin+231, topmargin+274);
                e.Graphics.DrawString(grid1[7,  5].ToString(), cm10Font, blackBrush, leftmargin+276, topmargin+254);  
                e.Graphics.DrawString(grid1[7,  6].ToString(), cm10Font, blackBrush, leftmargin+356, topmargin+254);  
                e.Graphics.DrawString(grid1[7,  7].ToString(), cm10Font, blackBrush, leftmargin+396, topmargin+254);  
                e.Graphics.DrawString(grid1[7,  9].ToString(), cm10Font, blackBrush, leftmargin+441, topmargin+254);  
                e.Graphics.DrawString(grid1[7, 10].ToString(), cm10Font, blackBrush, leftmargin+526, topmargin+254);
                e.Graphics.DrawString(grid1[7, 11].ToString(), cm10Font, blackBrush, leftmargin+566, topmargin+254);
                e.Graphics.DrawString(grid1[8,  5].ToString(), cm10Font, blackBrush, leftmargin+276, topmargin+274);  
                e.Graphics.DrawString(grid1[8,  6].ToString(), cm10Font, blackBrush, leftmargin+356, topmargin+274);  
                e.Graphics.DrawString(grid1[8,  7].ToString(), cm10Font, blackBrush, leftmargin+396, topmargin+274);  
                e.Graphics.DrawString(grid1[8,  9].ToString(), cm10Font, blackBrush, leftmargin+441, topmargin+274);  
                e.Graphics.DrawString(grid1[8, 10].ToString(), cm10Font, blackBrush, leftmargin+526, topmargin+274);
                e.Graphics.DrawString(grid1[8, 11].ToString(), cm10Font, blackBrush, leftmargin+566, topmargin+274);

                // Wind speed is rows 9 and 10 at top+294 and top+314.
                e.Graphics.DrawString(grid1[9,  0].ToString(), cm10Font, blackBrush, leftmargin+1, topmargin+294);  
                e.Graphics.DrawString(grid1[9,  1].ToString(), cm10Font, blackBrush, leftmargin+151, topmargin+294);
                e.Graphics.DrawString(grid1[9,  2].ToString(), cm10Font, blackBrush, leftmargin+191, topmargin+294);
                e.Graphics.DrawString(grid1[9,  3].ToString(), cm10Font, blackBrush, leftmargin+231, topmargin+294);
                e.Graphics.DrawString(grid1[10,  0].ToString(), cm10Font, blackBrush, leftmargin+1, topmargin+314);  
                e.Graphics.DrawString(grid1[10,  1].ToString(), cm10Font, blackBrush, leftmargin+151, topmargin+314);
                e.Graphics.DrawString(grid1[10,  2].ToString(), cm10Font, blackBrush, leftmargin+191, topmargin+314);
                e.Graphics.DrawString(grid1[10,  3].ToString(), cm10Font, blackBrush, leftmargin+231, topmargin+314);
                e.Graphics.DrawString(grid1[9,  5].ToString(), cm10Font, blackBrush, leftmargin+276, topmargin+294);  
                e.Graphics.DrawString(grid1[9,  6].ToString(), cm10Font, blackBrush, leftmargin+356, topmargin+294);  
                e.Graphics.DrawString(grid1[9,  7].ToString(), cm10Font, blackBrush, leftmargin+396, topmargin+294);  
                e.Graphics.DrawString(grid1[9,  9].ToString(), cm10Font, blackBrush, leftmargin+441, topmargin+294);  
                e.Graphics.DrawString(grid1[9, 10].ToString(), cm10Font, blackBrush, leftmargin+526, topmargin+294);
                e.Graphics.DrawString(grid1[9, 11].ToString(), cm10Font, blackBrush, leftmargin+566, topmargin+294);
                e.Graphics.DrawString(grid1[10, 5].ToString(), cm10Font, blackBrush, leftmargin+276, topmargin+314);  
                e.Graphics.DrawString(grid1[10, 6].ToString(), cm10Font, blackBrush, leftmargin+356, topmargin+314);  
                e.Graphics.DrawString(grid1[10, 7].ToString(), cm10Font, blackBrush, leftmargin+396, topmargin+314);  
                e.Graphics.DrawString(grid1[10, 9].ToString(), cm10Font, blackBrush, leftmargin+441, topmargin+314);  
                e.Graphics.DrawString(grid1[10, 10].ToString(), cm10Font, blackBrush, leftmargin+526, topmargin+314);
                e.Graphics.DrawString(grid1[10, 11].ToString(), cm10Font, blackBrush, leftmargin+566, topmargin+314);

                // Wind gusts are rows 11 and 12 at top+334 and top+354.
                e.Graphics.DrawString(grid1[11,  0].ToString(), cm10Font, blackBrush, leftmargin+1, topmargin+334);  
                e.Graphics.DrawString(grid1[11,  1].ToString(), cm10Font, blackBrush, leftmargin+151, topmargin+334);
                e.Graphics.DrawString(grid1[11,  2].ToString(), cm10Font, blackBrush, leftmargin+191, topmargin+334);
                e.Graphics.DrawString(grid1[11,  3].ToString(), cm10Font, blackBrush, leftmargin+231, topmargin+334);
                e.Graphics.DrawString(grid1[12,  0].ToString(), cm10Font, blackBrush, leftmargin+1, topmargin+354);  
                e.Graphics.DrawString(grid1[12,  1].ToString(), cm10Font, blackBrush, leftmargin+151, topmargin+354);
                e.Graphics.DrawString(grid1[12,  2].ToString(), cm10Font, blackBrush, leftmargin+191, topmargin+354);
                e.Graphics.DrawString(grid1[12,  3].ToString(), cm10Font, blackBrush, leftmargin+231, topmargin+354);
                e.Graphics.DrawString(grid1[11,  5].ToString(), cm10Font, blackBrush, leftmargin+276, topmargin+334);  
                e.Graphics.DrawString(grid1[11,  6].ToString(), cm10Font, blackBrush, leftmargin+356, topmargin+334);  
                e.Graphics.DrawString(grid1[11,  7].ToString(), cm10Font, blackBrush, leftmargin+396, topmargin+334);  
                e.Graphics.DrawString(grid1[11,  9].ToString(), cm10Font, blackBrush, leftmargin+441, topmargin+334);  
                e.Graphics.DrawString(grid1[11, 10].ToString(), cm10Font, blackBrush, leftmargin+526, topmargin+334);
                e.Graphics.DrawString(grid1[11, 11].ToString(), cm10Font, blackBrush, leftmargin+566, topmargin+334);
                e.Graphics.DrawString(grid1[12, 5].ToString(), cm10Font, blackBrush, leftmargin+276, topmargin+354);  
                e.Graphics.DrawString(grid1[12, 6].ToString(), cm10Font, blackBrush, leftmargin+356, topmargin+354);  
                e.Graphics.DrawString(grid1[12, 7].ToString(), cm10Font, blackBrush, leftmargin+396, topmargin+354);  
                e.Graphics.DrawString(grid1[12, 9].ToString(), cm10Font, blackBrush, leftmargin+441, topmargin+354);  
                e.Graphics.DrawString(grid1[12, 10].ToString(), cm10Font, blackBrush, leftmargin+526, topmargin+354);
                e.Graphics.DrawString(grid1[12, 11].ToString(), cm10Font, blackBrush, leftmargin+566, topmargin+354);

                // Heat index is rows 13 and 14 at top+374 and top+394.
                e.Graphics.DrawString(grid1[13,  0].ToString(), cm10Font, blackBrush, leftmargin+1, topmargin+374);  
                e.Graphics.DrawString(grid1[13,  1].ToString(), cm10Font, blackBrush, leftmargin+151, topmargin+374);
                e.Graphics.DrawString(grid1[13,  2].ToString(), cm10Font, blackBrush, leftmargin+191, topmargin+374);
                e.Graphics.DrawString(grid1[13,  3].ToString(), cm10Font, blackBrush, leftmargin+231, topmargin+374);
                e.Graphics.DrawString(grid1[14,  0].ToString(), cm10Font, blackBrush, leftmargin+1, topmargin+394);  
                e.Graphics.DrawString(grid1[14,  1].ToString(), cm10Font, blackBrush, leftmargin+151, topmargin+394);
                e.Graphics.DrawString(grid1[14,  2].ToString(), cm10Font, blackBrush, leftmargin+191, topmargin+394);
                e.Graphics.DrawString(grid1[14,  3].ToString(), cm10Font, blackBrush, leftmargin+231, topmargin+394);
                e.Graphics.DrawString(grid1[13,  5].ToString(), cm10Font, blackBrush, leftmargin+276, topmargin+374);  
                e.Graphics.DrawString(grid1[13,  6].ToString(), cm10Font, blackBrush, leftmargin+356, topmargin+374);  
                e.Graphics.DrawString(grid1[13,  7].ToString(), cm10Font, blackBrush, leftmargin+396, topmargin+374);  
                e.Graphics.DrawString(grid1[13,  9].ToString(), cm10Font, blackBrush, leftmargin+441, topmargin+374);  
                e.Graphics.DrawString(grid1[13, 10].ToString(), cm10Font, blackBrush, leftmargin+526, topmargin+374);
                e.Graphics.DrawString(grid1[13, 11].ToString(), cm10Font, blackBrush, leftmargin+566, topmargin+374);
                e.Graphics.DrawString(grid1[14, 5].ToString(), cm10Font, blackBrush, leftmargin+276, topmargin+394);  
                e.Graphics.DrawString(grid1[14, 6].ToString(), cm10Font, blackBrush, leftmargin+356, topmargin+394);  
                e.Graphics.DrawString(grid1[14, 7].ToString(), cm10Font, blackBrush, leftmargin+396, topmargin+394);  
                e.Graphics.DrawString(grid1[14, 9].ToString(), cm10Font, blackBrush, leftmargin+441, topmargin+394);  
                e.Graphics.DrawString(grid1[14, 10].ToString(), cm10Font, blackBrush, leftmargin+526, topmargin+394);
                e.Graphics.DrawString(grid1[14, 11].ToString(), cm10Font, blackBrush, leftmargin+566, topmargin+394);

                // Wind chill is rows 15 and 16 at top+414 and top+434, the last band inside the
                // box that ends at top+450.
                e.Graphics.DrawString(grid1[15,  0].ToString(), cm10Font, blackBrush, leftmargin+1, topmargin+414);  
                e.Graphics.DrawString(grid1[15,  1].ToString(), cm10Font, blackBrush, leftmargin+151, topmargin+414);
                e.Graphics.DrawString(grid1[15,  2].ToString(), cm10Font, blackBrush, leftmargin+191, topmargin+414);
                e.Graphics.DrawString(grid1[15,  3].ToString(), cm10Font, blackBrush, leftmargin+231, topmargin+414);
                e.Graphics.DrawString(grid1[16,  0].ToString(), cm10Font, blackBrush, leftmargin+1, topmargin+434);  
                e.Graphics.DrawString(grid1[16,  1].ToString(), cm10Font, blackBrush, leftmargin+151, topmargin+434);
                e.Graphics.DrawString(grid1[16,  2].ToString(), cm10Font, blackBrush, leftmargin+191, topmargin+434);
                e.Graphics.DrawString(grid1[16,  3].ToString(), cm10Font, blackBrush, leftmargin+231, topmargin+434);
                e.Graphics.DrawString(grid1[15,  5].ToString(), cm10Font, blackBrush, leftmargin+276, topmargin+414);  
                e.Graphics.DrawString(grid1[15,  6].ToString(), cm10Font, blackBrush, leftmargin+356, topmargin+414);  
                e.Graphics.DrawString(grid1[15,  7].ToString(), cm10Font, blackBrush, leftmargin+396, topmargin+414);  
                e.Graphics.DrawString(grid1[15,  9].ToString(), cm10Font, blackBrush, leftmargin+441, topmargin+414);  
                e.Graphics.DrawString(grid1[15, 10].ToString(), cm10Font, blackBrush, leftmargin+526, topmargin+414);
                e.Graphics.DrawString(grid1[15, 11].ToString(), cm10Font, blackBrush, leftmargin+566, topmargin+414);
                e.Graphics.DrawString(grid1[16, 5].ToString(), cm10Font, blackBrush, leftmargin+276, topmargin+434);  
                e.Graphics.DrawString(grid1[16, 6].ToString(), cm10Font, blackBrush, leftmargin+356, topmargin+434);  
                e.Graphics.DrawString(grid1[16, 7].ToString(), cm10Font, blackBrush, leftmargin+396, topmargin+434);  
                e.Graphics.DrawString(grid1[16, 9].ToString(), cm10Font, blackBrush, leftmargin+441, topmargin+434);  
                e.Graphics.DrawString(grid1[16, 10].ToString(), cm10Font, blackBrush, leftmargin+526, topmargin+434);
                e.Graphics.DrawString(grid1[16, 11].ToString(), cm10Font, blackBrush, leftmargin+566, topmargin+434);

                // The pens, brushes and two fonts created in this handler are freed once the page
                // is drawn.
                mmPen.Dispose();
                cm25Pen.Dispose();
                cmPen.Dispose();
                colHdrsBrush.Dispose();
                blackBrush.Dispose();
                greyBrush.Dispose();
                currentBrush.Dispose();
                highBrush.Dispose();
                lowBrush.Dispose();
                datesBrush.Dispose();
                cm10Font.Dispose();
                cm9Font.Dispose();
        }
        #endregion

        /// <summary>
        /// Sets ClearType on the Graphics the grid passes with its Paint event; only text drawn
        /// with that Graphics after this handler runs uses the setting.
        /// </summary>
        private void grid1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
        }
	}
}
