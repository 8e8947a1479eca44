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

		private void SaveDefaultExtrema()
		{
			string newDate = "";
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

			double tempE = 0;
			double dewPE = 0;
			double relHE = 0;
			double bPE = 0;
			double wSE = 0;
			double wGE = 0;
			double hIE = 0;
			double hIE2 = 200;
			double wCE = -200;
			double wCE2 = 200;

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
				hIE2 = double.Parse(HeatIndex);
			}

			if (WindChill != "N/A") {
				wCE = double.Parse(WindChill);
				wCE2 = double.Parse(WindChill);
			}

			double tempE2 = -10000;
			double dewPE2 = -10000;
			double relHE2 = -10000;
			double bPE2 = -100;
			double wSE2 = -10000;
			double wGE2 = -10000;
			double hIE3 = -10000;
			double wCE3 = -10000;
			double tempL = 10000;
			double dewPL = 10000;
			double relHL = 10000;
			double bPL = 100;
			double wSL = 10000;
			double wGL = 10000;
			double hIL = 10000;
			double wCL = 10000;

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

			string hiChecker = "E";
			string hiChecker2 = "E";
			string wCChecker = "E";
			string wCChecker2 = "E";

			if (!File.Exists(m_settingsPath + "\\" + fileName + ".xml"))
			{
				SaveDefaultExtremaLT(fileName);
			} 
			
			try {
				DataReader = new XmlTextReader(m_settingsPath + "\\" + fileName + ".xml");
				DataReader.WhitespaceHandling = WhitespaceHandling.None;

				while (DataReader.Read()) {
					if (DataReader.NodeType == XmlNodeType.Element) {
						currentFieldL = DataReader.Name;
					}

					else if (DataReader.NodeType == XmlNodeType.Text) {
						switch (currentFieldL) {
							case "Temperature":
								if(DataReader.Value != "N/A")
								{
									tempE2 = double.Parse(DataReader.Value);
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
									dewPE2 = double.Parse(DataReader.Value);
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
									relHE2 = double.Parse(DataReader.Value);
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
									bPE2 = double.Parse(DataReader.Value);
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
									wSE2 = double.Parse(DataReader.Value);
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
									wGE2 = double.Parse(DataReader.Value);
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
									hIE3 = double.Parse(DataReader.Value);
								}
								else
								{
									hiChecker = DataReader.Value;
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
									wCE3 = double.Parse(DataReader.Value);
								}
								else
								{
									wCChecker = DataReader.Value;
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
									tempL = double.Parse(DataReader.Value);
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
									dewPL = double.Parse(DataReader.Value);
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
									relHL = double.Parse(DataReader.Value);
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
									bPL = double.Parse(DataReader.Value);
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
									wSL = double.Parse(DataReader.Value);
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
									wGL = double.Parse(DataReader.Value);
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
									hIL = double.Parse(DataReader.Value);
								}
								else
								{
									hiChecker2 = DataReader.Value;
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
									wCL = double.Parse(DataReader.Value);
								}
								else
								{
									wCChecker2 = DataReader.Value;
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
				Console.WriteLine(ex.ToString());
			}

			if(DataReader != null)
			{
				DataReader.Close();
			}

			if (!resetLT || temperature != "--")
			{
				if(tempE >= tempE2 && temperature != "--")
				{
					temperatureE = tempE.ToString();
					temperatureD = newDate;
				}
					
				else
				{
					temperatureE = tempE2.ToString();
				}

				if(tempE <= tempL && temperature != "--")
				{
					temperatureElow = tempE.ToString();
					temperatureLD = newDate;
				}
				else
				{
					temperatureElow = tempL.ToString();
				}

				if(dewPE >= dewPE2 && dew != "--")
				{
					dewE = dewPE.ToString();
					dewD = newDate;
				}

				else
				{
					dewE = dewPE2.ToString();
				}

				if(dewPE <= dewPL && dew != "--")
				{
					dewElow = dewPE.ToString();
					dewLD = newDate;
				}

				else
				{
					dewElow = dewPL.ToString();
				}

				if(relHE >= relHE2 && RH != "--")
				{
					RHE = relHE.ToString();
					RHD = newDate;
				}

				else
				{
					RHE = relHE2.ToString();
				}

				if(relHE <= relHL && RH != "--")
				{
					RHElow =relHE.ToString();
					RHLD = newDate;
				}
				else
				{
					RHElow = relHL.ToString();
				}

				if(bPE >= bPE2)
				{
					BAE = bPE.ToString();
					BAD = newDate;
				}

				else
				{
					BAE = bPE2.ToString();
				}


				if(bPE <= bPL && bPE != 0)
				{
					BAElow = bPE.ToString();
					BALD = newDate;
				}

				else
				{
					BAElow = bPL.ToString();
				}

				if(wSE >= wSE2)
				{
					WindSE = wSE.ToString();
					WindSD = newDate;
				}

				else
				{
					WindSE = wSE2.ToString();
				}

				if(wSE < wSL && wSE != 0)
				{
					WindSElow = wSE.ToString();
					WindSLD = newDate;
				}

				else if(wSE > wSL && wSL == 0)
				{
					WindSElow = wSE.ToString();
					WindSLD = newDate;
				}

				else if(wSL != 10000)
				{
					WindSElow = wSL.ToString();
				}

				else
				{
					WindSElow = "0.0";
				}

				if(wGE >= wGE2)
				{
					GustsSE = wGE.ToString();
					GustsSD = newDate;
				}

				else
				{
					GustsSE = wGE2.ToString();
				}

				if(wGE < wGL && wGE != 0)
				{
					GustsSElow = wGE.ToString();
					GustsSLD = newDate;
				}

				else if(wGE > wGL && wGL == 0)
				{
					GustsSElow = wGE.ToString();
					GustsSLD = newDate;
				}

				else if(wGL != 10000)
				{
					GustsSElow = wGL.ToString();
				}

				else
				{
					GustsSElow = "0.0";
				}

				if(hiChecker != "N/A" && hIE != 0)
				{		
					if(hIE >= hIE3)
					{
						HIE = hIE.ToString();
						HID = newDate;
					}

					else
					{
						HIE = hIE3.ToString();
					}
				}

				if(hiChecker2 != "N/A" && hIE2 != 200)
				{				
					if(hIE2 <= hIL)
					{
						HIElow = hIE2.ToString();
						HILD = newDate;
					}

					else
					{
						HIElow = hIL.ToString();
					}
				}

				if(hiChecker != "N/A" && HeatIndex == "N/A")
				{
					HIE = hIE3.ToString();
				}

				if(hiChecker2 != "N/A" && HeatIndex == "N/A")
				{
					HIElow = hIL.ToString();
				}

				if(wCChecker != "N/A" && wCE != -200)
				{
					if(wCE >= wCE3)
					{
						WCE = wCE.ToString();
						WCD = newDate;
					}

					else
					{
						WCE = wCE3.ToString();
					}
				}

				if(wCChecker != "N/A" && WindChill == "N/A")
				{
					WCE = wCE3.ToString();
				}

				if(wCChecker2 != "N/A" && wCE2 != 200)
				{
					if(wCE2 <= wCL)
					{
						WCElow = wCE2.ToString();
						WCLD = newDate;
					}

					else
					{
						WCElow = wCL.ToString();
					}
				}
				
				if(wCChecker2 != "N/A" && WindChill == "N/A")
				{
					WCElow = wCL.ToString();
				}
				
				if(wCChecker2 == "N/A" && WindChill == "N/A")
				{
					WCElow = "N/A";
				}
			}

			else
			{
				temperatureE = tempE.ToString();
				temperatureElow = tempE.ToString();
				dewE = dewPE.ToString();
				dewElow = dewPE.ToString();
				RHE = relHE.ToString();
				RHElow = relHE.ToString();

				if(BA != "--")
				{
					if(bPE >= bPE2)
					{
						BAE = bPE.ToString();
					}

					else
					{
						BAE = bPE2.ToString();
					}


					if(bPE <= bPL && bPE != 0)
					{
						BAElow = bPE.ToString();
					}

					else
					{
						BAElow = bPL.ToString();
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
						BAE = bPE2.ToString();
						BAElow = bPL.ToString();
					}
				}
				
				WindSE = wSE.ToString();
				WindSElow = wSE.ToString();

				GustsSE = wGE.ToString();
				GustsSElow =  wGE.ToString();
				HIE =  hIE.ToString();
				HIElow = hIE2.ToString();
				WCE = wCE.ToString();
				WCElow = wCE2.ToString();
			}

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
				XmlTextWriter dataLTWriter = new XmlTextWriter(m_settingsPath + "\\" + fileName + ".xml", null);
				dataLTWriter.Formatting = Formatting.Indented;
				dataLTWriter.Indentation = 4;
				dataLTWriter.WriteComment("Long Term Extrema for MetWeather");
				dataLTWriter.WriteStartElement("extrema");
				dataLTWriter.WriteElementString("Temperature", tempE2.ToString());
				dataLTWriter.WriteElementString("TemperatureDate", temperatureD);
				dataLTWriter.WriteElementString("DewPoint", dewPE2.ToString());
				dataLTWriter.WriteElementString("DewPointDate", dewD);
				dataLTWriter.WriteElementString("RelativeHumidity", relHE2.ToString());
				dataLTWriter.WriteElementString("RelativeHumidityDate", RHD);
				
				if(BA !="--")
				{
					dataLTWriter.WriteElementString("BarometricPressure", BAE);
					dataLTWriter.WriteElementString("BarometricPressureDate", BAD);
				}

				dataLTWriter.WriteElementString("WindSpeed", WindSE);
				dataLTWriter.WriteElementString("WindSpeedDate", WindSD);
				dataLTWriter.WriteElementString("WindGusts", GustsSE);
				dataLTWriter.WriteElementString("WindGustsDate", GustsSD);
				dataLTWriter.WriteElementString("HeatIndex", hiChecker == "N/A" ? hiChecker : hIE3.ToString());
				dataLTWriter.WriteElementString("HeatIndexDate", HID);
				dataLTWriter.WriteElementString("WindChill", wCChecker == "N/A" ? wCChecker : wCE3.ToString());
				dataLTWriter.WriteElementString("WindChillDate", WCD);
				dataLTWriter.WriteElementString("TemperatureL", tempL.ToString());
				dataLTWriter.WriteElementString("TemperatureLDate", temperatureLD);
				dataLTWriter.WriteElementString("DewPointL", dewPL.ToString());
				dataLTWriter.WriteElementString("DewPointLDate", dewLD);
				dataLTWriter.WriteElementString("RelativeHumidityL", relHL.ToString());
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
				dataLTWriter.WriteElementString("HeatIndexL", hiChecker2 == "N/A" ? hiChecker2 : hIL.ToString());
				dataLTWriter.WriteElementString("HeatIndexLDate", HILD);
				dataLTWriter.WriteElementString("WindChillL", wCChecker2 == "N/A" ? wCChecker2 : wCL.ToString());
				dataLTWriter.WriteElementString("WindChillLDate", WCLD);
				dataLTWriter.WriteEndElement();
				dataLTWriter.Flush();
				dataLTWriter.Close();

			}
		}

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

		public string Wind(string page)
		{
			string mettestwind = @"[\d\d\d\d\d\\G?]+[KT]+";
			string metWind = MetarRegex(page, mettestwind);

			string metWindDir = "0.0";
			string metScrub = "0.0";
			double tempWindDir = 0;
			double tempWindMPS = 0;
			double totWindMPHG = 0;
			double totWindMPH = 0;
			double tofinRoundMPG = 0;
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
						metScrub = metWind.Substring(locationKT - 2, 2);
						tempWindMPS = Convert.ToDouble(metScrub);
						totWindMPH = tempWindMPS * 1.152;
						tofinRound = Math.Round(totWindMPH, 1);
						metScrub = Convert.ToString(tofinRound);
					}

					else
					{
						metWindDir = metWind.Substring(gustlocation + 1, 2);
						metScrub = metWind.Substring(locationKT - 5, 2);

						tempWindMPS = Convert.ToDouble(metScrub);
						tempWindDir = Convert.ToDouble(metWindDir);

						totWindMPHG = tempWindDir * 1.152;
						totWindMPH = tempWindMPS * 1.152;

						tofinRoundMPG = Math.Round(totWindMPHG, 1);
						tofinRound = Math.Round(totWindMPH, 1);
						metWindDir = Convert.ToString(tofinRoundMPG);
						metScrub = Convert.ToString(tofinRound);
					}
				}

			}

			return metScrub + "|" + metWindDir;

		}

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
					metWindDir2 = metWind.Substring(gustlocation - 5, 3);
				}
				else if(locationKT != -1)
				{
					metWindDir2 = metWind.Substring(locationKT - 5, 3); 
				}
			
				WDeg2 = Int32.Parse(metWindDir2);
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

		public string WC(string page, string temp, string wind, string gusts)
		{
			double wind2 =  System.Convert.ToDouble(wind);
			double wind3 = System.Convert.ToDouble(gusts);
			double temp4 = System.Convert.ToDouble(temp);
			double finWC = 0;
			double finWC2 = 0;
			string finWC3 = "N/A";

			if(wind2 != 0 && temp4 <= 50)
			{
				if(wind2 > 3 || wind3 > 3)
				{
					if(gusts != "0.0" || wind3 != 0) {
						finWC = 35.74 + 0.6215 * temp4 - 35.75 * (Math.Pow(wind3, 0.16)) + 0.4275 * temp4 * (Math.Pow(wind3, 0.16));
						finWC2 = Math.Round(finWC,1);
						finWC3 = Convert.ToString(finWC2);
					}
					else {
						finWC = 35.74 + 0.6215 * temp4 - 35.75 * (Math.Pow(wind2, 0.16)) + 0.4275 * temp4 * (Math.Pow(wind2, 0.16));
						finWC2 = Math.Round(finWC,1);
						finWC3 = Convert.ToString(finWC2);
					}
				}
			}
			return finWC3;
		}
	}
}
