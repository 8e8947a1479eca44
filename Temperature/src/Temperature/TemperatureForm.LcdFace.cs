/*
 * Paints the LCD face of the form. Each reading kept as text in a form field is turned into
 * digit-image indices and drawn right-aligned at fixed pixel positions: temperature and its
 * temperatureEDigital/temperatureElowDigital companions, dew point and its companions, humidity,
 * pressure, wind chill, heat index, and wind and gust speed. Large digits go through DigitBG and
 * small ones through DigitSm, and a wind-direction arrow from WDeg is drawn last. Each reading
 * sits in its own try with an empty catch, so text that fails to parse leaves only that reading
 * blank while painting goes on. Several fields are padded in place, so the padded text stays in
 * the field for whatever reads it after a paint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;


namespace Temperature
{
	public partial class TemperatureForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Runs on each paint with the PaintEventArgs graphics, and the digits come from form
		/// fields set elsewhere, so new values appear on the next repaint. Every section repeats
		/// one pattern: guard the text, pad it, switch on its length, pick the characters that are
		/// digits, parse them, then draw.
		/// </summary>
		private void LCDBg_Paint(object sender, System.Windows.Forms.PaintEventArgs e) 
		{
			Graphics g = e.Graphics;
			// Scratch strings and indices are reused by every section below; each case assigns the
			// ones it draws before drawing, so values left by an earlier section never reach the
			// screen.
			string digit1st = "";
			string digit2nd = "";
			string digit3rd = "";
			string digit4th = "";
			// Index 10 is also the image the code draws for a leading '-', and for every slot of
			// the wind chill, heat index, wind and gust rows when those have no value.
			int dig1 = 10;
			int dig2 = 10;
			int dig3 = 10;
			int dig4 = 10;

			// Temperature
			DigitBG.TransparentColor = Color.FromArgb(158, 171, 160);
			DigitSm.TransparentColor = Color.FromArgb(158, 171, 160);

			try
			{
				// Skips the missing-value markers, so a temperature of null, empty, 'N/A' or '--'
				// leaves the large top-left digits blank.
				if (temperature != null && temperature != "N/A" && temperature != "" && temperature != "--")
				{
					// Whole numbers get a '.0' tail so every value has one decimal, e.g. '72'
					// becomes '72.0'; the result is stored back into the temperature field itself.
					if (temperature.IndexOf(".", 0) == -1)  
					{
						temperature = temperature.Insert(temperature.Length, ".0");
					}            

					// The length picks how many digit slots are used; a one-decimal value is 3 to
					// 5 characters long, and the other lengths fall into empty cases and draw
					// nothing.
					switch (temperature.Length)
					{
						case 0:
						{
							break;
						}

						case 1:
						{
							break;
						}

						case 2:
						{
							break;
						}

						// Length 3 is one whole digit plus a decimal, e.g. '5.0': indices 0 and 2
						// skip the dot, and the digits go to x 46 and 70, the two rightmost large
						// slots.
						case 3:
						{
							digit1st = temperature.Substring(0,1);
							digit2nd = temperature.Substring(2,1);
			
							dig1 = int.Parse(digit1st);
							dig2 = int.Parse(digit2nd);
			
							DigitBG.Draw(g,46, 14, dig1);
							DigitBG.Draw(g,70, 14, dig2);
							break;
						}

						// Length 4 is 'dd.d' or '-d.d'; e.g. '72.0' draws 7, 2, 0 at x 26, 46, 70,
						// and the decimal digit stays at x 70 in every case, so values line up on
						// the point.
						case 4:
						{
							digit1st = temperature.Substring(0,1);
							digit2nd = temperature.Substring(1,1);
							digit3rd = temperature.Substring(3,1);

							// A leading minus, as in '-5.3', is drawn as image 10 instead of being
							// parsed, since int.Parse cannot read '-' on its own.
							if (digit1st == "-")
							{
								dig1 = 10;
							}
							else
							{
								dig1 = int.Parse(digit1st);
							}

							dig2 = int.Parse(digit2nd);
							dig3 = int.Parse(digit3rd);
							
							DigitBG.Draw(g, 26, 14, dig1);
							DigitBG.Draw(g, 46, 14, dig2);
							DigitBG.Draw(g, 70, 14, dig3);
							break;
						}
						// Length 5 is 'ddd.d' or '-dd.d', e.g. '-12.5' draws image 10 then 1, 2, 5
						// at x 9, 26, 46, 70. A value with two decimals such as '72.45' reaches
						// int.Parse(".") for its third character and throws before any Draw, so
						// that reading is left blank.
						case 5:
						{
							digit1st = temperature.Substring(0,1);
							digit2nd = temperature.Substring(1,1);
							digit3rd = temperature.Substring(2,1);
							digit4th = temperature.Substring(4,1);

							if (digit1st == "-")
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

							DigitBG.Draw(g, 9, 14, dig1);
							DigitBG.Draw(g, 26, 14, dig2);
							DigitBG.Draw(g, 46, 14, dig3);
							DigitBG.Draw(g, 70, 14, dig4);
							break;
						}
						case 6:
						{
							break;
						}
						case 7:
						{
							break;
						}
					}
				} // No Data
			}
			catch {}

			// Tedit
			try
			{
				// Small-digit row at y 48 for temperatureEDigital, right-aligned on x 54. This
				// guard lets '--' through: it is padded to '--.0', its second '-' fails int.Parse,
				// and the empty catch leaves the row blank.
				if (temperatureEDigital != null && temperatureEDigital != "N/A" && temperatureEDigital != "")
				{
					if (temperatureEDigital.IndexOf(".", 0) == -1)  
					{
						temperatureEDigital = temperatureEDigital.Insert(temperatureEDigital.Length, ".0");
					}            

					switch (temperatureEDigital.Length)
					{
						case 0:
						{
							break;
						}

						case 1:
						{
							break;
						}

						case 2:
						{
							break;
						}

						// Same slot scheme as the large row with the small-digit pitch: decimal at
						// x 54, ones at 38, tens at 25, and hundreds or minus at 13.
						case 3:
						{
							digit1st = temperatureEDigital.Substring(0,1);
							digit2nd = temperatureEDigital.Substring(2,1);
			
							dig1 = int.Parse(digit1st);
							dig2 = int.Parse(digit2nd);
			
							DigitSm.Draw(g,38, 48, dig1);
							DigitSm.Draw(g,54, 48, dig2);
							break;
						}

						case 4:
						{
							digit1st = temperatureEDigital.Substring(0,1);
							digit2nd = temperatureEDigital.Substring(1,1);
							digit3rd = temperatureEDigital.Substring(3,1);

							if (digit1st == "-")
							{
								dig1 = 10;
							}
							else
							{
								dig1 = int.Parse(digit1st);
							}

							dig2 = int.Parse(digit2nd);
							dig3 = int.Parse(digit3rd);
							
							DigitSm.Draw(g, 25, 48, dig1);
							DigitSm.Draw(g, 38, 48, dig2);
							DigitSm.Draw(g, 54, 48, dig3);
							break;
						}
						case 5:
						{
							digit1st = temperatureEDigital.Substring(0,1);
							digit2nd = temperatureEDigital.Substring(1,1);
							digit3rd = temperatureEDigital.Substring(2,1);
							digit4th = temperatureEDigital.Substring(4,1);

							if (digit1st == "-")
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

							DigitSm.Draw(g, 13, 48, dig1);
							DigitSm.Draw(g, 25, 48, dig2);
							DigitSm.Draw(g, 38, 48, dig3);
							DigitSm.Draw(g, 54, 48, dig4);
							break;
						}
						case 6:
						{
							break;
						}
						case 7:
						{
							break;
						}
					}
				} //No Data
			}
			catch {}

			//TLow
			try
			{
				// temperatureElowDigital uses the same steps and length cases, shifted right so
				// its decimal digit lands at x 121 on the same y 48 row.
				if (temperatureElowDigital != null && temperatureElowDigital != "N/A" && temperatureElowDigital != "")
				{
					if (temperatureElowDigital.IndexOf(".", 0) == -1)  
					{
						temperatureElowDigital = temperatureElowDigital.Insert(temperatureElowDigital.Length, ".0");
					}            

					switch (temperatureElowDigital.Length)
					{
						case 0:
						{
							break;
						}
						
						case 1:
						{
							break;
						}

						case 2:
						{
							break;
						}

						case 3:
						{
							digit1st = temperatureElowDigital.Substring(0,1);
							digit2nd = temperatureElowDigital.Substring(2,1);
			
							dig1 = int.Parse(digit1st);
							dig2 = int.Parse(digit2nd);
			
							DigitSm.Draw(g,105, 48, dig1);
							DigitSm.Draw(g,121, 48, dig2);
							break;
						}

						case 4:
						{
							digit1st = temperatureElowDigital.Substring(0,1);
							digit2nd = temperatureElowDigital.Substring(1,1);
							digit3rd = temperatureElowDigital.Substring(3,1);

							if (digit1st == "-")
							{
								dig1 = 10;
							}
							else
							{
								dig1 = int.Parse(digit1st);
							}

							dig2 = int.Parse(digit2nd);
							dig3 = int.Parse(digit3rd);
							
							DigitSm.Draw(g, 92, 48, dig1);
							DigitSm.Draw(g, 105, 48, dig2);
							DigitSm.Draw(g, 121, 48, dig3);
							break;
						}
						case 5:
						{
							digit1st = temperatureElowDigital.Substring(0,1);
							digit2nd = temperatureElowDigital.Substring(1,1);
							digit3rd = temperatureElowDigital.Substring(2,1);
							digit4th = temperatureElowDigital.Substring(4,1);

							if (digit1st == "-")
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

							DigitSm.Draw(g, 79, 48, dig1);
							DigitSm.Draw(g, 92, 48, dig2);
							DigitSm.Draw(g, 105,  48, dig3);
							DigitSm.Draw(g, 121, 48, dig4);
							break;
						}
						case 6:
						{
							break;
						}
						case 7:
						{
							break;
						}
					}
				} //No Data
			}
			catch {}

			//Dew point.
			try
			{
				// Dew point repeats the temperature logic exactly, including the '--' guard and
				// minus handling, on the lower large row at y 80.
				if (dew != null && dew != "N/A" && dew != "" && dew != "--")
				{
					if (dew.IndexOf(".", 0) == -1)  
					{
						dew = dew.Insert(dew.Length, ".0");
					}            

					switch (dew.Length)
					{
						case 0:
						{
							break;
						}
						
						case 1:
						{
							break;
						}
			
						case 2:
						{
							break;
						}
						
						case 3:
						{
							digit1st = dew.Substring(0,1);
							digit2nd = dew.Substring(2,1);
			
							dig1 = int.Parse(digit1st);
							dig2 = int.Parse(digit2nd);
			
							DigitBG.Draw(g,46, 80, dig1);
							DigitBG.Draw(g,70, 80, dig2);
							break;
						}

						case 4:
						{
							digit1st = dew.Substring(0,1);
							digit2nd = dew.Substring(1,1);
							digit3rd = dew.Substring(3,1);

							if (digit1st == "-")
							{
								dig1 = 10;
							}
							else
							{
								dig1 = int.Parse(digit1st);
							}

							dig2 = int.Parse(digit2nd);
							dig3 = int.Parse(digit3rd);
							
							DigitBG.Draw(g, 26, 80, dig1);
							DigitBG.Draw(g, 46, 80, dig2);
							DigitBG.Draw(g, 70, 80, dig3);
							break;
						}

						case 5:
						{
							digit1st = dew.Substring(0,1);
							digit2nd = dew.Substring(1,1);
							digit3rd = dew.Substring(2,1);
							digit4th = dew.Substring(4,1);

							if (digit1st == "-")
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

							DigitBG.Draw(g, 9, 80, dig1);
							DigitBG.Draw(g, 26, 80, dig2);
							DigitBG.Draw(g, 46, 80, dig3);
							DigitBG.Draw(g, 70, 80, dig4);
							break;
						}
						case 6:
						{
							break;
						}
						case 7:
						{
							break;
						}
					}
				} //No Data
			}
			catch {}
			
			// DPEdit
			try
			{
				// dewEDigital mirrors temperatureEDigital on the y 112 row, with the same x
				// positions and the same lack of a '--' check.
				if (dewEDigital != null && dewEDigital != "N/A" && dewEDigital != "")
				{
					if (dewEDigital.IndexOf(".", 0) == -1)  
					{
						dewEDigital = dewEDigital.Insert(dewEDigital.Length, ".0");
					}            

					switch (dewEDigital.Length)
					{
						case 0:
						{
							break;
						}
						
						case 1:
						{
							break;
						}

						case 2:
						{
							break;
						}
						
						case 3:
						{
							digit1st = dewEDigital.Substring(0,1);
							digit2nd = dewEDigital.Substring(2,1);
			
							dig1 = int.Parse(digit1st);
							dig2 = int.Parse(digit2nd);
			
							DigitSm.Draw(g,38, 112, dig1);
							DigitSm.Draw(g,54, 112, dig2);
							break;
						}

						case 4:
						{
							digit1st = dewEDigital.Substring(0,1);
							digit2nd = dewEDigital.Substring(1,1);
							digit3rd = dewEDigital.Substring(3,1);

							if (digit1st == "-")
							{
								dig1 = 10;
							}
							else
							{
								dig1 = int.Parse(digit1st);
							}

							dig2 = int.Parse(digit2nd);
							dig3 = int.Parse(digit3rd);
							
							DigitSm.Draw(g, 25, 112, dig1);
							DigitSm.Draw(g, 38, 112, dig2);
							DigitSm.Draw(g, 54, 112, dig3);
							break;
						}

						case 5:
						{
							digit1st = dewEDigital.Substring(0,1);
							digit2nd = dewEDigital.Substring(1,1);
							digit3rd = dewEDigital.Substring(2,1);
							digit4th = dewEDigital.Substring(4,1);

							if (digit1st == "-")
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

							DigitSm.Draw(g, 13, 112, dig1);
							DigitSm.Draw(g, 25, 112, dig2);
							DigitSm.Draw(g, 38, 112, dig3);
							DigitSm.Draw(g, 54, 112, dig4);
							break;
						}
						case 6:
						{
							break;
						}
						case 7:
						{
							break;
						}
					}
				} // No Data
			}
			catch {}

			//DPLow
			try
			{
				// dewElowDigital mirrors temperatureElowDigital at y 112, placed two pixels
				// further right, with its decimal at x 123.
				if (dewElowDigital != null && dewElowDigital != "N/A" && dewElowDigital != "")
				{
					if (dewElowDigital.IndexOf(".", 0) == -1)  
					{
						dewElowDigital = dewElowDigital.Insert(dewElowDigital.Length, ".0");
					}            

					switch (dewElowDigital.Length)
					{
						case 0:
						{
							break;
						}
						
						case 1:
						{
							break;
						}

						case 2:
						{
							break;
						}
						
						case 3:
						{
							digit1st = dewElowDigital.Substring(0,1);
							digit2nd = dewElowDigital.Substring(2,1);
			
							dig1 = int.Parse(digit1st);
							dig2 = int.Parse(digit2nd);
			
							DigitSm.Draw(g,107, 112, dig1);
							DigitSm.Draw(g,123, 112, dig2);
							break;
						}

						case 4:
						{
							digit1st = dewElowDigital.Substring(0,1);
							digit2nd = dewElowDigital.Substring(1,1);
							digit3rd = dewElowDigital.Substring(3,1);

							if (digit1st == "-")
							{
								dig1 = 10;
							}
							else
							{
								dig1 = int.Parse(digit1st);
							}

							dig2 = int.Parse(digit2nd);
							dig3 = int.Parse(digit3rd);
							
							DigitSm.Draw(g, 94, 112, dig1);
							DigitSm.Draw(g, 107, 112, dig2);
							DigitSm.Draw(g, 123, 112, dig3);
							break;
						}

						case 5:
						{
							digit1st = dewElowDigital.Substring(0,1);
							digit2nd = dewElowDigital.Substring(1,1);
							digit3rd = dewElowDigital.Substring(2,1);
							digit4th = dewElowDigital.Substring(4,1);

							if (digit1st == "-")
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

							DigitSm.Draw(g, 81, 112, dig1);
							DigitSm.Draw(g, 94, 112, dig2);
							DigitSm.Draw(g, 107, 112, dig3);
							DigitSm.Draw(g, 123, 112, dig4);
							break;
						}
						case 6:
						{
							break;
						}
						case 7:
						{
							break;
						}
					}
				} // No Data
			}
			catch {}

			//Humidity
			try
			{
				// Humidity is drawn as an integer with no padding, right-aligned on x 183 at y 45:
				// length 1 uses that slot, length 2 adds x 166 and length 3 adds x 148, e.g. '85'
				// draws 8 at 166 and 5 at 183. It has no minus handling, and text containing '.'
				// fails int.Parse and stays blank.
				if (RH != null && RH != "N/A" && RH != "" && RH != "--")
				{
					switch (RH.Length)
					{
						case 0:
						{
							break;
						}
						
						case 1:
						{
							digit1st = RH.Substring(0,1);
			
							dig1= int.Parse(digit1st);
			
							DigitBG.Draw(g,183, 45, dig1);						
							break;
						}

						case 2:
						{
							digit1st = RH.Substring(0,1);
							digit2nd = RH.Substring(1,1);
			
							dig1 = int.Parse(digit1st);
							dig2 = int.Parse(digit2nd);
			
							DigitBG.Draw(g,166, 45, dig1);
							DigitBG.Draw(g,183, 45, dig2);
							break;
						}

						case 3:
						{
							digit1st = RH.Substring(0,1);
							digit2nd = RH.Substring(1,1);
							digit3rd = RH.Substring(2,1);

							dig1 = int.Parse(digit1st);
							dig2 = int.Parse(digit2nd);
							dig3 = int.Parse(digit3rd);
							
							DigitBG.Draw(g, 148, 45, dig1);
							DigitBG.Draw(g, 166, 45, dig2);
							DigitBG.Draw(g, 183, 45, dig3);
							break;
						}

						case 4:
						{
							break;
						}
						case 5:
						{
							break;
						}
						case 6:
						{
							break;
						}
						case 7:
						{
							break;
						}
					}
				} // No Data
			}
			catch {}

			//Pressure
			try
			{
				// Pressure is drawn only in the two-decimal 'dd.dd' form, so shorter text is
				// padded first, and the padded text is stored back into BA.
				if (BA != null && BA != "N/A" && BA != "" && BA != "--")
				{
					// Barom rounds to two places and prints without trailing zeros, so '30.1'
					// (length 4 with a dot) gains a '0' to become '30.10', and '30' (length 2, no
					// dot) becomes '30.00'; other forms are left unchanged.
					if (BA.IndexOf(".", 0) != -1 && (BA.Length == 4))
					{
						BA = BA.Insert(BA.Length, "0");
					}
					else if (BA.IndexOf(".", 0) == -1 && (BA.Length == 2))
					{
						BA = BA.Insert(BA.Length, ".00");
					}

					// Only length 5 draws; a reading such as '9.5' or '101.25' lands in an empty
					// case and leaves the pressure blank.
					switch (BA.Length)
					{
						case 0:
						{
							break;
						}
						
						case 1:
						{
							break;
						}

						case 2:
						{
							break;
						}
						
						case 3:
						{
							break;
						}
						
						case 4:
						{
							break;
						}

						case 5:
						{
							// '29.92' takes indices 0, 1, 3 and 4, skipping the dot, and draws 2,
							// 9, 9, 2 at x 147, 166, 191, 209; the larger gap between 166 and 191
							// is where the dot is skipped.
							digit1st = BA.Substring(0,1);
							digit2nd = BA.Substring(1,1);
							digit3rd = BA.Substring(3,1);
							digit4th = BA.Substring(4,1);

							dig1 = int.Parse(digit1st);
							dig2 = int.Parse(digit2nd);
							dig3 = int.Parse(digit3rd);
							dig4 = int.Parse(digit4th);
							
							DigitBG.Draw(g, 147, 87, dig1);
							DigitBG.Draw(g, 166, 87, dig2);
							DigitBG.Draw(g, 191, 87, dig3);
							DigitBG.Draw(g, 209, 87, dig4);
							break;
						}

						case 6:
						{
							break;
						}
						
						case 7:
						{
							break;
						}
					}
				} //No Data
			}
			catch {}

			//Wind chill
			try
			{
				// Wind chill uses the small digits on the top row at y 13, right-aligned on x 158,
				// with the same padding and minus handling as temperature.
				if (WindChill != null && WindChill != "N/A" && WindChill != "" && WindChill != "--")
				{
					if (WindChill.IndexOf(".", 0) == -1)  
					{
						WindChill = WindChill.Insert(WindChill.Length, ".0");
					}            

					switch (WindChill.Length)
					{
						case 0:
						{
							break;
						}
						
						case 1:
						{
							break;
						}
						
						case 2:
						{
							break;
						}

						case 3:
						{
							digit1st = WindChill.Substring(0,1);
							digit2nd = WindChill.Substring(2,1);
			
							dig1 = int.Parse(digit1st);
							dig2 = int.Parse(digit2nd);

							DigitSm.Draw(g, 141, 13, dig1);
							DigitSm.Draw(g, 158, 13, dig2);
							break;
						}

						case 4:
						{
							digit1st = WindChill.Substring(0,1);
							digit2nd = WindChill.Substring(1,1);
							digit3rd = WindChill.Substring(3,1);

							if (digit1st == "-")
							{
								dig1 = 10;
							}
							else
							{
								dig1 = int.Parse(digit1st);
							}

							dig2 = int.Parse(digit2nd);
							dig3 = int.Parse(digit3rd);
							
							DigitSm.Draw(g, 128, 13, dig1);
							DigitSm.Draw(g, 141, 13, dig2);
							DigitSm.Draw(g, 158, 13, dig3);
							break;
						}

						case 5:
						{
							digit1st = WindChill.Substring(0,1);
							digit2nd = WindChill.Substring(1,1);
							digit3rd = WindChill.Substring(2,1);
							digit4th = WindChill.Substring(4,1);

							if (digit1st == "-")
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

							DigitSm.Draw(g, 115, 13, dig1);
							DigitSm.Draw(g, 128, 13, dig2);
							DigitSm.Draw(g, 141, 13, dig3);
							DigitSm.Draw(g, 158, 13, dig4);
							break;
						}
						
						case 6:
						{
							break;
						}
						
						case 7:
						{
							break;
						}
					}
				}
				// For 'N/A' all four slots show image 10, the one used for a minus sign, while
				// null, empty and '--' still leave the row blank.
				if (WindChill != null && WindChill == "N/A")
				{
					DigitSm.Draw(g, 115, 13, 10);
					DigitSm.Draw(g, 128, 13, 10);
					DigitSm.Draw(g, 141, 13, 10);
					DigitSm.Draw(g, 158, 13, 10);
				}
			}
			catch {}  //No Data

			// Heat index is laid out like wind chill further right, with its decimal at x 226, but
			// without the minus check, so a leading '-' fails int.Parse and leaves the row blank;
			// 'N/A' fills its four slots with image 10.
			try
			{
				//Heat Index
				if (HeatIndex != null && HeatIndex != "N/A" && HeatIndex != "" && HeatIndex != "--")
				{
					if (HeatIndex.IndexOf(".", 0) == -1)  
					{
						HeatIndex = HeatIndex.Insert(HeatIndex.Length, ".0");
					}            

					switch (HeatIndex.Length)
					{
						case 0:
						{
							break;
						}
						
						case 1:
						{
							break;
						}
						
						case 2:
						{
							break;
						}

						case 3:
						{
							digit1st = HeatIndex.Substring(0,1);
							digit2nd = HeatIndex.Substring(2,1);
			
							dig1 = int.Parse(digit1st);
							dig2 = int.Parse(digit2nd);
			
							DigitSm.Draw(g, 210, 13, dig1);
							DigitSm.Draw(g, 226, 13, dig2);
							break;
						}

						case 4:
						{
							digit1st = HeatIndex.Substring(0,1);
							digit2nd = HeatIndex.Substring(1,1);
							digit3rd = HeatIndex.Substring(3,1);

							dig1 = int.Parse(digit1st);
							dig2 = int.Parse(digit2nd);
							dig3 = int.Parse(digit3rd);

							DigitSm.Draw(g, 197, 13, dig1);
							DigitSm.Draw(g, 210, 13, dig2);
							DigitSm.Draw(g, 226, 13, dig3);
							break;
						}

						case 5:
						{
							digit1st = HeatIndex.Substring(0,1);
							digit2nd = HeatIndex.Substring(1,1);
							digit3rd = HeatIndex.Substring(2,1);
							digit4th = HeatIndex.Substring(4,1);

							dig1 = int.Parse(digit1st);
							dig2 = int.Parse(digit2nd);
							dig3 = int.Parse(digit3rd);
							dig4 = int.Parse(digit4th);

							DigitSm.Draw(g, 184, 13, dig1);
							DigitSm.Draw(g, 197, 13, dig2);
							DigitSm.Draw(g, 210, 13, dig3);
							DigitSm.Draw(g, 226, 13, dig4);
							break;
						}
						
						case 6:
						{
							break;
						}
						
						case 7:
						{
							break;
						}
					}
				}
				if (HeatIndex != null && HeatIndex == "N/A")
				{
					DigitSm.Draw(g, 184, 13, 10);
					DigitSm.Draw(g, 197, 13, 10);
					DigitSm.Draw(g, 210, 13, 10);
					DigitSm.Draw(g, 226, 13, 10);
								
				}
			}
			catch {} //No data

			//Winds speed.
			try
			{
				// Wind speed is skipped at '0.0' as well as when missing, so a calm reading from
				// Wind leaves the speed row at y 40 blank; 'N/A' gets image 10 in all four slots.
				if (WindS != null && WindS != "0.0" && WindS != "" && WindS != "N/A")
				{
					if (WindS.IndexOf(".", 0) == -1)  
					{
						WindS = WindS.Insert(WindS.Length, ".0");
					}            

					switch (WindS.Length)
					{
						case 0:
						{
							break;
						}
						
						case 1:
						{
							break;
						}

						case 2:
						{
							break;
						}
						
						case 3:
						{
							digit1st = WindS.Substring(0,1);
							digit2nd = WindS.Substring(2,1);
			
							dig1 = int.Parse(digit1st);
							dig2 = int.Parse(digit2nd);
			
							DigitSm.Draw(g,299, 40, dig1);
							DigitSm.Draw(g,315, 40, dig2);
							break;
						}

						case 4:
						{
							digit1st = WindS.Substring(0,1);
							digit2nd = WindS.Substring(1,1);
							digit3rd = WindS.Substring(3,1);

							dig1 = int.Parse(digit1st);
							dig2 = int.Parse(digit2nd);
							dig3 = int.Parse(digit3rd);
							
							DigitSm.Draw(g, 286, 40, dig1);
							DigitSm.Draw(g, 299, 40, dig2);
							DigitSm.Draw(g, 315, 40, dig3);
							break;
						}

						case 5:
						{
							digit1st = WindS.Substring(0,1);
							digit2nd = WindS.Substring(1,1);
							digit3rd = WindS.Substring(2,1);
							digit4th = WindS.Substring(4,1);

							dig1 = int.Parse(digit1st);
							dig2 = int.Parse(digit2nd);
							dig3 = int.Parse(digit3rd);
							dig4 = int.Parse(digit4th);
							
							DigitSm.Draw(g, 273, 40, dig1);
							DigitSm.Draw(g, 286, 40, dig2);
							DigitSm.Draw(g, 299, 40, dig3);
							DigitSm.Draw(g, 315, 40, dig4);
							break;
						}
						
						case 6:
						{
							break;
						}
						
						case 7:
						{
							break;
						}
					}
				}
				if (WindS != null && WindS == "N/A")
				{
					DigitSm.Draw(g, 273, 40, 10);
					DigitSm.Draw(g, 286, 40, 10);
					DigitSm.Draw(g, 299, 40, 10);
					DigitSm.Draw(g, 315, 40, 10);
				}
			}
			catch {} //No data
			
			// Gust speed mirrors wind speed one row lower at y 75. Its guard excludes '--' instead
			// of 'N/A', and here it is '0.0', the gust Wind returns when none is reported, that
			// fills the slots with image 10.
			try
			{
				//Gust speed.
				if (GustsS != null && GustsS != "0.0" && GustsS != "" && GustsS != "--")
				{
					if (GustsS.IndexOf(".", 0) == -1)  
					{
						GustsS = GustsS.Insert(GustsS.Length, ".0");
					}            

					switch (GustsS.Length)
					{
						case 0:
						{
							break;
						}
						
						case 1:
						{
							break;
						}

						case 2:
						{
							break;
						}
						
						case 3:
						{
							digit1st = GustsS.Substring(0,1);
							digit2nd = GustsS.Substring(2,1);
			
							dig1 = int.Parse(digit1st);
							dig2 = int.Parse(digit2nd);
			
							DigitSm.Draw(g,299, 75, dig1);
							DigitSm.Draw(g,315, 75, dig2);
							break;
						}

						case 4:
						{
							digit1st = GustsS.Substring(0,1);
							digit2nd = GustsS.Substring(1,1);
							digit3rd = GustsS.Substring(3,1);

							dig1 = int.Parse(digit1st);
							dig2 = int.Parse(digit2nd);
							dig3 = int.Parse(digit3rd);
							
							DigitSm.Draw(g, 286, 75, dig1);
							DigitSm.Draw(g, 299, 75, dig2);
							DigitSm.Draw(g, 315, 75, dig3);
							break;
						}

						case 5:
						{
							digit1st = GustsS.Substring(0,1);
							digit2nd = GustsS.Substring(1,1);
							digit3rd = GustsS.Substring(2,1);
							digit4th = GustsS.Substring(4,1);

							dig1 = int.Parse(digit1st);
							dig2 = int.Parse(digit2nd);
							dig3 = int.Parse(digit3rd);
							dig4 = int.Parse(digit4th);
							
							DigitSm.Draw(g, 273, 75, dig1);
							DigitSm.Draw(g, 286, 75, dig2);
							DigitSm.Draw(g, 299, 75, dig3);
							DigitSm.Draw(g, 315, 75, dig4);
							break;
						}
						
						case 6:
						{
							break;
						}
						
						case 7:
						{
							break;
						}
					}
				}
				if (GustsS != null && GustsS == "0.0")
				{
					DigitSm.Draw(g, 273, 75, 10);
					DigitSm.Draw(g, 286, 75, 10);
					DigitSm.Draw(g, 299, 75, 10);
					DigitSm.Draw(g, 315, 75, 10);
				}
			}
			catch {}  //No Data

			//Wind direction
			try
			{
				// The arrow is drawn only while the wind speed is neither calm nor missing; a null
				// or non-numeric WDeg makes float.Parse throw into the empty catch, leaving no
				// arrow.
				if (WindS != null && WindS != "0.0" && WindS != "N/A")
				{
					// Eight-pixel pens with arrowhead end caps: a near-black one for the arrow and
					// a grey one for its shadow.
					Pen ArrowBlack = new Pen(Color.FromArgb(15, 15, 15), 8);
					Pen ArrowShadow = new Pen(Color.FromArgb(128, 128, 128), 8);
					ArrowBlack.EndCap = LineCap.ArrowAnchor;
					ArrowShadow.EndCap = LineCap.ArrowAnchor;

					// At exactly 180 degrees the sweep below would be 0; 181 keeps it at one
					// degree.
					if (WDeg == "180")
					{
						WDeg = "181";
					}

					// The outer circle is 115 by 115 from (242, 9), centred near (299.5, 66.5);
					// the inner one below is 90 by 90 from (255, 21.75), centred near (300,
					// 66.75), so the two are almost concentric.
					float x = 242;
					float y = 9;
					float width = 115;
					float height = 115;
					float startAngle = 90;
					// Arcs start at 90 degrees, which in GDI+ (measured clockwise from the
					// positive x axis) is straight down, so each arc ends at screen angle WDeg -
					// 90, the compass bearing WDeg measured clockwise from the top. E.g. WDeg 270
					// gives a sweep of 90 and an end angle of 180, the left edge of each circle.
					float sweepAngle = float.Parse(WDeg) - 180;

					GraphicsPath Path1 = new GraphicsPath();
					GraphicsPath Path2 = new GraphicsPath();
					GraphicsPath Path = new GraphicsPath();
 

					Path1.AddArc(x, y, width, height, startAngle, sweepAngle);
					Path2.AddArc(x+13, y+12.75f, 90, 90, startAngle, sweepAngle);

                    // Only the arc end points are used: p1 on the outer circle and p2 on the inner
                    // one, both in the WDeg direction from the centre.
                    PointF p1 = Path1.GetLastPoint();
                    PointF p2 = Path2.GetLastPoint();
                    
					// The arrow runs from the inner point out to the outer point, so the arrowhead
					// cap lands on the outer ring at bearing WDeg.
					Path.AddLine(p2.X, p2.Y, p1.X, p1.Y);
					e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
					// The shadow is drawn first, offset 3 pixels up and left, so the black arrow
					// painted next sits over it.
					e.Graphics.DrawLine(ArrowShadow, p2.X-3, p2.Y-3, p1.X-3, p1.Y-3);
					e.Graphics.DrawPath(ArrowBlack, Path);
					
					// Pens and paths are created on each paint and disposed here once drawing is
					// done.
					ArrowBlack.Dispose();
					ArrowShadow.Dispose();
					Path1.Dispose();
					Path2.Dispose();
					Path.Dispose();

				} 
			}
			catch {} //No Data
}
	}
}
