/*
 * Keeps the long-term extrema files up to date and turns METAR report text into the display
 * readings. Temp, Dew, Barom, Wind and WindDirection pull groups out of a report through
 * MetarRegex, treating its 'error' result as no match. They convert Celsius, hundredths of inches
 * and knots into °F, inches and mph text, and RelH, HI and WC then derive humidity, heat index and
 * wind chill from those strings. SaveExtremaLT merges the current readings held in form fields
 * with the highs and lows in a settings-folder XML file and rewrites it, creating a default file
 * through SaveDefaultExtremaLT when none exists; that writer sets resetLT, which the merge reads
 * and clears.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Timers;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace Temperature
{
	public partial class TemperatureForm : System.Windows.Forms.Form {

		/// <summary>
		/// Overwrites extrema.xml in the settings folder with every high and low set to 'N/A'.
		/// Every date is the report's clock time, formatted as 24-hour 'HH:mm:ss' or 12-hour 'hh:mm
		/// tt' depending on Hour24Format, and the reset flag is raised before writing.
		/// </summary>
		private void SaveDefaultExtrema()
		{
			string newDate = "";
			// Finds a clock time such as '3:45:12 PM' inside the time field; when none is found
			// the current local time is used.
			Regex r = new Regex(@"\d\d?:[\d\d]+:[\d\d]+\s[AM|PM]+", 
				RegexOptions.Compiled|
				RegexOptions.CultureInvariant);
			
			Match mt = r.Match(time);

			DateTime dt = mt.Success ? DateTime.Parse(mt.Value) : DateTime.Now;
			if (Hour24Format) {
				newDate = dt.ToString("HH:mm:ss");
			}
			else {
				newDate = dt.ToString("hh:mm tt");
			}

			reset = true;

			// Eight readings each get a high element, a low element with an 'L' suffix and a
			// matching '...Date' element; SaveExtremaLT uses the same element names.
			XmlTextWriter extremaWriter = new XmlTextWriter(m_settingsPath + "\\extrema.xml", null);
			extremaWriter.Formatting = Formatting.Indented;
			extremaWriter.Indentation = 4;
			extremaWriter.WriteComment("Extrema for MetWeather");
			extremaWriter.WriteStartElement("extrema");
			extremaWriter.WriteElementString("Temperature", "N/A");
			extremaWriter.WriteElementString("TemperatureDate", newDate);
			extremaWriter.WriteElementString("DewPoint", "N/A");
			extremaWriter.WriteElementString("DewPointDate", newDate);
			extremaWriter.WriteElementString("RelativeHumidity", "N/A");
			extremaWriter.WriteElementString("RelativeHumidityDate", newDate);
			extremaWriter.WriteElementString("BarometricPressure", "N/A");
			extremaWriter.WriteElementString("BarometricPressureDate", newDate);
			extremaWriter.WriteElementString("WindSpeed", "N/A");
			extremaWriter.WriteElementString("WindSpeedDate", newDate);
			extremaWriter.WriteElementString("WindGusts", "N/A");
			extremaWriter.WriteElementString("WindGustsDate", newDate);
			extremaWriter.WriteElementString("HeatIndex", "N/A");
			extremaWriter.WriteElementString("HeatIndexDate", newDate);
			extremaWriter.WriteElementString("WindChill", "N/A");
			extremaWriter.WriteElementString("WindChillDate", newDate);
			extremaWriter.WriteElementString("TemperatureL", "N/A");
			extremaWriter.WriteElementString("TemperatureLDate", newDate);
			extremaWriter.WriteElementString("DewPointL", "N/A");
			extremaWriter.WriteElementString("DewPointLDate", newDate);
			extremaWriter.WriteElementString("RelativeHumidityL", "N/A");
			extremaWriter.WriteElementString("RelativeHumidityLDate", newDate);
			extremaWriter.WriteElementString("BarometricPressureL", "N/A");
			extremaWriter.WriteElementString("BarometricPressureLDate", newDate);
			extremaWriter.WriteElementString("WindSpeedL", "N/A");
			extremaWriter.WriteElementString("WindSpeedLDate", newDate);
			extremaWriter.WriteElementString("WindGustsL", "N/A");
			extremaWriter.WriteElementString("WindGustsLDate", newDate);
			extremaWriter.WriteElementString("HeatIndexL", "N/A");
			extremaWriter.WriteElementString("HeatIndexLDate", newDate);
			extremaWriter.WriteElementString("WindChillL", "N/A");
			extremaWriter.WriteElementString("WindChillLDate", newDate);
			extremaWriter.WriteEndElement();
			extremaWriter.Flush();
			extremaWriter.Close();
		}

		/// <summary>
		/// Resets one long-term file, named by fileName without '.xml', to 'N/A' for all sixteen
		/// values. For extremaLTY and extremaLTM the date text is the leading 'n/n' digit pair of
		/// time, and for extremaLTW it is the weekday name. resetLT is set, which SaveExtremaLT
		/// checks.
		/// </summary>
		private void SaveDefaultExtremaLT(string fileName)
		{
			DateTime dt = DateTime.Now;
			string Day = dt.DayOfWeek.ToString();
			string newDate = "";

			Regex r = new Regex(@"^\d\d?\/\d\d?", 
				RegexOptions.Compiled|
				RegexOptions.CultureInvariant);

			if (fileName == "extremaLTY" || fileName == "extremaLTM") {
				Match mt = r.Match(time);
				newDate = mt.Value;
			}

			if (fileName == "extremaLTW") {
				newDate = Day;
			}

			resetLT = true;

			XmlTextWriter extremaLTWriter = new XmlTextWriter(m_settingsPath + "\\" + fileName + ".xml", null);
			extremaLTWriter.Formatting = Formatting.Indented;
			extremaLTWriter.Indentation = 4;
			extremaLTWriter.WriteComment("Long Term Extrema for MetWeather");
			extremaLTWriter.WriteStartElement("extrema");
			extremaLTWriter.WriteElementString("Temperature", "N/A");
			extremaLTWriter.WriteElementString("TemperatureDate", newDate);
			extremaLTWriter.WriteElementString("DewPoint", "N/A");
			extremaLTWriter.WriteElementString("DewPointDate", newDate);
			extremaLTWriter.WriteElementString("RelativeHumidity", "N/A");
			extremaLTWriter.WriteElementString("RelativeHumidityDate", newDate);
			extremaLTWriter.WriteElementString("BarometricPressure", "N/A");
			extremaLTWriter.WriteElementString("BarometricPressureDate", newDate);
			extremaLTWriter.WriteElementString("WindSpeed", "N/A");
			extremaLTWriter.WriteElementString("WindSpeedDate", newDate);
			extremaLTWriter.WriteElementString("WindGusts", "N/A");
			extremaLTWriter.WriteElementString("WindGustsDate", newDate);
			extremaLTWriter.WriteElementString("HeatIndex", "N/A");
			extremaLTWriter.WriteElementString("HeatIndexDate", newDate);
			extremaLTWriter.WriteElementString("WindChill", "N/A");
			extremaLTWriter.WriteElementString("WindChillDate", newDate);
			extremaLTWriter.WriteElementString("TemperatureL", "N/A");
			extremaLTWriter.WriteElementString("TemperatureLDate", newDate);
			extremaLTWriter.WriteElementString("DewPointL", "N/A");
			extremaLTWriter.WriteElementString("DewPointLDate", newDate);
			extremaLTWriter.WriteElementString("RelativeHumidityL", "N/A");
			extremaLTWriter.WriteElementString("RelativeHumidityLDate", newDate);
			extremaLTWriter.WriteElementString("BarometricPressureL", "N/A");
			extremaLTWriter.WriteElementString("BarometricPressureLDate", newDate);
			extremaLTWriter.WriteElementString("WindSpeedL", "N/A");
			extremaLTWriter.WriteElementString("WindSpeedLDate", newDate);
			extremaLTWriter.WriteElementString("WindGustsL", "N/A");
			extremaLTWriter.WriteElementString("WindGustsLDate", newDate);
			extremaLTWriter.WriteElementString("HeatIndexL", "N/A");
			extremaLTWriter.WriteElementString("HeatIndexLDate", newDate);
			extremaLTWriter.WriteElementString("WindChillL", "N/A");
			extremaLTWriter.WriteElementString("WindChillLDate", newDate);
			extremaLTWriter.WriteEndElement();
			extremaLTWriter.Flush();
			extremaLTWriter.Close();
		}

		/// <summary>
		/// Merges the current readings (temperature, dew, RH, BA, WindS, GustsS, HeatIndex,
		/// WindChill) into the long-term file named by fileName and rewrites it. It parses the
		/// current texts to numbers and reads the stored highs, lows and dates. It keeps the larger
		/// high and the smaller low, each with the date of whichever won, and stores the winners
		/// both in the file and in fields such as temperatureE and temperatureElow. The date text
		/// is built the same way as in SaveDefaultExtremaLT.
		/// </summary>
		private void SaveExtremaLT(string fileName)
		{
			DateTime dt = DateTime.Now;
			string Day = dt.DayOfWeek.ToString();
			string newDate = "";

			Regex r = new Regex(@"^\d\d?\/\d\d?", 
				RegexOptions.Compiled|
				RegexOptions.CultureInvariant);

			if (fileName == "extremaLTY" || fileName == "extremaLTM") {
				Match mt = r.Match(time);
				newDate = mt.Value;
			}

			if (fileName == "extremaLTW") {
				newDate = Day;
			}

			XmlTextReader DataReader = null;
			string currentFieldL = null;

			// Current readings as numbers. A missing reading leaves 0, except that the heat-index
			// low starts at 200 and the wind-chill high and low at -200 and 200; later checks test
			// those exact values to tell a missing current reading from a real one.
			double tempE = 0;
			double dewPE = 0;
			double relHE = 0;
			double bPE = 0;
			double wSE = 0;
			double wGE = 0;
			double hIE = 0;
			double hILow = 200;
			double wCE = -200;
			double wCLow = 200;

			// Each text is parsed only when it differs from its missing marker: '--' for most
			// readings, 'N/A' for WindS, HeatIndex and WindChill. Any other non-numeric text makes
			// double.Parse throw out of the method before the file is opened.
			if (temperature != "--") {
				tempE = double.Parse(temperature);
			}
			
			if (dew != "--") {
				dewPE = double.Parse(dew);
			}

			if (RH != "--") {
				relHE = double.Parse(RH);
			}

			if (BA != "--") {
				bPE = double.Parse(BA);
			}

			if (WindS != "N/A") {
				wSE = double.Parse(WindS);
			}

			if (GustsS != "--") {
				wGE = double.Parse(GustsS);
			}

			if (HeatIndex != "N/A") {
				hIE = double.Parse(HeatIndex);
				hILow = double.Parse(HeatIndex);
			}

			if (WindChill != "N/A") {
				wCE = double.Parse(WindChill);
				wCLow = double.Parse(WindChill);
			}

			// Starting highs and lows for the stored values, chosen so any real stored number
			// replaces them; they survive only when the file holds 'N/A' or lacks the element.
			// Pressure uses -100 and 100 instead of ±10000.
			double tempMax = -10000;
			double dewPMax = -10000;
			double relHMax = -10000;
			double bPMax = -100;
			double wSMax = -10000;
			double wGMax = -10000;
			double hIMax = -10000;
			double wCMax = -10000;
			double tempMin = 10000;
			double dewPMin = 10000;
			double relHMin = 10000;
			double bPMin = 100;
			double wSMin = 10000;
			double wGMin = 10000;
			double hIMin = 10000;
			double wCMin = 10000;

			// The result texts and all sixteen dates start from the current readings and newDate;
			// the file read overwrites the dates, and the merge below overwrites most of the
			// texts.
			temperatureE = temperature;
			string temperatureD = newDate;
			dewE = dew;
			string dewD = newDate;
			RHE = RH;
			string RHD = newDate;
			BAE = BA;
			string BAD = newDate;
			WindSE = WindS;
			string WindSD = newDate;
			GustsSE = GustsS;
			string GustsSD = newDate;
			HIE = HeatIndex;
			string HID = newDate;
			WCE = WindChill;
			string WCD = newDate;

			temperatureElow = temperature;
			string temperatureLD = newDate;
			dewElow = dew;
			string dewLD = newDate;
			RHElow = RH;
			string RHLD = newDate;
			BAElow = BA;
			string BALD = newDate;
			WindElow = WindSpeeds;
			WindSElow = WindS;
			string WindSLD = newDate;
			GustsSElow = GustsS;
			string GustsSLD = newDate;
			HIElow = HeatIndex;
			string HILD = newDate;
			WCElow = WindChill;
			string WCLD = newDate;

			// Become 'N/A' when the stored heat-index or wind-chill high or low is 'N/A';
			// otherwise they stay 'E', and the merge compares only against stored values whose
			// checker is not 'N/A'.
			string hiMaxChecker = "E";
			string hiMinChecker = "E";
			string wCMaxChecker = "E";
			string wCMinChecker = "E";

			// A missing file is first created with all values 'N/A', which also sets resetLT.
			if (!File.Exists(m_settingsPath + "\\" + fileName + ".xml"))
			{
				SaveDefaultExtremaLT(fileName);
			} 
			
			try {
				DataReader = new XmlTextReader(m_settingsPath + "\\" + fileName + ".xml");
				DataReader.WhitespaceHandling = WhitespaceHandling.None;

				// Remembers the name of the last element opened and, on the following text node,
				// parses that text into the matching stored high, low or date. 'N/A' texts leave
				// the starting value in place, and elements with other names are ignored.
				while (DataReader.Read()) {
					if (DataReader.NodeType == XmlNodeType.Element) {
						currentFieldL = DataReader.Name;
					}

					else if (DataReader.NodeType == XmlNodeType.Text) {
						switch (currentFieldL) {
							case "Temperature":
								if(DataReader.Value != "N/A")
								{
									tempMax = double.Parse(DataReader.Value);
								}
								break;

							case "TemperatureDate":
								if(DataReader.Value != "N/A")
								{
									temperatureD = DataReader.Value;
								}
								break;

							case "DewPoint":
								if(DataReader.Value != "N/A")
								{
									dewPMax = double.Parse(DataReader.Value);
								}
								break;

							case "DewPointDate":
								if(DataReader.Value != "N/A")
								{
									dewD = DataReader.Value;
								}
								break;

							case "RelativeHumidity":
								if(DataReader.Value != "N/A")
								{
									relHMax = double.Parse(DataReader.Value);
								}
								break;

							case "RelativeHumidityDate":
								if(DataReader.Value != "N/A")
								{
									RHD = DataReader.Value;
								}
								break;

							case "BarometricPressure":
								if(DataReader.Value != "N/A")
								{
									bPMax = double.Parse(DataReader.Value);
								}
								break;

							case "BarometricPressureDate":
								if(DataReader.Value != "N/A")
								{
									BAD = DataReader.Value;
								}
								break;

							case "WindSpeed":
								if(DataReader.Value != "N/A")
								{
									wSMax = double.Parse(DataReader.Value);
								}
								break;

							case "WindSpeedDate":
								if(DataReader.Value != "N/A")
								{
									WindSD = DataReader.Value;
								}
								break;

							case "WindGusts":
								if(DataReader.Value != "N/A")
								{
									wGMax = double.Parse(DataReader.Value);
								}
								break;

							case "WindGustsDate":
								if(DataReader.Value != "N/A")
								{
									GustsSD = DataReader.Value;
								}
								break;

							case "HeatIndex":
								if(DataReader.Value != "N/A")
								{
									hIMax = double.Parse(DataReader.Value);
								}
								else
								{
									hiMaxChecker = DataReader.Value;
								}
								break;

							case "HeatIndexDate":
								if(DataReader.Value != "N/A")
								{
									HID = DataReader.Value;
								}
								break;

							case "WindChill":
								if(DataReader.Value != "N/A")
								{
									wCMax = double.Parse(DataReader.Value);
								}
								else
								{
									wCMaxChecker = DataReader.Value;
								}
								break;

							case "WindChillDate":
								if(DataReader.Value != "N/A")
								{
									WCD = DataReader.Value;
								}
								break;

							case "TemperatureL":
								if(DataReader.Value != "N/A")
								{
									tempMin = double.Parse(DataReader.Value);
								}
								break;
							case "TemperatureLDate":
								if(DataReader.Value != "N/A")
								{
									temperatureLD = DataReader.Value;
								}
								break;

							case "DewPointL":
								if(DataReader.Value != "N/A")
								{
									dewPMin = double.Parse(DataReader.Value);
								}
								break;

							case "DewPointLDate":
								if(DataReader.Value != "N/A")
								{
									dewLD = DataReader.Value;
								}
								break;

							case "RelativeHumidityL":
								if(DataReader.Value != "N/A")
								{
									relHMin = double.Parse(DataReader.Value);
								}
								break;

							case "RelativeHumidityLDate":
								if(DataReader.Value != "N/A")
								{
									RHLD = DataReader.Value;
								}
								break;

							case "BarometricPressureL":
								if(DataReader.Value != "N/A")
								{
									bPMin = double.Parse(DataReader.Value);
								}
								break;

							case "BarometricPressureLDate":
								if(DataReader.Value != "N/A")
								{
									BALD = DataReader.Value;
								}
								break;

							case "WindSpeedL":
								if(DataReader.Value != "N/A")
								{
									wSMin = double.Parse(DataReader.Value);
								}
								break;

							case "WindSpeedLDate":
								if(DataReader.Value != "N/A")
								{
									WindSLD = DataReader.Value;
								}
								break;

							case "WindGustsL":
								if(DataReader.Value != "N/A")
								{
									wGMin = double.Parse(DataReader.Value);
								}
								break;

							case "WindGustsLDate":
								if(DataReader.Value != "N/A")
								{
									GustsSLD = DataReader.Value;
								}
								break;

							case "HeatIndexL":
								if(DataReader.Value != "N/A")
								{
									hIMin = double.Parse(DataReader.Value);
								}
								else
								{
									hiMinChecker = DataReader.Value;
								}
								break;

							case "HeatIndexLDate":
								if(DataReader.Value != "N/A")
								{
									HILD = DataReader.Value;
								}
								break;

							case "WindChillL":
								if(DataReader.Value != "N/A")
								{
									wCMin = double.Parse(DataReader.Value);
								}
								else
								{
									wCMinChecker = DataReader.Value;
								}
								break;

							case "WindChillLDate":
								if(DataReader.Value != "N/A")
								{
									WCLD = DataReader.Value;
								}
								break;
						}
					}
				}
			} 

			catch (Exception ex) {
				// A parse or read error is only written to the console; values read before it are
				// kept, the rest keep their starting values, and the merge still runs.
				Console.WriteLine(ex.ToString());
			}

			if(DataReader != null)
			{
				DataReader.Close();
			}

			// The normal merge runs unless the file was just reset and there is still no
			// temperature; that one case goes to the else branch.
			if (!resetLT || temperature != "--")
			{
				// Ties also go to the current value, which moves the date to newDate. E.g. a
				// stored high of 88 and a current 91.4 give temperatureE '91.4' with newDate,
				// while a current 80 writes back '88' and keeps the stored date.
				if(tempE >= tempMax && temperature != "--")
				{
					temperatureE = tempE.ToString();
					temperatureD = newDate;
				}
					
				else
				{
					temperatureE = tempMax.ToString();
				}

				if(tempE <= tempMin && temperature != "--")
				{
					temperatureElow = tempE.ToString();
					temperatureLD = newDate;
				}
				else
				{
					temperatureElow = tempMin.ToString();
				}

				if(dewPE >= dewPMax && dew != "--")
				{
					dewE = dewPE.ToString();
					dewD = newDate;
				}

				else
				{
					dewE = dewPMax.ToString();
				}

				if(dewPE <= dewPMin && dew != "--")
				{
					dewElow = dewPE.ToString();
					dewLD = newDate;
				}

				else
				{
					dewElow = dewPMin.ToString();
				}

				if(relHE >= relHMax && RH != "--")
				{
					RHE = relHE.ToString();
					RHD = newDate;
				}

				else
				{
					RHE = relHMax.ToString();
				}

				if(relHE <= relHMin && RH != "--")
				{
					RHElow =relHE.ToString();
					RHLD = newDate;
				}
				else
				{
					RHElow = relHMin.ToString();
				}

				// Pressure is compared even when BA is '--', where bPE is 0; the low check skips
				// 0, so a missing reading does not become the low here.
				if(bPE >= bPMax)
				{
					BAE = bPE.ToString();
					BAD = newDate;
				}

				else
				{
					BAE = bPMax.ToString();
				}


				if(bPE <= bPMin && bPE != 0)
				{
					BAElow = bPE.ToString();
					BALD = newDate;
				}

				else
				{
					BAElow = bPMin.ToString();
				}

				if(wSE >= wSMax)
				{
					WindSE = wSE.ToString();
					WindSD = newDate;
				}

				else
				{
					WindSE = wSMax.ToString();
				}

				// The wind low tracks the lowest non-zero speed. A smaller non-zero current speed
				// wins, and a stored low of 0 is replaced by any non-zero current speed; otherwise
				// the stored low is kept. If the file had no low and the current speed is 0, the
				// low becomes '0.0'. E.g. a stored 0 and a current 5.8 give '5.8'.
				if(wSE < wSMin && wSE != 0)
				{
					WindSElow = wSE.ToString();
					WindSLD = newDate;
				}

				else if(wSE > wSMin && wSMin == 0)
				{
					WindSElow = wSE.ToString();
					WindSLD = newDate;
				}

				else if(wSMin != 10000)
				{
					WindSElow = wSMin.ToString();
				}

				else
				{
					WindSElow = "0.0";
				}

				if(wGE >= wGMax)
				{
					GustsSE = wGE.ToString();
					GustsSD = newDate;
				}

				else
				{
					GustsSE = wGMax.ToString();
				}

				// Gust lows follow the same rules as the wind low.
				if(wGE < wGMin && wGE != 0)
				{
					GustsSElow = wGE.ToString();
					GustsSLD = newDate;
				}

				else if(wGE > wGMin && wGMin == 0)
				{
					GustsSElow = wGE.ToString();
					GustsSLD = newDate;
				}

				else if(wGMin != 10000)
				{
					GustsSElow = wGMin.ToString();
				}

				else
				{
					GustsSElow = "0.0";
				}

				// The heat-index high is compared only when a stored high exists and a current
				// heat index was parsed (hIE not 0). When the stored high is 'N/A', HIE keeps the
				// current HeatIndex text from the setup above, so that text, 'N/A' included, is
				// written as the high.
				if(hiMaxChecker != "N/A" && hIE != 0)
				{		
					if(hIE >= hIMax)
					{
						HIE = hIE.ToString();
						HID = newDate;
					}

					else
					{
						HIE = hIMax.ToString();
					}
				}

				// hILow still at 200 means HeatIndex was 'N/A'.
				if(hiMinChecker != "N/A" && hILow != 200)
				{				
					if(hILow <= hIMin)
					{
						HIElow = hILow.ToString();
						HILD = newDate;
					}

					else
					{
						HIElow = hIMin.ToString();
					}
				}

				// With no current heat index, the stored high and low are written back unchanged.
				if(hiMaxChecker != "N/A" && HeatIndex == "N/A")
				{
					HIE = hIMax.ToString();
				}

				if(hiMinChecker != "N/A" && HeatIndex == "N/A")
				{
					HIElow = hIMin.ToString();
				}

				// Wind chill follows the same pattern, with -200 and 200 marking a missing current
				// value.
				if(wCMaxChecker != "N/A" && wCE != -200)
				{
					if(wCE >= wCMax)
					{
						WCE = wCE.ToString();
						WCD = newDate;
					}

					else
					{
						WCE = wCMax.ToString();
					}
				}

				if(wCMaxChecker != "N/A" && WindChill == "N/A")
				{
					WCE = wCMax.ToString();
				}

				if(wCMinChecker != "N/A" && wCLow != 200)
				{
					if(wCLow <= wCMin)
					{
						WCElow = wCLow.ToString();
						WCLD = newDate;
					}

					else
					{
						WCElow = wCMin.ToString();
					}
				}
				
				if(wCMinChecker != "N/A" && WindChill == "N/A")
				{
					WCElow = wCMin.ToString();
				}
				
				if(wCMinChecker == "N/A" && WindChill == "N/A")
				{
					WCElow = "N/A";
				}
			}

			else
			{
				// Reached only when resetLT is set and temperature is '--'. The texts take the
				// current numbers, which for missing readings are the starting values from above
				// (0, or 200 and -200 for the heat-index and wind-chill markers); only pressure is
				// still compared with the stored values.
				temperatureE = tempE.ToString();
				temperatureElow = tempE.ToString();
				dewE = dewPE.ToString();
				dewElow = dewPE.ToString();
				RHE = relHE.ToString();
				RHElow = relHE.ToString();

				if(BA != "--")
				{
					if(bPE >= bPMax)
					{
						BAE = bPE.ToString();
					}

					else
					{
						BAE = bPMax.ToString();
					}


					if(bPE <= bPMin && bPE != 0)
					{
						BAElow = bPE.ToString();
					}

					else
					{
						BAElow = bPMin.ToString();
					}
				}

				else
				{
					if(bPE != 0)
					{
						BAE = bPE.ToString();
						BAElow = bPE.ToString();
					}

					else
					{
						BAE = bPMax.ToString();
						BAElow = bPMin.ToString();
					}
				}
				
				WindSE = wSE.ToString();
				WindSElow = wSE.ToString();

				GustsSE = wGE.ToString();
				GustsSElow =  wGE.ToString();
				HIE =  hIE.ToString();
				HIElow = hILow.ToString();
				WCE = wCE.ToString();
				WCElow = wCLow.ToString();
			}

			// With a temperature present, every merged text and date is written and resetLT is
			// cleared, so later merges take the normal branch.
			if(temperature != "--")
			{
				XmlTextWriter dataLTWriter = new XmlTextWriter(m_settingsPath + "\\" + fileName + ".xml", null);
				dataLTWriter.Formatting = Formatting.Indented;
				dataLTWriter.Indentation = 4;
				dataLTWriter.WriteComment("Long Term Extrema for MetWeather");
				dataLTWriter.WriteStartElement("extrema");
				dataLTWriter.WriteElementString("Temperature", temperatureE);
				dataLTWriter.WriteElementString("TemperatureDate", temperatureD);
				dataLTWriter.WriteElementString("DewPoint", dewE);
				dataLTWriter.WriteElementString("DewPointDate", dewD);
				dataLTWriter.WriteElementString("RelativeHumidity", RHE);
				dataLTWriter.WriteElementString("RelativeHumidityDate", RHD);
				dataLTWriter.WriteElementString("BarometricPressure", BAE);
				dataLTWriter.WriteElementString("BarometricPressureDate", BAD);
				dataLTWriter.WriteElementString("WindSpeed", WindSE);
				dataLTWriter.WriteElementString("WindSpeedDate", WindSD);
				dataLTWriter.WriteElementString("WindGusts", GustsSE);
				dataLTWriter.WriteElementString("WindGustsDate", GustsSD);
				dataLTWriter.WriteElementString("HeatIndex", HIE);
				dataLTWriter.WriteElementString("HeatIndexDate", HID);
				dataLTWriter.WriteElementString("WindChill", WCE);
				dataLTWriter.WriteElementString("WindChillDate", WCD);
				dataLTWriter.WriteElementString("TemperatureL", temperatureElow);
				dataLTWriter.WriteElementString("TemperatureLDate", temperatureLD);
				dataLTWriter.WriteElementString("DewPointL", dewElow);
				dataLTWriter.WriteElementString("DewPointLDate", dewLD);
				dataLTWriter.WriteElementString("RelativeHumidityL", RHElow);
				dataLTWriter.WriteElementString("RelativeHumidityLDate", RHLD);
				dataLTWriter.WriteElementString("BarometricPressureL", BAElow);
				dataLTWriter.WriteElementString("BarometricPressureLDate", BALD);
				dataLTWriter.WriteElementString("WindSpeedL", WindSElow);
				dataLTWriter.WriteElementString("WindSpeedLDate", WindSLD);
				dataLTWriter.WriteElementString("WindGustsL", GustsSElow);
				dataLTWriter.WriteElementString("WindGustsLDate", GustsSLD);
				dataLTWriter.WriteElementString("HeatIndexL", HIElow);
				dataLTWriter.WriteElementString("HeatIndexLDate", HILD);
				dataLTWriter.WriteElementString("WindChillL", WCElow);
				dataLTWriter.WriteElementString("WindChillLDate", WCLD);
				dataLTWriter.WriteEndElement();
				dataLTWriter.Flush();
				dataLTWriter.Close();

				resetLT = false;

			}
			else
			{
				// Without a temperature, the file keeps its stored temperature, dew and humidity
				// highs and lows and its stored heat-index and wind-chill values ('N/A' where the
				// checker says so). The pressure, wind and gust texts come from the merge above,
				// and resetLT stays as it was.
				XmlTextWriter dataLTWriter = new XmlTextWriter(m_settingsPath + "\\" + fileName + ".xml", null);
				dataLTWriter.Formatting = Formatting.Indented;
				dataLTWriter.Indentation = 4;
				dataLTWriter.WriteComment("Long Term Extrema for MetWeather");
				dataLTWriter.WriteStartElement("extrema");
				dataLTWriter.WriteElementString("Temperature", tempMax.ToString());
				dataLTWriter.WriteElementString("TemperatureDate", temperatureD);
				dataLTWriter.WriteElementString("DewPoint", dewPMax.ToString());
				dataLTWriter.WriteElementString("DewPointDate", dewD);
				dataLTWriter.WriteElementString("RelativeHumidity", relHMax.ToString());
				dataLTWriter.WriteElementString("RelativeHumidityDate", RHD);
				
				// When BA is '--' the pressure elements are left out, so the next read finds none
				// and the pressure high and low start again from -100 and 100.
				if(BA !="--")
				{
					dataLTWriter.WriteElementString("BarometricPressure", BAE);
					dataLTWriter.WriteElementString("BarometricPressureDate", BAD);
				}

				dataLTWriter.WriteElementString("WindSpeed", WindSE);
				dataLTWriter.WriteElementString("WindSpeedDate", WindSD);
				dataLTWriter.WriteElementString("WindGusts", GustsSE);
				dataLTWriter.WriteElementString("WindGustsDate", GustsSD);
				dataLTWriter.WriteElementString("HeatIndex", hiMaxChecker == "N/A" ? hiMaxChecker : hIMax.ToString());
				dataLTWriter.WriteElementString("HeatIndexDate", HID);
				dataLTWriter.WriteElementString("WindChill", wCMaxChecker == "N/A" ? wCMaxChecker : wCMax.ToString());
				dataLTWriter.WriteElementString("WindChillDate", WCD);
				dataLTWriter.WriteElementString("TemperatureL", tempMin.ToString());
				dataLTWriter.WriteElementString("TemperatureLDate", temperatureLD);
				dataLTWriter.WriteElementString("DewPointL", dewPMin.ToString());
				dataLTWriter.WriteElementString("DewPointLDate", dewLD);
				dataLTWriter.WriteElementString("RelativeHumidityL", relHMin.ToString());
				dataLTWriter.WriteElementString("RelativeHumidityLDate", RHLD);
				
				if(BA !="--")
				{
					dataLTWriter.WriteElementString("BarometricPressureL", BAElow);
					dataLTWriter.WriteElementString("BarometricPressureLDate", BALD);
				}

				dataLTWriter.WriteElementString("WindSpeedL", WindSElow);
				dataLTWriter.WriteElementString("WindSpeedLDate", WindSLD);
				dataLTWriter.WriteElementString("WindGustsL", GustsSElow);
				dataLTWriter.WriteElementString("WindGustsLDate", GustsSLD);
				dataLTWriter.WriteElementString("HeatIndexL", hiMinChecker == "N/A" ? hiMinChecker : hIMin.ToString());
				dataLTWriter.WriteElementString("HeatIndexLDate", HILD);
				dataLTWriter.WriteElementString("WindChillL", wCMinChecker == "N/A" ? wCMinChecker : wCMin.ToString());
				dataLTWriter.WriteElementString("WindChillLDate", WCLD);
				dataLTWriter.WriteEndElement();
				dataLTWriter.Flush();
				dataLTWriter.Close();

			}
		}

		/// <summary>
		/// Cuts off everything from the station code typed in zipcodeBox onward and parses the
		/// leading part as a date and time. It then shifts that time by the hour offset listed for
		/// the tz abbreviation, e.g. 'CDT' subtracts 5 hours, and an abbreviation not listed leaves
		/// the time unchanged. The result is the time's default ToString text followed by a space
		/// and tz. If the station code is not in the text, IndexOf returns -1 and Substring throws
		/// to the caller.
		/// </summary>
		public string Metartime(string wpage)
		{

			int timeend = wpage.IndexOf(zipcodeBox.Text.Trim().ToUpper(), 0);
			string metTemp = wpage.Substring(0,timeend);
			DateTime dt = DateTime.Parse(metTemp);
			double hourdif =0;

			switch(tz.Trim())
			{
				case ("HST"):
					hourdif = -10;
					break;
				case ("AST"):
					hourdif = -9;
					break;
				case ("YST"):
					hourdif = -9;
					break;
				case ("PST"):
					hourdif = -8;
					break;
				case ("MST"):
					hourdif = -7;
					break;
				case ("CST"):
					hourdif = -6;
					break;
				case ("EST"):
					hourdif = -5;
					break;
				case ("HDT"):
					hourdif = -9;
					break;
				case ("ADT"):
					hourdif = -8;
					break;
				case ("YDT"):
					hourdif = -8;
					break;
				case ("PDT"):
					hourdif = -7;
					break;
				case ("MDT"):
					hourdif = -6;
					break;
				case ("CDT"):
					hourdif = -5;
					break;
				case ("EDT"):
					hourdif = -4;
					break;
			}
			dt = dt.AddHours(hourdif);
			string metDT = dt.ToString() + " " + tz;
			return metDT;
		}

		public static bool IsDecimal(string theValue)
		{
			try
			{
				Convert.ToDouble(theValue);
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Finds the air temperature in a METAR and returns it in °F rounded to two places, or '--'
		/// when none is found. The temperature group is the first 'M?dd/' match: 'M05/' is -5 °C
		/// and gives '23', and '22/' gives '71.6'. The visibility group is removed first because a
		/// fractional visibility such as '1/2SM' also contains digits followed by '/'.
		/// </summary>
		public string Temp(string page)
		{
			string dupetempregex = @"M?\d?\d\/";
			string visregex = @"\d?\d?\s?\d?\d?\/?\d?SM";
			double tempCel = 0;
			string metT = "";
			string metT2 = "";
			bool negzero = false;

			string visible = MetarRegex(page, visregex);

			if(visible != "error")
			{
				metT2 = page.Replace(visible, "");
			}
			else
			{
				metT2 = page;
			}

			string dupetemp = MetarRegex(metT2, dupetempregex);

			if(dupetemp != "error")
				{
					// Once the '/' is dropped, a three-character group starts with 'M', the METAR
					// mark for below zero, so only its two digits are kept and negzero flips the
					// sign.
					dupetemp = dupetemp.Replace("/", "");
					// To handle extreme temperatures
					if(dupetemp.Length == 3)
					{
						metT = dupetemp.Substring(1, 2);
						negzero = true;
					}

					if(dupetemp.Length > 0 && dupetemp.Length < 3)
					{
						metT = dupetemp;
						negzero = false;
					}
					// End section for extreme temperatures

					if(IsDecimal(metT))
					{
						if(negzero)
						{
							tempCel = Convert.ToDouble(metT);
							tempCel = -tempCel;
						}
						else
						{
							tempCel = Convert.ToDouble(metT);
						}

						// Celsius to Fahrenheit, e.g. -5 × 1.8 + 32 = 23.
						double tempFare = tempCel * 1.8 + 32;
						double tempFare2 = Math.Round(tempFare, 2);
						metT = Convert.ToString(tempFare2);
					}
					
				}

			else
			{
				metT = "--";
			}

		return metT;
		}

		/// <summary>
		/// Uses the same steps as Temp but matches '/M?dd', the group after the slash: '22/M05'
		/// yields '/M05', which is -5 °C and gives '23'. No dew group gives '--'.
		/// </summary>
		public string Dew(string page)
		{
			double tempdewpoint = 0;
			string metdew = "";
			bool negzero = false;
			string mettestdew = "/M?\\d?\\d";
			string visregex = @"\d?\d?\s?\d?\d?\/?\d?SM";
			string metdew2 = "";

			string visible = MetarRegex(page, visregex);
			if(visible != "error")
			{
				metdew2 = page.Replace(visible, "");
			}
			else
			{
				metdew2 = page;
			}
	
					string metartempdew = MetarRegex(metdew2, mettestdew);

					if(metartempdew != "error")
					{
						metartempdew = metartempdew.Replace("/", "");
						// To handle extreme temperatures
						if(metartempdew.Length == 3)
						{
							metdew = metartempdew.Substring(1, 2);
							negzero = true;
						}

						if(metartempdew.Length > 0 && metartempdew.Length < 3)
						{
							metdew = metartempdew;
							negzero = false;
						}
						// End section for extreme temperatures

						if(IsDecimal(metdew))
						{
							if(negzero)
							{
								tempdewpoint = Convert.ToDouble(metdew);
								tempdewpoint = -tempdewpoint;
							}
							else
							{
								tempdewpoint = Convert.ToDouble(metdew);
							}

							double tempFare1 = tempdewpoint * 1.8 + 32;
							double tempFare3 = Math.Round(tempFare1, 2);
							metdew = Convert.ToString(tempFare3);
						}
					}

					else
					{
						metdew = "--";
					}

				return metdew;
		}

		/// <summary>
		/// Relative humidity from °F temperature and dew point. Both values go to °C with the
		/// factor .556, and each gets a saturation vapour pressure 0.61078·exp(17.27·T/(T+237.3)).
		/// The dew-point value divided by the air value, times 100, is capped at 100 and rounded to
		/// a whole number. E.g. 71.6 °F and 53.6 °F become 22.0 °C and 12.0 °C, about 2.647 and
		/// 1.403, giving '53'. Both texts must be numeric, so '--' throws.
		/// </summary>
		public string RelH(string page, string temp, string dew)
		{
			string rhs = "";

			double temps = System.Convert.ToDouble(temp);
			double dews = System.Convert.ToDouble(dew);

			double tempscal = (temps - 32) * .556;
			double dewscal = (dews - 32) * .556;

			double es1 = 0.61078 * Math.Exp((tempscal * 17.2693882) / (tempscal + 237.3));
			double e1 = 0.61078 * Math.Exp((dewscal * 17.2693882) / (dewscal + 237.3));

			double newrh1 = (e1 / es1) * 100;

			if(newrh1 > 100)
			{
				newrh1 = 100;
			}

			double newrhss1 = Math.Round(newrh1,0);
			rhs = Convert.ToString(newrhss1);

			return rhs;
		}

		/// <summary>
		/// Reads the altimeter group, 'A' plus four digits such as 'A2992', and returns the
		/// hundredths as inches, '29.92'. Trailing zeros are dropped, so 'A3000' gives '30', which
		/// the LCD painter pads back to '30.00'; no match gives '--'.
		/// </summary>
		public string Barom(string page)
		{

			string metTest2 = @"A\d\d\d\d";

			string metbar = MetarRegex(page, metTest2);

			if(metbar != "error")
			{
				metbar = metbar.Replace("A", "");
				if(IsDecimal(metbar))
				{
					double metbard = Double.Parse(metbar);
					double metbard2 = metbard/100;
					double metbard3 = Math.Round(metbard2,2);
					metbar = Convert.ToString(metbard3);
				}
				else
				{
					metbar = "--";
				}
			}
			else
			{
				metbar = "--";
			}
			
			return metbar;
		}

		/// <summary>
		/// Returns 'speed|gust' in mph, rounded to one place, with knots multiplied by 1.152. E.g.
		/// '27015KT' gives '17.3|0.0' and '27015G25KT' gives '17.3|28.8'; a calm '00000KT' group or
		/// no wind group leaves both at '0.0'.
		/// </summary>
		public string Wind(string page)
		{
			string mettestwind = @"[\d\d\d\d\d\\G?]+[KT]+";
			string metWind = MetarRegex(page, mettestwind);

			string metGust = "0.0";
			string metSpeed = "0.0";
			double tempGust = 0;
			double tempWindKT = 0;
			double totGustMPH = 0;
			double totWindMPH = 0;
			double tofinRoundG = 0;
			double tofinRound = 0;

			if(metWind != "error")
			{
				int locationKT = metWind.IndexOf("KT", 0);
				int gustlocation = metWind.IndexOf("G", 0);
				int compcalm = metWind.IndexOf("00000KT", 0);
				if(compcalm == -1)
				{
					if(gustlocation == -1 && locationKT != -1)
					{
						// Without a gust, the speed is the two characters just before 'KT'.
						metSpeed = metWind.Substring(locationKT - 2, 2);
						tempWindKT = Convert.ToDouble(metSpeed);
						totWindMPH = tempWindKT * 1.152;
						tofinRound = Math.Round(totWindMPH, 1);
						metSpeed = Convert.ToString(tofinRound);
					}

					else
					{
						// With a gust, the gust is the two characters after 'G' and the speed
						// starts five characters before 'KT': in '27015G25KT', 'KT' is at index 8
						// and index 3 holds '15'.
						metGust = metWind.Substring(gustlocation + 1, 2);
						metSpeed = metWind.Substring(locationKT - 5, 2);

						tempWindKT = Convert.ToDouble(metSpeed);
						tempGust = Convert.ToDouble(metGust);

						totGustMPH = tempGust * 1.152;
						totWindMPH = tempWindKT * 1.152;

						tofinRoundG = Math.Round(totGustMPH, 1);
						tofinRound = Math.Round(totWindMPH, 1);
						metGust = Convert.ToString(tofinRoundG);
						metSpeed = Convert.ToString(tofinRound);
					}
				}

			}

			return metSpeed + "|" + metGust;

		}

		/// <summary>
		/// Turns the METAR wind direction into compass text. A variable 'VRB..KT' group gives
		/// 'VAR'; exact multiples of 90 degrees give N, E, S or W, angles between them give NE, SE,
		/// SW or NW, and no wind group gives 'N/A'. Only the numeric branch updates WDeg, which the
		/// LCD arrow uses, so a variable or missing direction leaves the previous WDeg in place.
		/// </summary>
		public string WindDirection(string page)
		{
			string mettestwind = @"\s?[\d\d\d\d\d\\G?]+[KT]+";
			string mettestwindEX = @"[VRB]+[0-9]+[KT]+";
			string metWindVRB = MetarRegex(page, mettestwindEX);
			string metWind = MetarRegex(page, mettestwind);
			string metWindDir2 = "N/A";

			if(metWind != "error" && metWindVRB == "error")
			{
				int WDeg2 = 370;

				int gustlocation = metWind.IndexOf("G", 0);
				int locationKT = metWind.IndexOf("KT", 0);
				if(gustlocation != -1)
				{
					// The direction is the three digits starting five characters before 'G', or
					// before 'KT' when there is no gust, so '27015G25KT' and '27015KT' both give
					// '270'. An optional leading space in the match shifts both indices equally.
					// If neither letter is found, Int32.Parse gets 'N/A' and throws to the caller.
					metWindDir2 = metWind.Substring(gustlocation - 5, 3);
				}
				else if(locationKT != -1)
				{
					metWindDir2 = metWind.Substring(locationKT - 5, 3); 
				}
			
				WDeg2 = Int32.Parse(metWindDir2);
				// Strict bounds leave exactly 0, 90, 180, 270 and 360 to the single-letter checks
				// below; e.g. 225 gives 'SW'.
				if(WDeg2 > 0 && WDeg2 < 90)
				{
					metWindDir2 = "NE";
				}
				if(WDeg2 > 90 && WDeg2 < 180)
				{
					metWindDir2 = "SE";
				}
				if(WDeg2 > 180 && WDeg2 < 270)
				{
					metWindDir2 = "SW";
				}
				if(WDeg2 > 270 && WDeg2 < 360)
				{
					metWindDir2 = "NW";
				}
				if(WDeg2 == 0 || WDeg2 == 360)
				{
					metWindDir2 = "N";
				}
				if(WDeg2 == 90)
				{
					metWindDir2 = "E";
				}
				if(WDeg2 == 180)
				{
					metWindDir2 = "S";
				}
				if(WDeg2 == 270)
				{
					metWindDir2 = "W";
				}
				
				WDeg = WDeg2.ToString();
			}

			else if(metWindVRB != "error")
			{
				metWindDir2 = "VAR";
			}

			return metWindDir2;

		}

		/// <summary>
		/// Heat index in °F from the °F temperature and percent humidity, computed only from 80 °F
		/// and 40 % upward with the standard nine-term regression and rounded to one place. Below
		/// either limit it returns 'N/A'. E.g. 90 °F and 50 % give '94.6'.
		/// </summary>
		public string HI(string page, string temp, string rh)
		{

			double temp2 = System.Convert.ToDouble(temp);
			double rh2 = System.Convert.ToDouble(rh);

			double square = temp2 * temp2;
			double square2 = rh2 * rh2;
			double finHeat = 0;
			double finHeat2 = 0;
			
			
			string finHeat3 = "N/A";

			if((temp2 >= 80 && rh2 >= 40))
			{
				finHeat = (-42.379+(2.04901523 * temp2) + (10.14333127 * rh2) - (.22475541 * temp2 * rh2) - (.00683783 * square) - (.05481717 * square2) + (.00122874 * square * rh2) +(.00085282 * temp2 * square2) - (.00000199 * square  * square2));
				
				finHeat2 = Math.Round(finHeat,1);
				finHeat3 = Convert.ToString(finHeat2);
			}

			return finHeat3;

		}

		/// <summary>
		/// Wind chill in °F, computed only at 50 °F or below, with a non-zero wind speed and either
		/// wind or gust above 3 mph, using 35.74 + 0.6215T - 35.75V^0.16 + 0.4275T·V^0.16;
		/// otherwise it returns 'N/A'. V is the gust speed whenever a gust is reported, else the
		/// sustained speed, e.g. 30 °F with 20 mph and no gust gives '17.4'.
		/// </summary>
		public string WC(string page, string temp, string wind, string gusts)
		{
			double windSpeed =  System.Convert.ToDouble(wind);
			double gustSpeed = System.Convert.ToDouble(gusts);
			double tempF = System.Convert.ToDouble(temp);
			double finWC = 0;
			double finWC2 = 0;
			string finWC3 = "N/A";

			if(windSpeed != 0 && tempF <= 50)
			{
				if(windSpeed > 3 || gustSpeed > 3)
				{
					if(gusts != "0.0" || gustSpeed != 0) {
						finWC = 35.74 + 0.6215 * tempF - 35.75 * (Math.Pow(gustSpeed, 0.16)) + 0.4275 * tempF * (Math.Pow(gustSpeed, 0.16));
						finWC2 = Math.Round(finWC,1);
						finWC3 = Convert.ToString(finWC2);
					}
					else {
						finWC = 35.74 + 0.6215 * tempF - 35.75 * (Math.Pow(windSpeed, 0.16)) + 0.4275 * tempF * (Math.Pow(windSpeed, 0.16));
						finWC2 = Math.Round(finWC,1);
						finWC3 = Convert.ToString(finWC2);
					}
				}
			}
			return finWC3;
		}
	}
}
