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
			zoom = zoomLevelA.Value;
			zoomPercent.Text = zoom.ToString() + "%";	
			zoom = 100/zoom;

			if(imgCtrl.Image != null)
			{
				float mapSize = 142.96652f;  // Which is the width of the master map at Current Scale
			  	float curImgScale = mapSize / imgCtrl.Image.Width;
				
				float imgPictW = imgCtrl.Image.Width/106f;
				float imgPictH = imgCtrl.Image.Height/96f;
								
				// Width of rectagle size
				rectXsize = ((float)imgCtrl.Width/(float)imgCtrl.Image.Width)*(float)imgCtrl.Width*zoom;
				rectYsize = ((float)imgCtrl.Height/(float)imgCtrl.Image.Height)*(float)imgCtrl.Height*zoom;
				float redRectW = (rectXsize * imgPictW);
				
				float zoomfactor = (redRectW*curImgScale)*2;
				
				int zoomfactorI = (int)zoomfactor;
				zoomLabel.Text = zoomfactorI.ToString() + "mi"; 
				if(TemperatureLocRadar == true) 
				{

					MetWeather.FormTool.paintRadar = true;
				}
			}
		
			zooming = true;
			imgCtrlZoom.Refresh();
			imgCtrl.Refresh();
		}		
		
		private void RadarCB_CheckStateChanged(object sender, System.EventArgs e)
		{			
				    SaveSettings();
				
			    imgCtrlZoom.Invalidate();
		}
		

		private void Animate_Click(object sender, System.EventArgs e)
		{
			MetWeather.Form3 f = new MetWeather.Form3();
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
		
		private void NatLoop_Click(object sender, System.EventArgs e)
		{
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
			
			if(f.ShowDialog() == DialogResult.OK)
			{
				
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
				 	if(isOpen == true)
				 	{
				    	UpdateTaskBar();
				    }
				    else
				    {
				    	ft = new MetWeather.FormTool();
				   		ft.Show();
				    	MetWeather.FormTool.opacityChange = true;
				    	UpdateTaskBar();
				   		ft.Refresh();
				    }	
				}
				else
				{
					MetWeather.FormTool.closeThis = true;
				   	UpdateTaskBar();
				}
				this.Invalidate();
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
			DialogResult result2 = printDialog1.ShowDialog(this);
			if(result2 == DialogResult.OK)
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
			printPreviewDialog1.Document = printDocument1;
			printPreviewDialog1.SetBounds(20, 20, 640, 480);
			printPreviewDialog1.PrintPreviewControl.Zoom = 1.0;
			printPreviewDialog1.ShowDialog();
		}
		
		
		
		private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			printDocument1.DocumentName = "MetWeather v1.1 Default Location";
			int Right_Page = printDocument1.PrinterSettings.DefaultPageSettings.PaperSize.Width;
			int Lef_tMargines = printDocument1.PrinterSettings.DefaultPageSettings.Margins.Left; 
			int Right_Margine = printDocument1.PrinterSettings.DefaultPageSettings.Margins.Right;
			int TopPage = printDocument1.PrinterSettings.DefaultPageSettings.Margins.Top;
			
// THESE ARE NEEDED FOR SIZING OPTIONS
#region Pencils
			Pen lightPen = new Pen(Brushes.DarkGray, 1);
#endregion
#region SolidBrushes
           	SolidBrush myBrush = new SolidBrush(Color.FromArgb(255, 255, 225));
#endregion
//  END SIZING OPTIONS
			
			
			e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			e.Graphics.DrawString(CityLocation.Text, 
				new Font("Arial", 14, FontStyle.Bold), Brushes.Firebrick, 
				Lef_tMargines, TopPage);
				
			e.Graphics.DrawString(MetTime.Text, 
				new Font("Arial", 10, FontStyle.Regular), Brushes.Black, 
				Lef_tMargines, TopPage+25); 
				
			e.Graphics.DrawString("Radar Source: " + RadCity, 
				new Font("Arial", 10, FontStyle.Regular), Brushes.Black, 
				Lef_tMargines, TopPage+40);
				
// DRAWING CLOUDS.IMAGES - FROM IMAGELIST
			
			if(toolDay == true)
			{
   				int modeD = Int32.Parse(taskCloudsD);
   				e.Graphics.DrawImage(CloudsD.Images[modeD], Lef_tMargines, TopPage+85, CloudsD.Images[modeD].Width+4, CloudsD.Images[modeD].Height);
			}
			else
			{
   				int modeN = Int32.Parse(taskCloudsN);
    			e.Graphics.DrawImage(CloudsN.Images[modeN], Lef_tMargines, TopPage+85, CloudsN.Images[modeN].Width+4, CloudsN.Images[modeN].Height);
			}
			
			SolidBrush myBrush2 = new SolidBrush(Color.FromArgb(255, 255, 225));
			Pen gray_Pen = new Pen(Color.Gray, 1);
			Pen blue_Pen = new Pen(Color.MidnightBlue, 2);
			e.Graphics.DrawLine(blue_Pen, Lef_tMargines, TopPage+75, Right_Page-Right_Margine, TopPage+75);
			e.Graphics.DrawLine(gray_Pen, Lef_tMargines, TopPage+77, Right_Page-Right_Margine, TopPage+77);
			
//			DRAWING LABLES			
			e.Graphics.FillRectangle(myBrush2, Lef_tMargines, TopPage+170, 460, 15);
			e.Graphics.DrawRectangle(lightPen, Lef_tMargines, TopPage+170, 460, 135);
			e.Graphics.DrawLine(lightPen, Lef_tMargines, TopPage+185, 460+Lef_tMargines, TopPage+185);
			e.Graphics.DrawLine(lightPen, Lef_tMargines, TopPage+200, 460+Lef_tMargines, TopPage+200);
			e.Graphics.DrawLine(lightPen, Lef_tMargines, TopPage+215, 460+Lef_tMargines, TopPage+215);
			e.Graphics.DrawLine(lightPen, Lef_tMargines, TopPage+230, 460+Lef_tMargines, TopPage+230);
			e.Graphics.DrawLine(lightPen, Lef_tMargines, TopPage+245, 460+Lef_tMargines, TopPage+245);
			e.Graphics.DrawLine(lightPen, Lef_tMargines, TopPage+260, 460+Lef_tMargines, TopPage+260);
			e.Graphics.DrawLine(lightPen, Lef_tMargines, TopPage+275, 460+Lef_tMargines, TopPage+275);
			e.Graphics.DrawLine(lightPen, Lef_tMargines, TopPage+290, 460+Lef_tMargines, TopPage+290);
			e.Graphics.DrawLine(lightPen, Lef_tMargines+125, TopPage+170, Lef_tMargines+125, TopPage+305);
			e.Graphics.DrawLine(lightPen, Lef_tMargines+210, TopPage+170, Lef_tMargines+210, TopPage+305);
			e.Graphics.DrawLine(lightPen, Lef_tMargines+280, TopPage+170, Lef_tMargines+280, TopPage+305);
			e.Graphics.DrawLine(lightPen, Lef_tMargines+335, TopPage+170, Lef_tMargines+335, TopPage+305);
			e.Graphics.DrawLine(lightPen, Lef_tMargines+405, TopPage+170, Lef_tMargines+405, TopPage+305);

			
			Font gridFont = new Font("Microsoft Sans Serif", 8);
			e.Graphics.DrawString(grid1.getHeader(0), gridFont, Brushes.Black, Lef_tMargines+2, TopPage+171);
			e.Graphics.DrawString(grid1.getHeader(1), gridFont, Brushes.Black, Lef_tMargines+126, TopPage+171);
			e.Graphics.DrawString(grid1.getHeader(2), gridFont, Brushes.Red, Lef_tMargines+211, TopPage+171);
			e.Graphics.DrawString(grid1.getHeader(3), gridFont, Brushes.Black, Lef_tMargines+281, TopPage+171);
			e.Graphics.DrawString(grid1.getHeader(4), gridFont, Brushes.Blue, Lef_tMargines+336, TopPage+171);
			e.Graphics.DrawString(grid1.getHeader(5), gridFont, Brushes.Black, Lef_tMargines+406, TopPage+171);
			e.Graphics.DrawString(grid1.getValue(0,0), gridFont, Brushes.Black, Lef_tMargines+2, TopPage+186);
			e.Graphics.DrawString(grid1.getValue(0,1), gridFont, Brushes.Black, Lef_tMargines+2, TopPage+201);
			e.Graphics.DrawString(grid1.getValue(0,2), gridFont, Brushes.Black, Lef_tMargines+2, TopPage+216);
			e.Graphics.DrawString(grid1.getValue(0,3), gridFont, Brushes.Black, Lef_tMargines+2, TopPage+231);
			e.Graphics.DrawString(grid1.getValue(0,4), gridFont, Brushes.Black, Lef_tMargines+2, TopPage+246);
			e.Graphics.DrawString(grid1.getValue(0,5), gridFont, Brushes.Black, Lef_tMargines+2, TopPage+261);
			e.Graphics.DrawString(grid1.getValue(0,6), gridFont, Brushes.Black, Lef_tMargines+2, TopPage+276);
			e.Graphics.DrawString(grid1.getValue(0,7), gridFont, Brushes.Black, Lef_tMargines+2, TopPage+291);
			e.Graphics.DrawString(grid1.getValue(1,0), gridFont, Brushes.Black, Lef_tMargines+126, TopPage+186);
			e.Graphics.DrawString(grid1.getValue(1,1), gridFont, Brushes.Black, Lef_tMargines+126, TopPage+201);
			e.Graphics.DrawString(grid1.getValue(1,2), gridFont, Brushes.Black, Lef_tMargines+126, TopPage+216);
			e.Graphics.DrawString(grid1.getValue(1,3), gridFont, Brushes.Black, Lef_tMargines+126, TopPage+231);
			e.Graphics.DrawString(grid1.getValue(1,4), gridFont, Brushes.Black, Lef_tMargines+126, TopPage+246);
			e.Graphics.DrawString(grid1.getValue(1,5), gridFont, Brushes.Black, Lef_tMargines+126, TopPage+261);
			e.Graphics.DrawString(grid1.getValue(1,6), gridFont, Brushes.Black, Lef_tMargines+126, TopPage+276);
			e.Graphics.DrawString(grid1.getValue(1,7), gridFont, Brushes.Black, Lef_tMargines+126, TopPage+291);
			e.Graphics.DrawString(grid1.getValue(2,0), gridFont, Brushes.Black, Lef_tMargines+211, TopPage+186);
			e.Graphics.DrawString(grid1.getValue(2,1), gridFont, Brushes.Black, Lef_tMargines+211, TopPage+201);
			e.Graphics.DrawString(grid1.getValue(2,2), gridFont, Brushes.Black, Lef_tMargines+211, TopPage+216);
			e.Graphics.DrawString(grid1.getValue(2,3), gridFont, Brushes.Black, Lef_tMargines+211, TopPage+231);
			e.Graphics.DrawString(grid1.getValue(2,4), gridFont, Brushes.Black, Lef_tMargines+211, TopPage+246);
			e.Graphics.DrawString(grid1.getValue(2,5), gridFont, Brushes.Black, Lef_tMargines+211, TopPage+261);
			e.Graphics.DrawString(grid1.getValue(2,6), gridFont, Brushes.Black, Lef_tMargines+211, TopPage+276);
			e.Graphics.DrawString(grid1.getValue(2,7), gridFont, Brushes.Black, Lef_tMargines+211, TopPage+291);
			e.Graphics.DrawString(grid1.getValue(3,0), gridFont, Brushes.Black, Lef_tMargines+281, TopPage+186);
			e.Graphics.DrawString(grid1.getValue(3,1), gridFont, Brushes.Black, Lef_tMargines+281, TopPage+201);
			e.Graphics.DrawString(grid1.getValue(3,2), gridFont, Brushes.Black, Lef_tMargines+281, TopPage+216);
			e.Graphics.DrawString(grid1.getValue(3,3), gridFont, Brushes.Black, Lef_tMargines+281, TopPage+231);
			e.Graphics.DrawString(grid1.getValue(3,4), gridFont, Brushes.Black, Lef_tMargines+281, TopPage+246);
			e.Graphics.DrawString(grid1.getValue(3,5), gridFont, Brushes.Black, Lef_tMargines+281, TopPage+261);
			e.Graphics.DrawString(grid1.getValue(3,6), gridFont, Brushes.Black, Lef_tMargines+281, TopPage+276);
			e.Graphics.DrawString(grid1.getValue(3,7), gridFont, Brushes.Black, Lef_tMargines+281, TopPage+291);
			e.Graphics.DrawString(grid1.getValue(4,0), gridFont, Brushes.Black, Lef_tMargines+336, TopPage+186);
			e.Graphics.DrawString(grid1.getValue(4,1), gridFont, Brushes.Black, Lef_tMargines+336, TopPage+201);
			e.Graphics.DrawString(grid1.getValue(4,2), gridFont, Brushes.Black, Lef_tMargines+336, TopPage+216);
			e.Graphics.DrawString(grid1.getValue(4,3), gridFont, Brushes.Black, Lef_tMargines+336, TopPage+231);
			e.Graphics.DrawString(grid1.getValue(4,4), gridFont, Brushes.Black, Lef_tMargines+336, TopPage+246);
			e.Graphics.DrawString(grid1.getValue(4,5), gridFont, Brushes.Black, Lef_tMargines+336, TopPage+261);
			e.Graphics.DrawString(grid1.getValue(4,6), gridFont, Brushes.Black, Lef_tMargines+336, TopPage+276);
			e.Graphics.DrawString(grid1.getValue(4,7), gridFont, Brushes.Black, Lef_tMargines+336, TopPage+291);
			e.Graphics.DrawString(grid1.getValue(5,0), gridFont, Brushes.Black, Lef_tMargines+406, TopPage+186);
			e.Graphics.DrawString(grid1.getValue(5,1), gridFont, Brushes.Black, Lef_tMargines+406, TopPage+201);
			e.Graphics.DrawString(grid1.getValue(5,2), gridFont, Brushes.Black, Lef_tMargines+406, TopPage+216);
			e.Graphics.DrawString(grid1.getValue(5,3), gridFont, Brushes.Black, Lef_tMargines+406, TopPage+231);
			e.Graphics.DrawString(grid1.getValue(5,4), gridFont, Brushes.Black, Lef_tMargines+406, TopPage+246);
			e.Graphics.DrawString(grid1.getValue(5,5), gridFont, Brushes.Black, Lef_tMargines+406, TopPage+261);
			e.Graphics.DrawString(grid1.getValue(5,6), gridFont, Brushes.Black, Lef_tMargines+406, TopPage+276);
			e.Graphics.DrawString(grid1.getValue(5,7), gridFont, Brushes.Black, Lef_tMargines+406, TopPage+291);
			
			
			//DRAWING PICTURES =- RADAR and INDEX MAP
			if(imgCtrl.Image != null)
   			{
 				//this is for the map
			     int ImageSpace = 0;
			     double imgWidth = imgCtrl.Image.Width;
			     double imgHeeight = imgCtrl.Image.Height;
			     e.Graphics.DrawImage(imgCtrl.Image, Lef_tMargines, TopPage+315-ImageSpace, (int)imgWidth, (int)imgHeeight);
			
				float myZoom = zoom;
			
				float imgPictW = imgCtrl.Image.Width/(float)106;
				float imgPictH = imgCtrl.Image.Height/(float)96;
			
				float redRectW = (rectXsize * imgPictW);
				float redRectH = (rectYsize * imgPictH);
			
			          
			          
			          float mouseXN = (_mouseX*imgPictW)-(redRectW/2) ;
			          
			          float mouseYN = (_mouseY*imgPictH)-(redRectH/2);
			          Pen redPen = new Pen(Brushes.Red, 2);
			          e.Graphics.DrawRectangle(redPen, Lef_tMargines + mouseXN+myZoom-redPen.Width, TopPage + mouseYN-myZoom + 315-redPen.Width, redRectW, redRectH);  
			          redPen.Dispose();
    		} 
			
			//DRAWING TWILIGHT SECTION   AND   LINKS TO PICTURE BOX CLASS
			Pen gray24_Pen = new Pen(Color.FromArgb(128, 128, 128), 1);
			Pen gray32_Pen = new Pen(Color.FromArgb(128, 128, 128), 2);
			LinearGradientBrush myBrush44 = new LinearGradientBrush(
				    				new Rectangle(Lef_tMargines+178, TopPage+118, 41, 45),
				    	       		Color.FromArgb(80, 0, 191, 255), 
					           		Color.FromArgb(50, 0, 0, 255),
					           		180,
					           		false);
			LinearGradientBrush myBrush45 = new LinearGradientBrush(
				    				new Rectangle(Lef_tMargines+219, TopPage+118, 41, 45),
				    	       		Color.FromArgb(80, 255, 255, 0), 
					           		Color.FromArgb(80, 0, 191, 255),
					           		180,
					           		false);
			LinearGradientBrush myBrush46 = new LinearGradientBrush(
				    				new Rectangle(Lef_tMargines+260, TopPage+118, 41, 45),
				    	       		Color.FromArgb(80, 0, 191, 255), 
					           		Color.FromArgb(80, 255, 255, 0),
					           		180,
					           		false);
			LinearGradientBrush myBrush47 = new LinearGradientBrush(
				    				new Rectangle(Lef_tMargines+301, TopPage+118, 41, 45),
				    	       		Color.FromArgb(50, 0, 0, 255), 
					           		Color.FromArgb(80, 0, 191, 255),
					           		180,
					           		false);
			SolidBrush myBrush48 = new SolidBrush(Color.FromArgb(150, 220, 220, 220));
			e.Graphics.FillRectangle(myBrush44, new Rectangle(Lef_tMargines+178, TopPage+118, 41, 45));
			e.Graphics.FillRectangle(myBrush45, new Rectangle(Lef_tMargines+219, TopPage+118, 41, 45));
			e.Graphics.FillRectangle(myBrush46, new Rectangle(Lef_tMargines+260, TopPage+118, 41, 45));
			e.Graphics.FillRectangle(myBrush47, new Rectangle(Lef_tMargines+301, TopPage+118, 41, 45));
			e.Graphics.FillRectangle(myBrush48, new Rectangle(Lef_tMargines+93, TopPage+118, 85, 15));
			myBrush44.Dispose();
			myBrush45.Dispose();
			myBrush46.Dispose();
			myBrush47.Dispose();
			myBrush48.Dispose();

			
			e.Graphics.DrawRectangle(gray24_Pen, Lef_tMargines+92, TopPage+118, 250, 45);
			e.Graphics.DrawLine(gray32_Pen, Lef_tMargines+92, TopPage+133, Lef_tMargines+341, TopPage+133);
			e.Graphics.DrawLine(gray24_Pen, Lef_tMargines+92, TopPage+148, Lef_tMargines+341, TopPage+148);
			e.Graphics.DrawLine(gray24_Pen, Lef_tMargines+178, TopPage+118, Lef_tMargines+178, TopPage+163);
			e.Graphics.DrawLine(gray24_Pen, Lef_tMargines+219, TopPage+118, Lef_tMargines+219, TopPage+163);
			e.Graphics.DrawLine(gray24_Pen, Lef_tMargines+260, TopPage+118, Lef_tMargines+260, TopPage+163);
			e.Graphics.DrawLine(gray24_Pen, Lef_tMargines+301, TopPage+118, Lef_tMargines+301, TopPage+163);

			e.Graphics.DrawString("Today", new Font("Control", 7, FontStyle.Regular), new SolidBrush(Color.Black),
				Lef_tMargines+93, TopPage+135);
			e.Graphics.DrawString(twiRise2.DayOfWeek.ToString(), new Font("Control", 7, FontStyle.Regular), new SolidBrush(Color.Black), 
				Lef_tMargines+93, TopPage+150);
			
			e.Graphics.DrawString("Twilight", new Font("Control", 7, FontStyle.Regular), new SolidBrush(Color.Black),
				Lef_tMargines+180, TopPage+120);
			e.Graphics.DrawString("Sunrise", new Font("Control", 7, FontStyle.Regular), new SolidBrush(Color.Black), 
				Lef_tMargines+222, TopPage+120);
			e.Graphics.DrawString("Sunset", new Font("Control", 7, FontStyle.Regular), new SolidBrush(Color.Black), 
				Lef_tMargines+263, TopPage+120);
			e.Graphics.DrawString("Twilight", new Font("Control", 7, FontStyle.Regular), new SolidBrush(Color.Black), 
				Lef_tMargines+303, TopPage+120);
			e.Graphics.DrawString(twiRise.ToShortTimeString(), new Font("Control", 7, FontStyle.Regular), new SolidBrush(Color.Black), 
				Lef_tMargines+179, TopPage+135);
			e.Graphics.DrawString(sunrise.ToShortTimeString(), new Font("Control", 7, FontStyle.Regular), new SolidBrush(Color.Black), 
				Lef_tMargines+220, TopPage+135);
			e.Graphics.DrawString(sunset.ToShortTimeString(), new Font("Control", 7, FontStyle.Regular), new SolidBrush(Color.Black), 
				Lef_tMargines+261, TopPage+135);
			e.Graphics.DrawString(twiSet.ToShortTimeString(), new Font("Control", 7, FontStyle.Regular), new SolidBrush(Color.Black), 
				Lef_tMargines+302, TopPage+135);
			e.Graphics.DrawString(twiRise2.ToShortTimeString(), new Font("Control", 7, FontStyle.Regular), new SolidBrush(Color.Black), 
				Lef_tMargines+179, TopPage+150);
			e.Graphics.DrawString(sunrise2.ToShortTimeString(), new Font("Control", 7, FontStyle.Regular), new SolidBrush(Color.Black), 
				Lef_tMargines+220, TopPage+150);
			e.Graphics.DrawString(sunset2.ToShortTimeString(), new Font("Control", 7, FontStyle.Regular), new SolidBrush(Color.Black), 
				Lef_tMargines+261, TopPage+150);
			e.Graphics.DrawString(twiSet2.ToShortTimeString(), new Font("Control", 7, FontStyle.Regular), new SolidBrush(Color.Black), 
				Lef_tMargines+302, TopPage+150);

			//END TWILLIGHT STUFF
			
			//DRAWING RICHTEXT ROW TOP HEADER
			Font rowFont = new Font("Microsoft Sans Serif", 7);  
			Font warningFont = new Font("Microsoft Sans Serif", 10);
			StringFormat sfRow = new StringFormat();           
        	sfRow.Alignment = StringAlignment.Near;            
        	sfRow.LineAlignment = StringAlignment.Near; 
        	sfRow.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;
        	sfRow.Trimming = StringTrimming.Word;
    		
    		  //My Alternate Issues
			if(warningIssue == true)
			{
					string headRow = taskHeadTemp.Replace("\r\n\r\n", "\r\n");
					e.Graphics.DrawString(headRow, rowFont, 
						new SolidBrush(Color.Red),
						new System.Drawing.Rectangle(Lef_tMargines+92, TopPage+85, 
						Right_Page-Right_Margine-Lef_tMargines, 25), sfRow);
			}
			else //Orginal Format
			{    
    				e.Graphics.DrawString(taskHeadTemp, warningFont, 
						new SolidBrush(Color.FromArgb(57, 38, 147)),
						new System.Drawing.Rectangle(Lef_tMargines+92, TopPage+85, 
						Right_Page-Right_Margine-Lef_tMargines, 25), sfRow);
			}
			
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
