/*
 * Paints the orange face of the form and handles its small controls. The paint handler reads
 * weather readings held as string fields and pads whole numbers with a decimal. It then picks one
 * character per position and draws each with ODigitBG (large) or ODigitSm (small) at fixed pixel
 * positions chosen by the string's length, so digits stay right-aligned on the tenths column.
 * Padding writes back to the fields, so later paints see the padded string. The handler also draws
 * a wind-direction arrow from WDeg, and a second paint handler picks a day or night cloud icon and
 * stores its index in the task and tool fields.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace Temperature
{
	public partial class TemperatureForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Draws every readout on each repaint, and each block sits in its own try with an empty
		/// catch. A reading that fails int.Parse therefore leaves only that readout undrawn while
		/// the rest still paint. In every case all digits are parsed before any Draw call, so a
		/// failing string draws none of its digits rather than part of a number. Frame index 10 is
		/// what the code draws for a leading minus sign and for the unavailable placeholders.
		/// </summary>
		private void OrangeBG_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			// These locals are reused by every block below. Each case assigns the values it draws
			// before drawing them, so the initial values, including the dig defaults of 10, never
			// reach Draw on their own.
			string digit1st = "";
			string digit2nd = "";
			string digit3rd = "";
			string digit4th = "";
			int dig1 = 10;
			int dig2 = 10;
			int dig3 = 10;
			int dig4 = 10;
			// Pixels of this color in both digit image sets are treated as transparent, so the
			// orange face shows around each digit.
			ODigitBG.TransparentColor = Color.FromArgb(232,161,102);
			ODigitSm.TransparentColor = Color.FromArgb(232,161,102);


			// ----- current temp -----
			try
			{
				// The markers "N/A", "--" and the empty string skip drawing and leave this spot of
				// the face blank.
				if ( temperature != null && temperature != "N/A" && temperature != "" && temperature != "--")
				{
					// A whole number gets ".0" appended and the field itself is overwritten, so
					// the switch only has to handle one decimal. For example, "7" becomes "7.0"
					// (length 3), "72" becomes "72.0" (4), "-5" becomes "-5.0" (4) and "-12"
					// becomes "-12.0" (5).
					if (temperature.IndexOf(".",0) == -1)
					{
						temperature = temperature.Insert(temperature.Length,".0");
					}

					// The length decides how many positions are drawn. The tenths digit always
					// lands at x=70 and higher digits move left to 46, 26 and 9, skipping the
					// decimal point. Lengths other than 3 to 5 draw nothing. A two-decimal string
					// such as "12.34" hands "." to int.Parse, and the catch leaves it undrawn.
					switch (temperature.Length)
					{
						case 3:
							digit1st = temperature.Substring(0,1);
							// Index 1 holds the decimal point, so the tenths digit is read from
							// index 2: "7.5" draws 7 at x=46 and 5 at x=70.
							digit2nd = temperature.Substring(2,1);
							dig1 = int.Parse(digit1st);
							dig2 = int.Parse(digit2nd);
							this.ODigitBG.Draw(g,46,14,dig1);
							this.ODigitBG.Draw(g,70,14,dig2);
							break;

						case 4: 
							digit1st = temperature.Substring(0,1);
							digit2nd = temperature.Substring(1,1);
							// Index 2 is the point, so for "72.5" the reads are "7", "2" and "5",
							// drawn at x=26, 46 and 70.
							digit3rd = temperature.Substring(3,1);
							// A leading minus cannot be parsed, so it is drawn as frame 10: "-5.0"
							// draws frame 10 at x=26, then 5 and 0.
							if(digit1st == "-")
							{
								dig1 = 10;
							}
							else
							{
								dig1 = int.Parse(digit1st);
							}
							dig2 = int.Parse(digit2nd);
							dig3 = int.Parse(digit3rd);
							this.ODigitBG.Draw(g,26,14,dig1);
							this.ODigitBG.Draw(g,46,14,dig2);
							this.ODigitBG.Draw(g,70,14,dig3);
							break;

						case 5:
							digit1st = temperature.Substring(0,1);
							digit2nd = temperature.Substring(1,1);
							digit3rd = temperature.Substring(2,1);
							// Index 3 is the point in a five-character string. "-12.5" draws frame
							// 10, 1, 2 and 5 at x=9, 26, 46 and 70, and "102.0" draws 1, 0, 2 and
							// 0.
							digit4th = temperature.Substring(4,1);
							if(digit1st == "-")
							{
								dig1 = 10;
							}
							else
							{
								dig1 = int.Parse(digit1st);
							}
							dig2 = int.Parse(digit2nd);
							dig3 = int.Parse(digit3rd);
							dig4 = int.Parse(digit4th);
							this.ODigitBG.Draw(g,9,14,dig1);
							this.ODigitBG.Draw(g,26,14,dig2);
							this.ODigitBG.Draw(g,46,14,dig3);
							this.ODigitBG.Draw(g,70,14,dig4);
							break;
					}
				}
				else
				{}
			}
			catch
			{}

			// ----- current temp long -----
			try
			{
				// Uses the same parsing as the block above, drawn with the small digit set on the
				// y=48 row in the left column and right-aligned on x=54. "--" is not excluded
				// here: it is padded to "--.0" and fails at int.Parse of its second character, so
				// nothing is drawn.
				if ( temperatureEDigital != null && temperatureEDigital != "N/A" && temperatureEDigital != "")
				{
					if (temperatureEDigital.IndexOf(".",0) == -1)
					{
						temperatureEDigital = temperatureEDigital.Insert(temperatureEDigital.Length,".0");
					}

					switch (temperatureEDigital.Length)
					{
						case 3:
							digit1st = temperatureEDigital.Substring(0,1);
							digit2nd = temperatureEDigital.Substring(2,1);
							dig1 = int.Parse(digit1st);
							dig2 = int.Parse(digit2nd);
							this.ODigitSm.Draw(g,38,48,dig1);
							this.ODigitSm.Draw(g,54,48,dig2);
							break;

						case 4: 
							digit1st = temperatureEDigital.Substring(0,1);
							digit2nd = temperatureEDigital.Substring(1,1);
							digit3rd = temperatureEDigital.Substring(3,1);
							if(digit1st == "-")
							{
								dig1 = 10;
							}
							else
							{
								dig1 = int.Parse(digit1st);
							}
							dig2 = int.Parse(digit2nd);
							dig3 = int.Parse(digit3rd);
							this.ODigitSm.Draw(g,25,48,dig1);
							this.ODigitSm.Draw(g,38,48,dig2);
							this.ODigitSm.Draw(g,54,48,dig3);
							break;

						case 5:
							digit1st = temperatureEDigital.Substring(0,1);
							digit2nd = temperatureEDigital.Substring(1,1);
							digit3rd = temperatureEDigital.Substring(2,1);
							digit4th = temperatureEDigital.Substring(4,1);
							if(digit1st == "-")
							{
								dig1 = 10;
							}
							else
							{
								dig1 = int.Parse(digit1st);
							}
							dig2 = int.Parse(digit2nd);
							dig3 = int.Parse(digit3rd);
							dig4 = int.Parse(digit4th);
							this.ODigitSm.Draw(g,13,48,dig1);
							this.ODigitSm.Draw(g,25,48,dig2);
							this.ODigitSm.Draw(g,38,48,dig3);
							this.ODigitSm.Draw(g,54,48,dig4);
							break;
					}
				}
				else
				{}
			}
			catch
			{}

			// ----- current temp liteDigital -----
			try
			{
				// Same layout again on the y=48 row, shifted right so the tenths digit sits at
				// x=121.
				if ( temperatureElowDigital != null && temperatureElowDigital != "N/A" && temperatureElowDigital != "")
				{
					if (temperatureElowDigital.IndexOf(".",0) == -1)
					{
						temperatureElowDigital = temperatureElowDigital.Insert(temperatureElowDigital.Length,".0");
					}

					switch (temperatureElowDigital.Length)
					{
						case 3:
							digit1st = temperatureElowDigital.Substring(0,1);
							digit2nd = temperatureElowDigital.Substring(2,1);
							dig1 = int.Parse(digit1st);
							dig2 = int.Parse(digit2nd);
							this.ODigitSm.Draw(g,105,48,dig1);
							this.ODigitSm.Draw(g,121,48,dig2);
							break;

						case 4: 
							digit1st = temperatureElowDigital.Substring(0,1);
							digit2nd = temperatureElowDigital.Substring(1,1);
							digit3rd = temperatureElowDigital.Substring(3,1);
							if(digit1st == "-")
							{
								dig1 = 10;
							}
							else
							{
								dig1 = int.Parse(digit1st);
							}
							dig2 = int.Parse(digit2nd);
							dig3 = int.Parse(digit3rd);
							this.ODigitSm.Draw(g,92,48,dig1);
							this.ODigitSm.Draw(g,105,48,dig2);
							this.ODigitSm.Draw(g,121,48,dig3);
							break;

						case 5:
							digit1st = temperatureElowDigital.Substring(0,1);
							digit2nd = temperatureElowDigital.Substring(1,1);
							digit3rd = temperatureElowDigital.Substring(2,1);
							digit4th = temperatureElowDigital.Substring(4,1);
							if(digit1st == "-")
							{
								dig1 = 10;
							}
							else
							{
								dig1 = int.Parse(digit1st);
							}
							dig2 = int.Parse(digit2nd);
							dig3 = int.Parse(digit3rd);
							dig4 = int.Parse(digit4th);
							this.ODigitSm.Draw(g,79,48,dig1);
							this.ODigitSm.Draw(g,92,48,dig2);
							this.ODigitSm.Draw(g,105,48,dig3);
							this.ODigitSm.Draw(g,121,48,dig4);
							break;
					}
				}
				else
				{}
			}
			catch
			{}

			// ----- current dew -----
			try
			{
				// The dew readout reuses the large-digit columns of the temperature readout (9,
				// 26, 46, 70), moved down to y=80.
				if ( dew != null && dew != "N/A" && dew != "" && dew != "--")
				{
					if (dew.IndexOf(".",0) == -1)
					{
						dew = dew.Insert(dew.Length,".0");
					}


					switch (dew.Length)
					{
						case 3:
							digit1st = dew.Substring(0,1);
							digit2nd = dew.Substring(2,1);
							dig1 = int.Parse(digit1st);
							dig2 = int.Parse(digit2nd);
							this.ODigitBG.Draw(g,46,80,dig1);
							this.ODigitBG.Draw(g,70,80,dig2);
							break;

						case 4: 
							digit1st = dew.Substring(0,1);
							digit2nd = dew.Substring(1,1);
							digit3rd = dew.Substring(3,1);
							if(digit1st == "-")
							{
								dig1 = 10;
							}
							else
							{
								dig1 = int.Parse(digit1st);
							}
							dig2 = int.Parse(digit2nd);
							dig3 = int.Parse(digit3rd);
							this.ODigitBG.Draw(g,26,80,dig1);
							this.ODigitBG.Draw(g,46,80,dig2);
							this.ODigitBG.Draw(g,70,80,dig3);
							break;

						case 5:
							digit1st = dew.Substring(0,1);
							digit2nd = dew.Substring(1,1);
							digit3rd = dew.Substring(2,1);
							digit4th = dew.Substring(4,1);
							if(digit1st == "-")
							{
								dig1 = 10;
							}
							else
							{
								dig1 = int.Parse(digit1st);
							}
							dig2 = int.Parse(digit2nd);
							dig3 = int.Parse(digit3rd);
							dig4 = int.Parse(digit4th);
							this.ODigitBG.Draw(g,9,80,dig1);
							this.ODigitBG.Draw(g,26,80,dig2);
							this.ODigitBG.Draw(g,46,80,dig3);
							this.ODigitBG.Draw(g,70,80,dig4);
							break;
					}
				}
				else
				{}
			}
			catch
			{}

			// ----- current dew long -----
			try
			{
				// Small-digit dew readout on the y=112 row in the left column, at the same x
				// positions used on the y=48 row.
				if ( dewEDigital != null && dewEDigital != "N/A" && dewEDigital != "")
				{
					if (dewEDigital.IndexOf(".",0) == -1)
					{
						dewEDigital = dewEDigital.Insert(dewEDigital.Length,".0");
					}

					switch (dewEDigital.Length)
					{
						case 3:
							digit1st = dewEDigital.Substring(0,1);
							digit2nd = dewEDigital.Substring(2,1);
							dig1 = int.Parse(digit1st);
							dig2 = int.Parse(digit2nd);
							this.ODigitSm.Draw(g,38,112,dig1);
							this.ODigitSm.Draw(g,54,112,dig2);
							break;

						case 4: 
							digit1st = dewEDigital.Substring(0,1);
							digit2nd = dewEDigital.Substring(1,1);
							digit3rd = dewEDigital.Substring(3,1);
							if(digit1st == "-")
							{
								dig1 = 10;
							}
							else
							{
								dig1 = int.Parse(digit1st);
							}
							dig2 = int.Parse(digit2nd);
							dig3 = int.Parse(digit3rd);
							this.ODigitSm.Draw(g,25,112,dig1);
							this.ODigitSm.Draw(g,38,112,dig2);
							this.ODigitSm.Draw(g,54,112,dig3);
							break;

						case 5:
							digit1st = dewEDigital.Substring(0,1);
							digit2nd = dewEDigital.Substring(1,1);
							digit3rd = dewEDigital.Substring(2,1);
							digit4th = dewEDigital.Substring(4,1);
							if(digit1st == "-")
							{
								dig1 = 10;
							}
							else
							{
								dig1 = int.Parse(digit1st);
							}
							dig2 = int.Parse(digit2nd);
							dig3 = int.Parse(digit3rd);
							dig4 = int.Parse(digit4th);
							this.ODigitSm.Draw(g,13,112,dig1);
							this.ODigitSm.Draw(g,25,112,dig2);
							this.ODigitSm.Draw(g,38,112,dig3);
							this.ODigitSm.Draw(g,54,112,dig4);
							break;
					}
				}
				else
				{}
			}
			catch
			{}

			// ----- current dew liteDigital -----
			try
			{
				// Right-column small readout at y=112; its x positions, 81 to 123, sit two pixels
				// right of the matching y=48 readout.
				if ( dewElowDigital != null && dewElowDigital != "N/A" && dewElowDigital != "")
				{
					if (dewElowDigital.IndexOf(".",0) == -1)
					{
						dewElowDigital = dewElowDigital.Insert(dewElowDigital.Length,".0");
					}

					switch (dewElowDigital.Length)
					{
						case 3:
							digit1st = dewElowDigital.Substring(0,1);
							digit2nd = dewElowDigital.Substring(2,1);
							dig1 = int.Parse(digit1st);
							dig2 = int.Parse(digit2nd);
							this.ODigitSm.Draw(g,107,112,dig1);
							this.ODigitSm.Draw(g,123,112,dig2);
							break;

						case 4: 
							digit1st = dewElowDigital.Substring(0,1);
							digit2nd = dewElowDigital.Substring(1,1);
							digit3rd = dewElowDigital.Substring(3,1);
							if(digit1st == "-")
							{
								dig1 = 10;
							}
							else
							{
								dig1 = int.Parse(digit1st);
							}
							dig2 = int.Parse(digit2nd);
							dig3 = int.Parse(digit3rd);
							this.ODigitSm.Draw(g,94,112,dig1);
							this.ODigitSm.Draw(g,107,112,dig2);
							this.ODigitSm.Draw(g,123,112,dig3);
							break;

						case 5:
							digit1st = dewElowDigital.Substring(0,1);
							digit2nd = dewElowDigital.Substring(1,1);
							digit3rd = dewElowDigital.Substring(2,1);
							digit4th = dewElowDigital.Substring(4,1);
							if(digit1st == "-")
							{
								dig1 = 10;
							}
							else
							{
								dig1 = int.Parse(digit1st);
							}
							dig2 = int.Parse(digit2nd);
							dig3 = int.Parse(digit3rd);
							dig4 = int.Parse(digit4th);
							this.ODigitSm.Draw(g,81,112,dig1);
							this.ODigitSm.Draw(g,94,112,dig2);
							this.ODigitSm.Draw(g,107,112,dig3);
							this.ODigitSm.Draw(g,123,112,dig4);
							break;
					}
				}
				else
				{}
			}
			catch
			{}
			

			// ----- current RH -----
			try
			{
				// Relative humidity is drawn as an integer with no decimal padding, right-aligned
				// at x=183. "7" draws one digit, and "100" draws 1, 0 and 0 at x=148, 166 and 183.
				// A minus sign or decimal point fails int.Parse, and lengths above 3 match no
				// case; either way nothing is drawn.
				if ( RH != null && RH != "N/A" && RH != "" && RH != "--")
				{
					switch (RH.Length)
					{
						case 1:
							digit1st = RH.Substring(0,1);
							dig1 = int.Parse(digit1st);
							this.ODigitBG.Draw(g,183,45,dig1);
							break;

						case 2: 
							digit1st = RH.Substring(0,1);
							digit2nd = RH.Substring(1,1);
							dig1 = int.Parse(digit1st);
							dig2 = int.Parse(digit2nd);
							this.ODigitBG.Draw(g,166,45,dig1);
							this.ODigitBG.Draw(g,183,45,dig2);
							break;

						case 3: 
							digit1st = RH.Substring(0,1);
							digit2nd = RH.Substring(1,1);
							digit3rd = RH.Substring(2,1);
							dig1 = int.Parse(digit1st);
							dig2 = int.Parse(digit2nd);
							dig3 = int.Parse(digit3rd);
							this.ODigitBG.Draw(g,148,45,dig1);
							this.ODigitBG.Draw(g,166,45,dig2);
							this.ODigitBG.Draw(g,183,45,dig3);
							break;
					}
				
				}
				else
				{}
			}
			catch
			{}


			// ----- current barometer -----
			try
			{
				if ( BA != null && BA != "N/A" && BA != "" && BA != "--")
				{
					// Normalizes to exactly two decimals so only length 5 remains: "29.9" becomes
					// "29.90" and "30" becomes "30.00". Other shapes are not padded, and anything
					// not five characters long draws nothing.
					if (BA.IndexOf(".",0) != -1 && BA.Length == 4)
					{
						BA = BA.Insert(BA.Length,"0");
					}
					else if (BA.IndexOf(".",0) == -1 && BA.Length == 2)
					{
						BA = BA.Insert(BA.Length,".00");
					}

					// Index 2 is the point, so "29.92" draws 2, 9, 9 and 2 at x=147, 166, 191 and
					// 209, leaving the wider gap for the point.
					switch (BA.Length)
					{
						case 5: 
							digit1st = BA.Substring(0,1);
							digit2nd = BA.Substring(1,1);
							digit3rd = BA.Substring(3,1);
							digit4th = BA.Substring(4,1);
							dig1 = int.Parse(digit1st);
							dig2 = int.Parse(digit2nd);
							dig3 = int.Parse(digit3rd);
							dig4 = int.Parse(digit4th);
							this.ODigitBG.Draw(g,147,87,dig1);
							this.ODigitBG.Draw(g,166,87,dig2);
							this.ODigitBG.Draw(g,191,87,dig3);
							this.ODigitBG.Draw(g,209,87,dig4);
							break;
					}
				
				}
				else
				{}
			}
			catch
			{}


			//------ current WindChill -----
			try
			{
				// Wind chill uses the small digits on the top row at y=13, right-aligned on x=158,
				// with the same minus handling as the temperature readouts.
				if (WindChill != null && WindChill != "N/A" && WindChill != "" && WindChill != "--")
				{
					if (WindChill.IndexOf(".",0) == -1)
					{
						WindChill = WindChill.Insert(WindChill.Length,".0");
					}

					switch (WindChill.Length)
					{
						case 3:
							digit1st = WindChill.Substring(0,1);
							digit2nd = WindChill.Substring(2,1);
							dig1 = int.Parse(digit1st);
							dig2 = int.Parse(digit2nd);
							this.ODigitSm.Draw(g,141,13,dig1);
							this.ODigitSm.Draw(g,158,13,dig2);
							break;

						case 4: 
							digit1st = WindChill.Substring(0,1);
							digit2nd = WindChill.Substring(1,1);
							digit3rd = WindChill.Substring(3,1);
							if(digit1st == "-")
							{
								dig1 = 10;
							}
							else
							{
								dig1 = int.Parse(digit1st);
							}
							dig2 = int.Parse(digit2nd);
							dig3 = int.Parse(digit3rd);
							this.ODigitSm.Draw(g,128,13,dig1);
							this.ODigitSm.Draw(g,141,13,dig2);
							this.ODigitSm.Draw(g,158,13,dig3);
							break;

						case 5:
							digit1st = WindChill.Substring(0,1);
							digit2nd = WindChill.Substring(1,1);
							digit3rd = WindChill.Substring(2,1);
							digit4th = WindChill.Substring(4,1);
							if(digit1st == "-")
							{
								dig1 = 10;
							}
							else
							{
								dig1 = int.Parse(digit1st);
							}
							dig2 = int.Parse(digit2nd);
							dig3 = int.Parse(digit3rd);
							dig4 = int.Parse(digit4th);
							this.ODigitSm.Draw(g,115,13,dig1);
							this.ODigitSm.Draw(g,128,13,dig2);
							this.ODigitSm.Draw(g,141,13,dig3);
							this.ODigitSm.Draw(g,158,13,dig4);
							break;
					}
				}
				else
				{}
				// "N/A" is excluded above, so only this branch paints it, using frame 10 in all
				// four positions.
				if (WindChill != null && WindChill == "N/A")
				{
					this.ODigitSm.Draw(g,115,13,10);
					this.ODigitSm.Draw(g,128,13,10);
					this.ODigitSm.Draw(g,141,13,10);
					this.ODigitSm.Draw(g,158,13,10);
				}	
			}
			catch
			{}


			// ------ current HeatIndex -----
			try
			{
				// Heat index follows the wind chill layout, right-aligned on x=226, but has no
				// minus branch. A leading "-" therefore fails int.Parse and the readout is left
				// blank.
				if (HeatIndex != null && HeatIndex != "N/A" && HeatIndex != "" && HeatIndex != "--")
				{
					if (HeatIndex.IndexOf(".",0) == -1)
					{
						HeatIndex = HeatIndex.Insert(HeatIndex.Length,".0");
					}

					switch (HeatIndex.Length)
					{
						case 3:
							digit1st = HeatIndex.Substring(0,1);
							digit2nd = HeatIndex.Substring(2,1);
							dig1 = int.Parse(digit1st);
							dig2 = int.Parse(digit2nd);
							this.ODigitSm.Draw(g,210,13,dig1);
							this.ODigitSm.Draw(g,226,13,dig2);
							break;

						case 4: 
							digit1st = HeatIndex.Substring(0,1);
							digit2nd = HeatIndex.Substring(1,1);
							digit3rd = HeatIndex.Substring(3,1);
							dig1 = int.Parse(digit1st);
							dig2 = int.Parse(digit2nd);
							dig3 = int.Parse(digit3rd);
							this.ODigitSm.Draw(g,197,13,dig1);
							this.ODigitSm.Draw(g,210,13,dig2);
							this.ODigitSm.Draw(g,226,13,dig3);
							break;

						case 5:
							digit1st = HeatIndex.Substring(0,1);
							digit2nd = HeatIndex.Substring(1,1);
							digit3rd = HeatIndex.Substring(2,1);
							digit4th = HeatIndex.Substring(4,1);
							dig1 = int.Parse(digit1st);
							dig2 = int.Parse(digit2nd);
							dig3 = int.Parse(digit3rd);
							dig4 = int.Parse(digit4th);
							this.ODigitSm.Draw(g,184,13,dig1);
							this.ODigitSm.Draw(g,197,13,dig2);
							this.ODigitSm.Draw(g,210,13,dig3);
							this.ODigitSm.Draw(g,226,13,dig4);
							break;
					}
				}
				else
				{}
				// Draws the same four-frame placeholder as wind chill, at the heat index
				// positions.
				if (HeatIndex != null && HeatIndex == "N/A")
				{
					this.ODigitSm.Draw(g,184,13,10);
					this.ODigitSm.Draw(g,197,13,10);
					this.ODigitSm.Draw(g,210,13,10);
					this.ODigitSm.Draw(g,226,13,10);
				}	
			}
			catch
			{}


			// ----- current windS -----
			try
			{
				// A speed of exactly "0.0" draws nothing here, and the same test also suppresses
				// the wind arrow below. Digits are right-aligned on x=315 at y=40.
				if (WindS != null && WindS != "0.0" && WindS != "" && WindS != "N/A")
				{
					if (WindS.IndexOf(".",0) == -1)
					{
						WindS = WindS.Insert(WindS.Length,".0");
					}

					switch (WindS.Length)
					{
						case 3:
							digit1st = WindS.Substring(0,1);
							digit2nd = WindS.Substring(2,1);
							dig1 = int.Parse(digit1st);
							dig2 = int.Parse(digit2nd);
							this.ODigitSm.Draw(g,299,40,dig1);
							this.ODigitSm.Draw(g,315,40,dig2);
							break;

						case 4: 
							digit1st = WindS.Substring(0,1);
							digit2nd = WindS.Substring(1,1);
							digit3rd = WindS.Substring(3,1);
							dig1 = int.Parse(digit1st);
							dig2 = int.Parse(digit2nd);
							dig3 = int.Parse(digit3rd);
							this.ODigitSm.Draw(g,286,40,dig1);
							this.ODigitSm.Draw(g,299,40,dig2);
							this.ODigitSm.Draw(g,315,40,dig3);
							break;

						case 5:
							digit1st = WindS.Substring(0,1);
							digit2nd = WindS.Substring(1,1);
							digit3rd = WindS.Substring(2,1);
							digit4th = WindS.Substring(4,1);
							dig1 = int.Parse(digit1st);
							dig2 = int.Parse(digit2nd);
							dig3 = int.Parse(digit3rd);
							dig4 = int.Parse(digit4th);
							this.ODigitSm.Draw(g,273,40,dig1);
							this.ODigitSm.Draw(g,286,40,dig2);
							this.ODigitSm.Draw(g,299,40,dig3);
							this.ODigitSm.Draw(g,315,40,dig4);
							break;
					}
				}
				else
				{}
				// "N/A" fills the four speed positions with frame 10.
				if (WindS != null && WindS == "N/A")
				{
					this.ODigitSm.Draw(g,273,40,10);
					this.ODigitSm.Draw(g,286,40,10);
					this.ODigitSm.Draw(g,299,40,10);
					this.ODigitSm.Draw(g,315,40,10);
				}
			}
			catch
			{}


			// ----- current GustsS -----
			try
			{
				// Gusts use the speed layout one row down, at y=75. Here "0.0", rather than "N/A",
				// is the placeholder case.
				if (GustsS != null && GustsS != "0.0" && GustsS != "" && GustsS != "--")
				{
					if (GustsS.IndexOf(".",0) == -1)
					{
						GustsS = GustsS.Insert(GustsS.Length,".0");
					}

					switch (GustsS.Length)
					{
						case 3:
							digit1st = GustsS.Substring(0,1);
							digit2nd = GustsS.Substring(2,1);
							dig1 = int.Parse(digit1st);
							dig2 = int.Parse(digit2nd);
							this.ODigitSm.Draw(g,299,75,dig1);
							this.ODigitSm.Draw(g,315,75,dig2);
							break;

						case 4: 
							digit1st = GustsS.Substring(0,1);
							digit2nd = GustsS.Substring(1,1);
							digit3rd = GustsS.Substring(3,1);
							dig1 = int.Parse(digit1st);
							dig2 = int.Parse(digit2nd);
							dig3 = int.Parse(digit3rd);
							this.ODigitSm.Draw(g,286,75,dig1);
							this.ODigitSm.Draw(g,299,75,dig2);
							this.ODigitSm.Draw(g,315,75,dig3);
							break;

						case 5:
							digit1st = GustsS.Substring(0,1);
							digit2nd = GustsS.Substring(1,1);
							digit3rd = GustsS.Substring(2,1);
							digit4th = GustsS.Substring(4,1);
							dig1 = int.Parse(digit1st);
							dig2 = int.Parse(digit2nd);
							dig3 = int.Parse(digit3rd);
							dig4 = int.Parse(digit4th);
							this.ODigitSm.Draw(g,273,75,dig1);
							this.ODigitSm.Draw(g,286,75,dig2);
							this.ODigitSm.Draw(g,299,75,dig3);
							this.ODigitSm.Draw(g,315,75,dig4);
							break;
					}
				}
				else
				{}
				// A zero gust paints frame 10 in all four positions instead of digits.
				if (GustsS != null && GustsS == "0.0")
				{
					this.ODigitSm.Draw(g,273,75,10);
					this.ODigitSm.Draw(g,286,75,10);
					this.ODigitSm.Draw(g,299,75,10);
					this.ODigitSm.Draw(g,315,75,10);
			
				}
			}
			catch
			{}


			// ------ wind wheel ------
			try 
			{
				// The arrow is skipped when the speed is "0.0" or "N/A"; otherwise WDeg is parsed
				// as a float and turned into an arc sweep.
				if (WindS != null && WindS != "0.0" && WindS != "N/A")
				{
					Pen blackPen = new Pen(Color.FromArgb(15,15,15),8);

					blackPen.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;

					// Turns a WDeg of exactly 180, which would give both arcs a zero sweep, into
					// 181, a 1-degree sweep. The field keeps the new value.
					if (WDeg == "180")
					{
						WDeg = "181";
					}
					else
					{}

					// The outer circle has radius 57.5 centred at (299.5, 66.5), and the inner one
					// has radius 45 centred at (300, 66.75), so the two are nearly concentric.
					float x1 = 242;
					float y1 = 9;
					float width1 = 115;
					float height1 = 115;
					// GDI+ measures arc angles clockwise from the positive x axis, so start 90 is
					// the bottom of the circle and the sweep WDeg - 180 ends at screen angle WDeg
					// + 270. A WDeg of 0 ends at the top, 90 at the right and 270 at the left.
					float startAngle1 = 90;
					float sweepAngle1 = float.Parse(WDeg) - 180;

					float x2 = 255;
					float y2 = 21.75f;
					float width2 = 90;
					float height2 = 90;
					float startAngle2 = 90;
					float sweepAngle2 = float.Parse(WDeg) - 180;

					GraphicsPath gPath1 = new GraphicsPath();
					GraphicsPath gPath3 = new GraphicsPath();
					GraphicsPath gPath5 = new GraphicsPath();
					
					gPath1.AddArc(x1,y1,width1,height1,startAngle1,sweepAngle1);
					gPath3.AddArc(x2,y2,width2,height2,startAngle2,sweepAngle2);
					
					// The arcs are never drawn. Only their end points are used: one on each
					// circle, at the same angle.
					PointF p1 = gPath1.GetLastPoint();
					PointF p3 = gPath3.GetLastPoint();

					// The line runs from the inner point to the outer one, so the ArrowAnchor end
					// cap sits on the outer ring.
					gPath5.AddLine(p3.X,p3.Y,p1.X,p1.Y);
				
					// Anti-aliasing is turned on here, after all digits are drawn, so within this
					// handler it affects only the arrow.
					e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
					e.Graphics.DrawPath(blackPen,gPath5);

					blackPen.Dispose();
					gPath1.Dispose();
					gPath3.Dispose();
					gPath5.Dispose();
				}
			}
			catch
			{}
		}

		/// <summary>
		/// Mirrors the checkbox into the form's TopMost and saves the choice through SaveSettings
		/// on every change.
		/// </summary>
		private void Topmost_CheckedChanged(object sender, System.EventArgs e)
		{
			if (Topmost.Checked)
			{
				this.TopMost = true;
			}
			else
			{
				this.TopMost = false;
			}
			SaveSettings();
		}

		/// <summary>
		/// Hands the image to the dialog through the CurrentRadar field and the static
		/// Form5.imgName, both set before the dialog is constructed. When the checkbox is on,
		/// TopMost is cleared while the modal dialog is open and restored afterwards. The handler
		/// does nothing while the control has no image.
		/// </summary>
		private void imgCrtlNation_Click(object sender, System.EventArgs e)
		{
			if (imgCrtlNation.Image != null)
			{
				CurrentRadar = imgCrtlNation.Image;
				MetWeather.Form5.imgName = "US";
				MetWeather.Form5 radarForm = new MetWeather.Form5();
				if (this.Topmost.Checked)
				{
					this.TopMost = false;
				}
				radarForm.ShowDialog();
				if (this.Topmost.Checked)
				{
					this.TopMost = true;
				}
			}

		}

		/// <summary>
		/// Same flow as the national image but with the name "Local"; TopMost is lowered before the
		/// image is handed over rather than after, which leaves the outcome unchanged.
		/// </summary>
		private void imgCtrlZoom_Click(object sender, System.EventArgs e)
		{
			if (imgCtrlZoom.Image != null)
			{
				if (this.Topmost.Checked)
				{
					this.TopMost = false;
				}
				CurrentRadar = imgCtrlZoom.Image;
				MetWeather.Form5.imgName = "Local";
				MetWeather.Form5 radarForm = new MetWeather.Form5();
				radarForm.ShowDialog();
				if (this.Topmost.Checked)
				{
					this.TopMost = true;
				}
			}

		}

		private void imgCtrlZoom_MouseLeave(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// The hand cursor appears only when there is an image to open, and MouseLeave always
		/// restores the default.
		/// </summary>
		private void imgCtrlZoom_MouseEnter(object sender, System.EventArgs e)
		{
			if (imgCtrlZoom.Image != null)
			{
				this.Cursor = Cursors.Hand;
			}
		}

		/// <summary>
		/// Chooses a day or night cloud icon from the sky code in Clouds. It records the chosen
		/// frame index as a string in the task and tool fields, and records the choice in toolDay.
		/// </summary>
		private void IconClouds_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = e.Graphics;

			if (Clouds != "")
			{
				double timeMidnight;
				double timeRise;
				double timeSet;
				double timeRise2;
				double timeSet2;
				TimeSpan span1 = this.timeNow.TimeOfDay;
				timeMidnight = span1.TotalHours;
				TimeSpan span2 = this.sunrise.TimeOfDay;
				timeRise = span2.TotalHours;
				TimeSpan span3 = this.sunset.TimeOfDay;
				timeSet = span3.TotalHours;
				// Times are hours since midnight, and offset is subtracted from both gaps. With
				// offset 0, a time of 14.0, sunrise 6.5 and sunset 19.8 give timeRise2 = -7.5 and
				// timeSet2 = 5.8, which is day. At 21.0, timeSet2 is -1.2 and the night branch
				// runs.
				timeRise2 = timeRise - timeMidnight - offset;
				timeSet2 = timeSet - timeMidnight - offset;

				if (timeSet2 > 0 && timeRise2 < 0) // ----- IS IT DAY? ----
				{
					toolDay = true;
					// CLR and SKC map to frame 0, FEW and SCT to 1, BKN to 2, OVC to 3, and UNA or
					// any unknown code to 4. The night switch uses the same mapping on CloudsN.
					switch (Clouds)
					{
						case "CLR":
							CloudsD.Draw(g,0,0,0);	// sunny
							taskCloudsD = "0";
							toolCloudsD = "0";
							break;

						case "SKC":
							CloudsD.Draw(g,0,0,0);	// sunny
							taskCloudsD = "0";
							toolCloudsD = "0";
							break;

						case "FEW":
							CloudsD.Draw(g,0,0,1);	// partly sunny
							taskCloudsD = "1";
							toolCloudsD = "1";
							break;
						
						case "SCT":
							CloudsD.Draw(g,0,0,1);	// partly sunny
							taskCloudsD = "1";
							toolCloudsD = "1";
							break;

						case "BKN":
							CloudsD.Draw(g,0,0,2);	// partly cloudy
							taskCloudsD = "2";
							toolCloudsD = "2";
							break;

						case "OVC":
							CloudsD.Draw(g,0,0,3);	// mostly cloudy
							taskCloudsD = "3";
							toolCloudsD = "3";
							break;

						case "UNA":
							CloudsD.Draw(g,0,0,4);	// cloudy
							taskCloudsD = "4";
							toolCloudsD = "4";
							break;

						default:
							CloudsD.Draw(g,0,0,4);	// cloudy
							taskCloudsD = "4";
							toolCloudsD = "4";
							break;
					}
				}
				else // NIGHT
				{
					toolDay = false;
					switch (Clouds)
					{
						case "CLR":
							CloudsN.Draw(g,0,0,0);
							taskCloudsN = "0";
							toolCloudsN = "0";
							break;

						case "SKC":
							CloudsN.Draw(g,0,0,0);
							taskCloudsN = "0";
							toolCloudsN = "0";
							break;

						case "FEW":
							CloudsN.Draw(g,0,0,1);
							taskCloudsN = "1";
							toolCloudsN = "1";
							break;
						
						case "SCT":
							CloudsN.Draw(g,0,0,1);
							taskCloudsN = "1";
							toolCloudsN = "1";
							break;

						case "BKN":
							CloudsN.Draw(g,0,0,2);	// partly cloudy
							taskCloudsN = "2";
							toolCloudsN = "2";
							break;

						case "OVC":
							CloudsN.Draw(g,0,0,3);	// mostly cloudy
							taskCloudsN = "3";
							toolCloudsN = "3";
							break;

						case "UNA":
							CloudsN.Draw(g,0,0,4);	// cloudy
							taskCloudsN = "4";
							toolCloudsN = "4";
							break;

						default:
							CloudsN.Draw(g,0,0,4);	// cloudy
							taskCloudsN = "4";
							toolCloudsN = "4";
							break;
					}
				}
			}
			else 
			{
				// An empty code draws day frame 4 whatever the time of day and sets taskCloudsN,
				// toolCloudsN and toolCloudsD to "4".
				CloudsD.Draw(g,0,0,4);	// cloudy
				taskCloudsN = "4";
				toolCloudsN = "4";
				toolCloudsD = "4";
			}

			// With no zip code entered, day frame 4 is drawn over whatever was painted above, and
			// the same three fields are reset to "4".
			if (zipcodeBox.Text.Length == 0) 
			{
				CloudsD.Draw(g,0,0,4);	// cloudy
				taskCloudsN = "4";
				toolCloudsN = "4";
				toolCloudsD = "4";
			}
		}


		/// <summary>
		/// Opens the dialog modally; when the checkbox is on, TopMost is lifted for the dialog's
		/// lifetime.
		/// </summary>
		private void extrema_Click(object sender, System.EventArgs e)
		{
			MetWeather.Form7 extremadlg = new MetWeather.Form7();
			if (Topmost.Checked)
			{
				this.TopMost = false;
			}
			extremadlg.ShowDialog();
			if (Topmost.Checked)
			{
				this.TopMost = true;
			}

		
		}

		/// <summary>
		/// Same modal pattern as the dialog above.
		/// </summary>
		private void forcast_Click(object sender, System.EventArgs e)
		{
			MetWeather.Form8 forcastdlg = new MetWeather.Form8();
			if (Topmost.Checked)
			{
				this.TopMost = false;
			}
			forcastdlg.ShowDialog();
			if (Topmost.Checked)
			{
				this.TopMost = true;
			}

		}
	}

}
