/*
 * Event handlers for the temperature form's radar zoom slider, its pop-up dialogs, and printing.
 * The zoom slider turns its percentage into a scale factor and sizes a rectangle on the map image.
 * It stores that size in rectXsize and rectYsize, which the print handler reads later to draw the
 * same box. Each dialog handler clears TopMost while its modal window is open and restores it
 * afterwards if the Topmost box is checked. PrintSet_Click copies margins into printDocument1, and
 * printDocument1_PrintPage lays out one page from those margins, drawing the grid, map, sunrise
 * and twilight table, and header text at fixed offsets.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Net.Security;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using SourceGrid2;
using Microsoft.Win32;

namespace Temperature

	{
	public partial class TemperatureForm : System.Windows.Forms.Form
	{
		private void zoomLevelA_Scroll(object sender, System.EventArgs e)
		{
			// The slider value is shown as a percentage first, and only then is zoom replaced with
			// 100 divided by that value, so the scale factor gets smaller as the percentage grows.
			zoom = zoomLevelA.Value;
			zoomPercent.Text = zoom.ToString() + "%";	
			zoom = 100/zoom;

			// Without a map image none of the rectangle sizes can be worked out, but zooming is
			// still set and both views still repaint.
			if(imgCtrl.Image != null)
			{
				float mapSize = 142.96652f;  // Which is the width of the master map at Current Scale
			  	// Scale per image pixel, so that multiplying a pixel width by it gives a distance
			  	// in the master map's units.
			  	float curImgScale = mapSize / imgCtrl.Image.Width;
				
				// The divisor 106 is also used for the same scaling in printDocument1_PrintPage;
				// both places must use the same value or the printed box will not match the
				// screen.
				float imgPictW = imgCtrl.Image.Width/106f;
								
				// Width of rectagle size
				rectXsize = ((float)imgCtrl.Width/(float)imgCtrl.Image.Width)*(float)imgCtrl.Width*zoom;
				// Each rectangle side is (control size / image size) * control size * zoom. For
				// example, a 212-wide control showing a 424-wide image gives 0.5 * 212 * zoom =
				// 106 * zoom.
				rectYsize = ((float)imgCtrl.Height/(float)imgCtrl.Image.Height)*(float)imgCtrl.Height*zoom;
				float redRectW = (rectXsize * imgPictW);
				
				// Worked example: with a 106-pixel-wide image and control and a factor of 1,
				// rectXsize is 106, imgPictW is 1 and redRectW is 106. Multiplying by
				// 142.96652/106 and then by 2 gives about 285.93, which is shown as "285mi"
				// because the cast drops the fraction.
				float zoomfactor = (redRectW*curImgScale)*2;
				
				int zoomfactorI = (int)zoomfactor;
				zoomLabel.Text = zoomfactorI.ToString() + "mi"; 
				if(TemperatureLocRadar == true) 
				{

					// Sets a static flag on FormTool only when the radar location option is on;
					// this handler never clears it.
					MetWeather.FormTool.paintRadar = true;
				}
			}
		
			// The zooming flag is set before the refresh calls so that the paint code they trigger
			// can see it.
			zooming = true;
			imgCtrlZoom.Refresh();
			imgCtrl.Refresh();
		}		
		
		private void RadarCB_CheckStateChanged(object sender, System.EventArgs e)
		{			
				    // Saves settings first, then invalidates the zoom view so it repaints on the
				    // next paint cycle instead of right away.
				    SaveSettings();
				
			    imgCtrlZoom.Invalidate();
		}
		

		private void Animate_Click(object sender, System.EventArgs e)
		{
			// Turns TopMost off around the modal dialog so the new window can come in front of
			// this form, then turns it back on only if the Topmost box is still checked.
			MetWeather.Form3 f = new MetWeather.Form3();
			if(Topmost.Checked == true)
			{	
				this.TopMost = false; 
			}	
			f.ShowDialog();
			// A form shown with ShowDialog is hidden, not disposed, when it closes, so it is
			// disposed here by hand.
			f.Dispose();
			if(Topmost.Checked == true)
			{	
				this.TopMost = true; 
			}
		}
		
		private void NatLoop_Click(object sender, System.EventArgs e)
		{
			// Uses the same TopMost handling as Animate_Click around a different modal form.
			MetWeather.Form6 f = new MetWeather.Form6();
			if(Topmost.Checked == true)
			{	
				this.TopMost = false; 
			}	
			f.ShowDialog();
			f.Dispose();
			if(Topmost.Checked == true)
			{	
				this.TopMost = true; 
			}
		}
		
		private void Interface_Click(object sender, System.EventArgs e)
		{
			MetWeather.Form4 f = new MetWeather.Form4();
			if(Topmost.Checked == true)
			{	
				this.TopMost = false; 
			}	
			
			// The display panels, task bar window and settings are updated only when the dialog
			// returns OK; on any other result only TopMost is restored.
			if(f.ShowDialog() == DialogResult.OK)
			{
				
			// DataFace picks which of the three data views is visible: "G" shows the grid, "L" the
			// LCD background, "O" the orange background. Any other value leaves all three as they
			// were.
			if(DataFace == "G")
				{
				grid1.Show();	
				LCDBg.Hide();
				OrangeBG.Hide();
				grid1.Invalidate();
				}
				else if(DataFace == "L")
				{
				grid1.Hide();	
				LCDBg.Show();
				OrangeBG.Hide();
				LCDBg.Invalidate();
				}
				else if(DataFace == "O")
				{
				grid1.Hide();	
				LCDBg.Hide();
				OrangeBG.Show();
				OrangeBG.Invalidate();
				}
				// Added for TaskBar
				if(TemperatureLoc == true)
				{
					// These static FormTool flags are set before the tool window is created or
					// updated, so that it reads them when it is built or refreshed.
					MetWeather.FormTool.opacityChange = true;
					MetWeather.FormTool.closeThis = false;
				 	MetWeather.FormTool ft = null;
				 	
					if(TemperatureLocSm == false)
					{
						if(TemperatureLocRadar == true)
						{
							MetWeather.FormTool.paintRadar = true;
						}
							
					}
				 	// isOpen decides whether an existing tool window is updated or a new one is
				 	// created. isOpen is not changed in this handler.
				 	if(isOpen == true)
				 	{
				    	UpdateTaskBar();
				    }
				    else
				    {
				    	ft = new MetWeather.FormTool();
				   		ft.Show();
				    	// opacityChange is set again after Show, before UpdateTaskBar and Refresh
				    	// run on the new window.
				    	MetWeather.FormTool.opacityChange = true;
				    	UpdateTaskBar();
				   		ft.Refresh();
				    }	
				}
				else
				{
					// With the option off, FormTool is told through closeThis to close, and
					// UpdateTaskBar is still called so it can act on the flag.
					MetWeather.FormTool.closeThis = true;
				   	UpdateTaskBar();
				}
				this.Invalidate();
				// Settings are saved after the views and task bar are updated, so whatever the
				// dialog changed is kept.
				SaveSettings();
				if(Topmost.Checked == true)
					{	
						this.TopMost = true; 
					}	
			}
			else if(Topmost.Checked == true)
			{
				this.TopMost = true;
			}
		}
		
		
////////////
/// PRINTING FUNCTIONS
//////
		
		private void printD_Click(object sender, System.EventArgs e)
		{
		if(Topmost.Checked == true)
			{	
				this.TopMost = false; 
			}	
			// The document is printed only when the print dialog returns OK; cancelling skips
			// straight to restoring TopMost.
			DialogResult result = printDialog1.ShowDialog(this);
			if(result == DialogResult.OK)
			{
				printDocument1.Print();
				
			}
		if(Topmost.Checked == true)
			{	
				this.TopMost = true; 
			}
		}
		
		private void PrintSet_Click(object sender, System.EventArgs e)
		{
			// Only the four margins are copied into the document's default page settings, because
			// those values are what printDocument1_PrintPage reads for layout. Other page setup
			// choices are not copied here.
			if(pageSetupDialog1.ShowDialog() == DialogResult.OK)
			{
				printDocument1.PrinterSettings.DefaultPageSettings.Margins.Right = pageSetupDialog1.PageSettings.Margins.Right;
	            printDocument1.PrinterSettings.DefaultPageSettings.Margins.Left = pageSetupDialog1.PageSettings.Margins.Left;
	            printDocument1.PrinterSettings.DefaultPageSettings.Margins.Top = pageSetupDialog1.PageSettings.Margins.Top;
	            printDocument1.PrinterSettings.DefaultPageSettings.Margins.Bottom = pageSetupDialog1.PageSettings.Margins.Bottom;
			
			}
		}
		
		private void PPreview_Click(object sender, System.EventArgs e)
		{
			// The preview renders printDocument1, so it runs the same PrintPage handler as real
			// printing and shows the same layout.
			printPreviewDialog1.Document = printDocument1;
			// Opens the preview at 20,20 with a 640x480 size and 1.0 (100%) zoom.
			printPreviewDialog1.SetBounds(20, 20, 640, 480);
			printPreviewDialog1.PrintPreviewControl.Zoom = 1.0;
			printPreviewDialog1.ShowDialog();
		}
		
		
		
		/// <summary>
		/// Draws a single page: every element is positioned at a fixed offset from the left and top
		/// margins. Margins and paper width are in hundredths of an inch.
		/// </summary>
		private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			printDocument1.DocumentName = "MetWeather v1.1 Default Location";
			// Paper width minus the right margin gives the right edge used for the horizontal
			// rules.
			int pageWidth = printDocument1.PrinterSettings.DefaultPageSettings.PaperSize.Width;
			int leftMargin = printDocument1.PrinterSettings.DefaultPageSettings.Margins.Left; 
			int rightMargin = printDocument1.PrinterSettings.DefaultPageSettings.Margins.Right;
			int topMargin = printDocument1.PrinterSettings.DefaultPageSettings.Margins.Top;
			
// THESE ARE NEEDED FOR SIZING OPTIONS
#region Pencils
			Pen lightPen = new Pen(Brushes.DarkGray, 1);
#endregion
#region SolidBrushes
           	SolidBrush myBrush = new SolidBrush(Color.FromArgb(255, 255, 225));
#endregion
//  END SIZING OPTIONS
			
			
			e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			// Title, time and radar source lines go at topMargin, +25 and +40 respectively.
			e.Graphics.DrawString(CityLocation.Text, 
				new Font("Arial", 14, FontStyle.Bold), Brushes.Firebrick, 
				leftMargin, topMargin);
				
			e.Graphics.DrawString(MetTime.Text, 
				new Font("Arial", 10, FontStyle.Regular), Brushes.Black, 
				leftMargin, topMargin+25); 
				
			e.Graphics.DrawString("Radar Source: " + RadCity, 
				new Font("Arial", 10, FontStyle.Regular), Brushes.Black, 
				leftMargin, topMargin+40);
				
// DRAWING CLOUDS.IMAGES - FROM IMAGELIST
			
			if(toolDay == true)
			{
   				// The cloud image index is stored as a string, so Int32.Parse throws a
   				// FormatException if it is not numeric. Day or night (toolDay) selects which image
   				// list is used.
   				int modeD = Int32.Parse(taskCloudsD);
   				e.Graphics.DrawImage(CloudsD.Images[modeD], leftMargin, topMargin+85, CloudsD.Images[modeD].Width+4, CloudsD.Images[modeD].Height);
			}
			else
			{
   				int modeN = Int32.Parse(taskCloudsN);
    			e.Graphics.DrawImage(CloudsN.Images[modeN], leftMargin, topMargin+85, CloudsN.Images[modeN].Width+4, CloudsN.Images[modeN].Height);
			}
			
			SolidBrush myBrush2 = new SolidBrush(Color.FromArgb(255, 255, 225));
			Pen gray_Pen = new Pen(Color.Gray, 1);
			Pen blue_Pen = new Pen(Color.MidnightBlue, 2);
			// Two rules run across the full printable width: a 2-wide blue one at +75 with a
			// 1-wide gray one just under it at +77.
			e.Graphics.DrawLine(blue_Pen, leftMargin, topMargin+75, pageWidth-rightMargin, topMargin+75);
			e.Graphics.DrawLine(gray_Pen, leftMargin, topMargin+77, pageWidth-rightMargin, topMargin+77);
			
//			DRAWING LABLES			
			e.Graphics.FillRectangle(myBrush2, leftMargin, topMargin+170, 460, 15);
			// The table is 460 wide and 135 tall, starting at +170. It has 15-unit rows: one
			// header row filled in the pale brush, then eight data rows, so 9 * 15 = 135.
			e.Graphics.DrawRectangle(lightPen, leftMargin, topMargin+170, 460, 135);
			e.Graphics.DrawLine(lightPen, leftMargin, topMargin+185, 460+leftMargin, topMargin+185);
			e.Graphics.DrawLine(lightPen, leftMargin, topMargin+200, 460+leftMargin, topMargin+200);
			e.Graphics.DrawLine(lightPen, leftMargin, topMargin+215, 460+leftMargin, topMargin+215);
			e.Graphics.DrawLine(lightPen, leftMargin, topMargin+230, 460+leftMargin, topMargin+230);
			e.Graphics.DrawLine(lightPen, leftMargin, topMargin+245, 460+leftMargin, topMargin+245);
			e.Graphics.DrawLine(lightPen, leftMargin, topMargin+260, 460+leftMargin, topMargin+260);
			e.Graphics.DrawLine(lightPen, leftMargin, topMargin+275, 460+leftMargin, topMargin+275);
			e.Graphics.DrawLine(lightPen, leftMargin, topMargin+290, 460+leftMargin, topMargin+290);
			// Column dividers at +125, +210, +280, +335 and +405 split the table into six columns.
			// The text below starts one unit to the right of each divider.
			e.Graphics.DrawLine(lightPen, leftMargin+125, topMargin+170, leftMargin+125, topMargin+305);
			e.Graphics.DrawLine(lightPen, leftMargin+210, topMargin+170, leftMargin+210, topMargin+305);
			e.Graphics.DrawLine(lightPen, leftMargin+280, topMargin+170, leftMargin+280, topMargin+305);
			e.Graphics.DrawLine(lightPen, leftMargin+335, topMargin+170, leftMargin+335, topMargin+305);
			e.Graphics.DrawLine(lightPen, leftMargin+405, topMargin+170, leftMargin+405, topMargin+305);

			
			Font gridFont = new Font("Microsoft Sans Serif", 8);
			// Headers 2 and 4 are drawn in red and blue; all other headers and values are black.
			e.Graphics.DrawString(grid1.getHeader(0), gridFont, Brushes.Black, leftMargin+2, topMargin+171);
			e.Graphics.DrawString(grid1.getHeader(1), gridFont, Brushes.Black, leftMargin+126, topMargin+171);
			e.Graphics.DrawString(grid1.getHeader(2), gridFont, Brushes.Red, leftMargin+211, topMargin+171);
			e.Graphics.DrawString(grid1.getHeader(3), gridFont, Brushes.Black, leftMargin+281, topMargin+171);
			e.Graphics.DrawString(grid1.getHeader(4), gridFont, Brushes.Blue, leftMargin+336, topMargin+171);
			e.Graphics.DrawString(grid1.getHeader(5), gridFont, Brushes.Black, leftMargin+406, topMargin+171);
			// The first argument of getValue picks the column (its x position) and the second
			// picks the row. Rows 0 to 7 go down in steps of 15 from +186.
			e.Graphics.DrawString(grid1.getValue(0,0), gridFont, Brushes.Black, leftMargin+2, topMargin+186);
			e.Graphics.DrawString(grid1.getValue(0,1), gridFont, Brushes.Black, leftMargin+2, topMargin+201);
			e.Graphics.DrawString(grid1.getValue(0,2), gridFont, Brushes.Black, leftMargin+2, topMargin+216);
			e.Graphics.DrawString(grid1.getValue(0,3), gridFont, Brushes.Black, leftMargin+2, topMargin+231);
			e.Graphics.DrawString(grid1.getValue(0,4), gridFont, Brushes.Black, leftMargin+2, topMargin+246);
			e.Graphics.DrawString(grid1.getValue(0,5), gridFont, Brushes.Black, leftMargin+2, topMargin+261);
			e.Graphics.DrawString(grid1.getValue(0,6), gridFont, Brushes.Black, leftMargin+2, topMargin+276);
			e.Graphics.DrawString(grid1.getValue(0,7), gridFont, Brushes.Black, leftMargin+2, topMargin+291);
			e.Graphics.DrawString(grid1.getValue(1,0), gridFont, Brushes.Black, leftMargin+126, topMargin+186);
			e.Graphics.DrawString(grid1.getValue(1,1), gridFont, Brushes.Black, leftMargin+126, topMargin+201);
			e.Graphics.DrawString(grid1.getValue(1,2), gridFont, Brushes.Black, leftMargin+126, topMargin+216);
			e.Graphics.DrawString(grid1.getValue(1,3), gridFont, Brushes.Black, leftMargin+126, topMargin+231);
			e.Graphics.DrawString(grid1.getValue(1,4), gridFont, Brushes.Black, leftMargin+126, topMargin+246);
			e.Graphics.DrawString(grid1.getValue(1,5), gridFont, Brushes.Black, leftMargin+126, topMargin+261);
			e.Graphics.DrawString(grid1.getValue(1,6), gridFont, Brushes.Black, leftMargin+126, topMargin+276);
			e.Graphics.DrawString(grid1.getValue(1,7), gridFont, Brushes.Black, leftMargin+126, topMargin+291);
			e.Graphics.DrawString(grid1.getValue(2,0), gridFont, Brushes.Black, leftMargin+211, topMargin+186);
			e.Graphics.DrawString(grid1.getValue(2,1), gridFont, Brushes.Black, leftMargin+211, topMargin+201);
			e.Graphics.DrawString(grid1.getValue(2,2), gridFont, Brushes.Black, leftMargin+211, topMargin+216);
			e.Graphics.DrawString(grid1.getValue(2,3), gridFont, Brushes.Black, leftMargin+211, topMargin+231);
			e.Graphics.DrawString(grid1.getValue(2,4), gridFont, Brushes.Black, leftMargin+211, topMargin+246);
			e.Graphics.DrawString(grid1.getValue(2,5), gridFont, Brushes.Black, leftMargin+211, topMargin+261);
			e.Graphics.DrawString(grid1.getValue(2,6), gridFont, Brushes.Black, leftMargin+211, topMargin+276);
			e.Graphics.DrawString(grid1.getValue(2,7), gridFont, Brushes.Black, leftMargin+211, topMargin+291);
			e.Graphics.DrawString(grid1.getValue(3,0), gridFont, Brushes.Black, leftMargin+281, topMargin+186);
			e.Graphics.DrawString(grid1.getValue(3,1), gridFont, Brushes.Black, leftMargin+281, topMargin+201);
			e.Graphics.DrawString(grid1.getValue(3,2), gridFont, Brushes.Black, leftMargin+281, topMargin+216);
			e.Graphics.DrawString(grid1.getValue(3,3), gridFont, Brushes.Black, leftMargin+281, topMargin+231);
			e.Graphics.DrawString(grid1.getValue(3,4), gridFont, Brushes.Black, leftMargin+281, topMargin+246);
			e.Graphics.DrawString(grid1.getValue(3,5), gridFont, Brushes.Black, leftMargin+281, topMargin+261);
			e.Graphics.DrawString(grid1.getValue(3,6), gridFont, Brushes.Black, leftMargin+281, topMargin+276);
			e.Graphics.DrawString(grid1.getValue(3,7), gridFont, Brushes.Black, leftMargin+281, topMargin+291);
			e.Graphics.DrawString(grid1.getValue(4,0), gridFont, Brushes.Black, leftMargin+336, topMargin+186);
			e.Graphics.DrawString(grid1.getValue(4,1), gridFont, Brushes.Black, leftMargin+336, topMargin+201);
			e.Graphics.DrawString(grid1.getValue(4,2), gridFont, Brushes.Black, leftMargin+336, topMargin+216);
			e.Graphics.DrawString(grid1.getValue(4,3), gridFont, Brushes.Black, leftMargin+336, topMargin+231);
			e.Graphics.DrawString(grid1.getValue(4,4), gridFont, Brushes.Black, leftMargin+336, topMargin+246);
			e.Graphics.DrawString(grid1.getValue(4,5), gridFont, Brushes.Black, leftMargin+336, topMargin+261);
			e.Graphics.DrawString(grid1.getValue(4,6), gridFont, Brushes.Black, leftMargin+336, topMargin+276);
			e.Graphics.DrawString(grid1.getValue(4,7), gridFont, Brushes.Black, leftMargin+336, topMargin+291);
			e.Graphics.DrawString(grid1.getValue(5,0), gridFont, Brushes.Black, leftMargin+406, topMargin+186);
			e.Graphics.DrawString(grid1.getValue(5,1), gridFont, Brushes.Black, leftMargin+406, topMargin+201);
			e.Graphics.DrawString(grid1.getValue(5,2), gridFont, Brushes.Black, leftMargin+406, topMargin+216);
			e.Graphics.DrawString(grid1.getValue(5,3), gridFont, Brushes.Black, leftMargin+406, topMargin+231);
			e.Graphics.DrawString(grid1.getValue(5,4), gridFont, Brushes.Black, leftMargin+406, topMargin+246);
			e.Graphics.DrawString(grid1.getValue(5,5), gridFont, Brushes.Black, leftMargin+406, topMargin+261);
			e.Graphics.DrawString(grid1.getValue(5,6), gridFont, Brushes.Black, leftMargin+406, topMargin+276);
			e.Graphics.DrawString(grid1.getValue(5,7), gridFont, Brushes.Black, leftMargin+406, topMargin+291);
			
			
			//DRAWING PICTURES =- RADAR and INDEX MAP
			if(imgCtrl.Image != null)
   			{
 				//this is for the map
			     int ImageSpace = 0;
			     double imgWidth = imgCtrl.Image.Width;
			     double imgHeight = imgCtrl.Image.Height;
			     // The map image is drawn at its own pixel size, just below the table at +315.
			     e.Graphics.DrawImage(imgCtrl.Image, leftMargin, topMargin+315-ImageSpace, (int)imgWidth, (int)imgHeight);
			
				// zoom, rectXsize and rectYsize are the values last set in zoomLevelA_Scroll, so
				// the printed box uses the current slider setting.
				float myZoom = zoom;
			
				float imgPictW = imgCtrl.Image.Width/106f;
				// Uses the same 106 and 96 divisors as the slider code, for width and height.
				float imgPictH = imgCtrl.Image.Height/96f;
			
				float redRectW = (rectXsize * imgPictW);
				float redRectH = (rectYsize * imgPictH);
			
			          
			          
			          // _mouseX and _mouseY are scaled into image pixels, then half the box size
			          // is subtracted so the box is centred on that point.
			          float mouseXN = (_mouseX*imgPictW)-(redRectW/2) ;
			          
			          float mouseYN = (_mouseY*imgPictH)-(redRectH/2);
			          Pen redPen = new Pen(Brushes.Red, 2);
			          // The box is shifted by myZoom and pulled back by the pen width before being
			          // placed over the printed map.
			          e.Graphics.DrawRectangle(redPen, leftMargin + mouseXN+myZoom-redPen.Width, topMargin + mouseYN-myZoom + 315-redPen.Width, redRectW, redRectH);  
			          // The red pen is disposed as soon as the box is drawn, since nothing else
			          // uses it.
			          redPen.Dispose();
    		} 
			
			//DRAWING TWILIGHT SECTION   AND   LINKS TO PICTURE BOX CLASS
			Pen gray24_Pen = new Pen(Color.FromArgb(128, 128, 128), 1);
			Pen gray32_Pen = new Pen(Color.FromArgb(128, 128, 128), 2);
			// The four gradient cells are 41 wide and side by side from +178 to +342. The outer
			// pair (44 and 47) and the inner pair (45 and 46) use the same two colours in reverse
			// order, so the strip is symmetric around its middle.
			LinearGradientBrush myBrush44 = new LinearGradientBrush(
				    				new Rectangle(leftMargin+178, topMargin+118, 41, 45),
				    	       		Color.FromArgb(80, 0, 191, 255), 
					           		Color.FromArgb(50, 0, 0, 255),
					           		180,
					           		false);
			LinearGradientBrush myBrush45 = new LinearGradientBrush(
				    				new Rectangle(leftMargin+219, topMargin+118, 41, 45),
				    	       		Color.FromArgb(80, 255, 255, 0), 
					           		Color.FromArgb(80, 0, 191, 255),
					           		180,
					           		false);
			LinearGradientBrush myBrush46 = new LinearGradientBrush(
				    				new Rectangle(leftMargin+260, topMargin+118, 41, 45),
				    	       		Color.FromArgb(80, 0, 191, 255), 
					           		Color.FromArgb(80, 255, 255, 0),
					           		180,
					           		false);
			LinearGradientBrush myBrush47 = new LinearGradientBrush(
				    				new Rectangle(leftMargin+301, topMargin+118, 41, 45),
				    	       		Color.FromArgb(50, 0, 0, 255), 
					           		Color.FromArgb(80, 0, 191, 255),
					           		180,
					           		false);
			// A translucent gray fill for the label cell header, from +93 to +178, across the top
			// row only.
			SolidBrush myBrush48 = new SolidBrush(Color.FromArgb(150, 220, 220, 220));
			e.Graphics.FillRectangle(myBrush44, new Rectangle(leftMargin+178, topMargin+118, 41, 45));
			e.Graphics.FillRectangle(myBrush45, new Rectangle(leftMargin+219, topMargin+118, 41, 45));
			e.Graphics.FillRectangle(myBrush46, new Rectangle(leftMargin+260, topMargin+118, 41, 45));
			e.Graphics.FillRectangle(myBrush47, new Rectangle(leftMargin+301, topMargin+118, 41, 45));
			e.Graphics.FillRectangle(myBrush48, new Rectangle(leftMargin+93, topMargin+118, 85, 15));
			myBrush44.Dispose();
			myBrush45.Dispose();
			myBrush46.Dispose();
			myBrush47.Dispose();
			myBrush48.Dispose();

			
			// The box is 250 wide, from +92 to +342, and 45 tall. It has rows at +118, +133 and
			// +148; the line under the header row uses the 2-wide pen.
			e.Graphics.DrawRectangle(gray24_Pen, leftMargin+92, topMargin+118, 250, 45);
			e.Graphics.DrawLine(gray32_Pen, leftMargin+92, topMargin+133, leftMargin+341, topMargin+133);
			e.Graphics.DrawLine(gray24_Pen, leftMargin+92, topMargin+148, leftMargin+341, topMargin+148);
			e.Graphics.DrawLine(gray24_Pen, leftMargin+178, topMargin+118, leftMargin+178, topMargin+163);
			e.Graphics.DrawLine(gray24_Pen, leftMargin+219, topMargin+118, leftMargin+219, topMargin+163);
			e.Graphics.DrawLine(gray24_Pen, leftMargin+260, topMargin+118, leftMargin+260, topMargin+163);
			e.Graphics.DrawLine(gray24_Pen, leftMargin+301, topMargin+118, leftMargin+301, topMargin+163);

			// The first data row is labelled "Today". The second row is labelled with twiRise2's
			// weekday and shows the values with the 2 suffix.
			e.Graphics.DrawString("Today", new Font("Control", 7, FontStyle.Regular), new SolidBrush(Color.Black),
				leftMargin+93, topMargin+135);
			e.Graphics.DrawString(twiRise2.DayOfWeek.ToString(), new Font("Control", 7, FontStyle.Regular), new SolidBrush(Color.Black), 
				leftMargin+93, topMargin+150);
			
			e.Graphics.DrawString("Twilight", new Font("Control", 7, FontStyle.Regular), new SolidBrush(Color.Black),
				leftMargin+180, topMargin+120);
			e.Graphics.DrawString("Sunrise", new Font("Control", 7, FontStyle.Regular), new SolidBrush(Color.Black), 
				leftMargin+222, topMargin+120);
			e.Graphics.DrawString("Sunset", new Font("Control", 7, FontStyle.Regular), new SolidBrush(Color.Black), 
				leftMargin+263, topMargin+120);
			e.Graphics.DrawString("Twilight", new Font("Control", 7, FontStyle.Regular), new SolidBrush(Color.Black), 
				leftMargin+303, topMargin+120);
			// Each time sits one or two units to the right of the divider of its cell.
			e.Graphics.DrawString(twiRise.ToShortTimeString(), new Font("Control", 7, FontStyle.Regular), new SolidBrush(Color.Black), 
				leftMargin+179, topMargin+135);
			e.Graphics.DrawString(sunrise.ToShortTimeString(), new Font("Control", 7, FontStyle.Regular), new SolidBrush(Color.Black), 
				leftMargin+220, topMargin+135);
			e.Graphics.DrawString(sunset.ToShortTimeString(), new Font("Control", 7, FontStyle.Regular), new SolidBrush(Color.Black), 
				leftMargin+261, topMargin+135);
			e.Graphics.DrawString(twiSet.ToShortTimeString(), new Font("Control", 7, FontStyle.Regular), new SolidBrush(Color.Black), 
				leftMargin+302, topMargin+135);
			e.Graphics.DrawString(twiRise2.ToShortTimeString(), new Font("Control", 7, FontStyle.Regular), new SolidBrush(Color.Black), 
				leftMargin+179, topMargin+150);
			e.Graphics.DrawString(sunrise2.ToShortTimeString(), new Font("Control", 7, FontStyle.Regular), new SolidBrush(Color.Black), 
				leftMargin+220, topMargin+150);
			e.Graphics.DrawString(sunset2.ToShortTimeString(), new Font("Control", 7, FontStyle.Regular), new SolidBrush(Color.Black), 
				leftMargin+261, topMargin+150);
			e.Graphics.DrawString(twiSet2.ToShortTimeString(), new Font("Control", 7, FontStyle.Regular), new SolidBrush(Color.Black), 
				leftMargin+302, topMargin+150);

			//END TWILLIGHT STUFF
			
			//DRAWING RICHTEXT ROW TOP HEADER
			Font rowFont = new Font("Microsoft Sans Serif", 7);  
			// The warning font is larger than the row font. Which one is used depends on
			// warningIssue.
			Font warningFont = new Font("Microsoft Sans Serif", 10);
			StringFormat sfRow = new StringFormat();           
        	sfRow.Alignment = StringAlignment.Near;            
        	sfRow.LineAlignment = StringAlignment.Near; 
        	sfRow.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;
        	// Word trimming together with the rectangle's 25-unit height limits the header text to
        	// the lines that fit.
        	sfRow.Trimming = StringTrimming.Word;
    		
    		  //My Alternate Issues
			if(warningIssue == true)
			{
					// In the warning case, double line breaks are turned into single ones, and the
					// text is drawn small and in red to fit more into the 25-unit box.
					string headRow = taskHeadTemp.Replace("\r\n\r\n", "\r\n");
					e.Graphics.DrawString(headRow, rowFont, 
						new SolidBrush(Color.Red),
						new System.Drawing.Rectangle(leftMargin+92, topMargin+85, 
						pageWidth-rightMargin-leftMargin, 25), sfRow);
			}
			else //Orginal Format
			{    
    				// Otherwise taskHeadTemp is drawn unchanged in the larger font. Both cases
    				// start at +92, to the right of the cloud image.
    				e.Graphics.DrawString(taskHeadTemp, warningFont, 
						new SolidBrush(Color.FromArgb(57, 38, 147)),
						new System.Drawing.Rectangle(leftMargin+92, topMargin+85, 
						pageWidth-rightMargin-leftMargin, 25), sfRow);
			}
			
			// Pens and brushes made in this handler are disposed once the page is finished.
			gray24_Pen.Dispose();
			gray32_Pen.Dispose();
			lightPen.Dispose();
			myBrush.Dispose();
			myBrush2.Dispose();
			blue_Pen.Dispose();
			gray_Pen.Dispose();
		}
	}
}
