/*
 * Maintains the record high and low weather readings, each with the time it was seen, in
 * extrema.xml under m_settingsPath, and shows them in grid1 and the *Digital fields. When
 * ConnectionsError is false, SaveExtrema parses the current reading strings and reads the stored
 * extremes. It keeps whichever of stored and current is higher or lower, writes the result back
 * and fills the grid. When ConnectionsError is true, the stored text is only displayed. The reset
 * field together with a "--" temperature selects a branch that rebuilds the extreme strings from
 * current readings, and reset is cleared after a write made with a live temperature.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Text.RegularExpressions;


namespace Temperature
{
    public partial class TemperatureForm : Form
    {
    	/// <summary>
    	/// <para>Saves extrema parameters for the current conditions</para>
    	/// </summary>
    	private void SaveExtrema ()
    	{
    	// ConnectionsError picks the path: false merges live readings into the stored extremes and
    	// rewrites the file, true only displays what extrema.xml already holds.
    	if (!ConnectionsError)
    	{
    		string tempDate        = "";
		    // Pulls a clock time such as "3:07:45 PM" out of the time string; the pattern needs
		    // hours, minutes and seconds separated by colons, then whitespace and a run of
		    // letters.
		    Regex _tempParse       = new Regex(@"\d\d?:[\d\d]+:[\d\d]+\s[AM|PM]+", RegexOptions.Compiled | RegexOptions.CultureInvariant);
		    Match _tempMatch       = _tempParse.Match(time);
		    // If time holds no match, Value is empty and DateTime.Parse throws FormatException;
		    // this runs before any try block, so the exception leaves SaveExtrema before anything
		    // is read or written. A match parses to today's date at that clock time, and only the
		    // time part is used below.
		    DateTime _tempDate     = DateTime.Parse(_tempMatch.Value);
		    // Example: a match of "3:07:45 PM" becomes "15:07:45" in 24-hour mode or "03:07 PM"
		    // otherwise, so the 12-hour form drops the seconds. This string is the timestamp
		    // stored for every extreme set on this call.
		    if (Hour24Format)
		        tempDate = _tempDate.ToString("HH:mm:ss");
		    else
   	            tempDate = _tempDate.ToString("hh:mm tt");
    		// A missing reading ("--" for most, "N/A" for wind speed, heat index and wind chill)
    		// leaves these at 0.0, so a zero can mean either a real zero or no data; the minimum
    		// checks below for pressure, wind and gusts exclude 0.
    		double temp            = 0.0;
    		double dp              = 0.0;
    		double humid           = 0.0;
    		double baro            = 0.0;
    		double windspeed       = 0.0;
    		double gustspeed       = 0.0;
    		double hi              = 0.0;
    		// hilow, wc and wclow start at out-of-range markers (200, -200, 200) instead of 0.0,
    		// so a real 0°F heat index low or wind chill can be told apart from no reading; the
    		// heat index and wind chill checks below test for these exact markers, while hi alone
    		// uses 0 as its no-reading marker.
    		double hilow           = 200;
    		double wc              = -200;
    		double wclow           = 200;
    		// Double.Parse uses the current culture, and any text other than the missing marker
    		// that is not a number throws here, outside the try block.
    		if (temperature != "--")
    			temp = Double.Parse(temperature);
    		if (dew != "--")
    			dp   = Double.Parse(dew);
    		if (RH != "--")
    			humid = Double.Parse(RH);
    		if (BA != "--")
    			baro  = Double.Parse(BA);
    		if (WindS != "N/A")
    			windspeed = Double.Parse(WindS); 			
    		if (GustsS != "--")
    			gustspeed = Double.Parse(GustsS);
    		if (HeatIndex != "N/A")
    		{
    			// The same reading seeds both the maximum candidate hi and the minimum candidate
    			// hilow; without a reading they keep 0 and 200, which the heat index checks below
    			// treat as no data.
    			hi = Double.Parse(HeatIndex);
    		    hilow = Double.Parse(HeatIndex);
    		}
    		if (WindChill != "N/A")
    		{
    			wc = Double.Parse(WindChill);
    			wclow = Double.Parse(WindChill);
    		}
    		// A stored maximum starts far below, and a stored minimum far above, any real reading,
    		// so when extrema.xml lacks an element or holds "N/A" for it, the current reading wins
    		// the comparison. Barometric pressure uses the narrower ±100 bounds.
    		double MaxTemp         = -10000.0;
    		double MaxDP           = -10000.0;
    		double MaxHumid        = -10000.0;
    		double MaxBaro         = -100.0;
    		double MaxWind         = -10000.0;        		
    		double MaxGusts        = -10000.0;        		
    		double MaxHumidex      = -10000.0;
    		double MaxWc           = -10000.0;
    		double MinTemp         = 10000.0;
    		double MinDP           = 10000.0;
    		double MinHumid        = 10000.0;
    		double MinBaro         = 100.0;
    		double MinWind         = 10000.0;
    		double MinGusts        = 10000.0;
    		double MinHumidex      = 10000.0;
    		double MinWc           = 10000.0;
    		// Each E/Elow string and its date start as the current reading and current time. The
    		// comparisons below overwrite most of them, but in the heat index and wind chill paths
    		// they can survive unchanged, for example when the file holds "N/A" for that value.
    		temperatureE           = temperature;
    		string tempDateMax     = tempDate;
    		dewE                   = dew;
    		string dpDateMax       = tempDate;
    		RHE                    = RH;
    		string RHDateMax       = tempDate;
    		BAE                    = BA;
    		string BADateMax       = tempDate;
    		WindSE                 = WindS;
    		string windDateMax     = tempDate;
    		GustsSE                = GustsS;
    		string gustsDateMax    = tempDate;
    		HIE                    = HeatIndex;
    		string hiDateMax       = tempDate;
    		WCE                    = WindChill;
    		string wcDateMax       = tempDate;
    		temperatureElow        = temperature;
    		string tempDateMin     = tempDate;
    		dewElow                = dew;
    		string dpDateMin       = tempDate;
    		RHElow                 = RH;
    		string RHDateMin       = tempDate;
    		BAElow                 = BA;
    		string BADateMin       = tempDate;
    		WindElow               = WindSpeeds;
    		WindSElow              = WindS;
    		string windDateMin     = tempDate;
    		GustsSElow             = GustsS;
    		string gustsDateMin    = tempDate;
    		HIElow                 = HeatIndex;
    		string hiDateMin       = tempDate;
    		WCElow                 = WindChill;
    		string wcDateMin       = tempDate;
    		// These flags stay "E" unless the file's heat index or wind chill text is exactly
    		// "N/A". They then hold "N/A" and mark the stored value as absent, which the numeric
    		// locals cannot express because they only keep their start value.
    		string HIMaxChk         = "E";
    		string HIMinChk           = "E";
    		string WCMaxChk           = "E";
    		string WCMinChk          = "E";
   		    XmlTextReader xmlread = null;
    		// SaveDefaultExtrema is called first when the file is absent, so the reader has a file
    		// to open; if opening or parsing still fails, the catch below logs it and whatever was
    		// read before the failure is used.
    		if(!File.Exists(m_settingsPath+@"\extrema.xml"))
			    SaveDefaultExtrema();
    		try
    		{
	    		// Open the Xml file
				xmlread = new XmlTextReader(m_settingsPath+@"\extrema.xml");
				// A null XmlResolver stops the reader from fetching external entities or DTDs, and
				// dropping whitespace nodes means every Text node seen in the loop is element
				// content.
				xmlread.XmlResolver = null;
				xmlread.WhitespaceHandling = WhitespaceHandling.None;
				string currentelement = null;
				while(xmlread.Read()) 
				{
					// Text nodes carry no element name, so the name of the last start tag is
					// remembered and used to route the following text; an empty element yields no
					// Text node and leaves its local at its start value.
					if( xmlread.NodeType == XmlNodeType.Element)
						currentelement = xmlread.Name;
					else
		           	    if(xmlread.NodeType == XmlNodeType.Text) 
						{		
			            	switch(currentelement) 
			            	{						
							    case "Temperature":
							        // A stored "N/A" leaves the start value in place. Any other
							        // non-numeric text throws from Double.Parse and ends the whole
							        // read through the catch, so later elements keep their start
							        // values too.
							        if (xmlread.Value != "N/A")
								        MaxTemp = Double.Parse(xmlread.Value);
							        break;
							    case "TemperatureDate":
							        if (xmlread.Value != "N/A")
								        tempDateMax = xmlread.Value;
							        break;
							    case "DewPoint":
							        if (xmlread.Value != "N/A")
								        MaxDP = Double.Parse(xmlread.Value);
							        break;
							    case "DewPointDate":
							        if (xmlread.Value != "N/A")
								        dpDateMax = xmlread.Value;
							        break;
							    case "RelativeHumidity":
							        if (xmlread.Value != "N/A")
								        MaxHumid = Double.Parse(xmlread.Value);
							        break;
							    case "RelativeHumidityDate":
							        if (xmlread.Value != "N/A")
								        RHDateMax = xmlread.Value;
							        break;
							    case "BarometricPressure":
							        if (xmlread.Value != "N/A")
								        MaxBaro = Double.Parse(xmlread.Value);
							        break;
							    case "BarometricPressureDate":
							        if (xmlread.Value != "N/A")
								        BADateMax = xmlread.Value;
							        break;
							    case "WindSpeed":
							        if (xmlread.Value != "N/A")
								        MaxWind = Double.Parse(xmlread.Value);
							        break;
							    case "WindSpeedDate":
							        if (xmlread.Value != "N/A")
								        windDateMax = xmlread.Value;
							        break;							        							        						
							    case "WindGusts":
							        if (xmlread.Value != "N/A")
								        MaxGusts = Double.Parse(xmlread.Value);
							        break;
							    case "WindGustsDate":
							        if (xmlread.Value != "N/A")
								        gustsDateMax = xmlread.Value;
							        break;							        
							    case "HeatIndex":
							        // For heat index and wind chill, a stored "N/A" is also
							        // recorded in the Chk flag, because MaxHumidex keeping -10000
							        // cannot show whether the file said "N/A" or simply lacked the
							        // element.
							        if (xmlread.Value != "N/A")
								        MaxHumidex = Double.Parse(xmlread.Value);
							        else
								        HIMaxChk = xmlread.Value;
							        break;
							    case "HeatIndexDate":
							        if (xmlread.Value != "N/A")
								        hiDateMax = xmlread.Value;
							        break;							        
							    case "WindChill":
							        if (xmlread.Value != "N/A")
								        MaxWc = Double.Parse(xmlread.Value);
							        else
								        WCMaxChk = xmlread.Value;
							        break;
							    case "WindChillDate":
							        if (xmlread.Value != "N/A")
								        wcDateMax = xmlread.Value;
							        break;							        																
							    case "TemperatureL":
							        if (xmlread.Value != "N/A")
								        MinTemp = Double.Parse(xmlread.Value);
							        break;
							    case "TemperatureLDate":
							        if (xmlread.Value != "N/A")
								        tempDateMin = xmlread.Value;
							        break;							        
							    case "DewPointL":
							        if (xmlread.Value != "N/A")
								        MinDP = Double.Parse(xmlread.Value);
							        break;
							    case "DewPointLDate":
							        if (xmlread.Value != "N/A")
								        dpDateMin = xmlread.Value;
							        break;							        
							    case "RelativeHumidityL":
							        if (xmlread.Value != "N/A")
								        MinHumid = Double.Parse(xmlread.Value);
							        break;
							    case "RelativeHumidityLDate":
							        if (xmlread.Value != "N/A")
								        RHDateMin = xmlread.Value;
							        break;							        
							    case "BarometricPressureL":
							        if (xmlread.Value != "N/A")
								        MinBaro = Double.Parse(xmlread.Value);
							        break;
							    case "BarometricPressureLDate":
							        if (xmlread.Value != "N/A")
								        BADateMin = xmlread.Value;
							        break;							        
							    case "WindSpeedL":
							        if (xmlread.Value != "N/A")
								        MinWind = Double.Parse(xmlread.Value);
							        break;
							    case "WindSpeedLDate":
							        if (xmlread.Value != "N/A")
								        windDateMin = xmlread.Value;
							        break;							        
							    case "WindGustsL":
							        if (xmlread.Value != "N/A")
								        MinGusts = Double.Parse(xmlread.Value);
							        break;
							    case "WindGustsLDate":
							        if (xmlread.Value != "N/A")
								        gustsDateMin = xmlread.Value;
							        break;							        
							    case "HeatIndexL":
							        if (xmlread.Value != "N/A")
								        MinHumidex = Double.Parse(xmlread.Value);
							        else
								        HIMinChk = xmlread.Value;
							        break;
							    case "HeatIndexLDate":
							        if (xmlread.Value != "N/A")
								        hiDateMin = xmlread.Value;
							        break;							        
							    case "WindChillL":
							        if (xmlread.Value != "N/A")
								        MinWc = Double.Parse(xmlread.Value);
							        else
								        WCMinChk = xmlread.Value;
							        break;
							    case "WindChillLDate":
							        if (xmlread.Value != "N/A")
								        wcDateMin = xmlread.Value;
							        break;
            				}
						}
				}
    		}
    		catch (Exception ex)
    		{
			    // Any open, XML or number-format error is logged and not rethrown; the comparison
			    // continues with the values parsed before the failure.
			    LogFile.MetLogStream.MetLog(ex.ToString());
    		}
    		// Closed before the writes below, which reopen the same path for writing.
    		if (xmlread != null)
			    xmlread.Close();
				
			// Save the highest and lowest values to an xml file
			if (reset == false || temperature != "--")
			{
    		// Example: with stored MaxTemp 85, a current 87 gives temperatureE "87" with the
    		// current time, while a current 80 gives "85" and tempDateMax keeps the date read from
    		// the file. A tie (>=) moves the date to now.
    		if (temp >= MaxTemp && temperature != "--")
    		{
    			temperatureE = temp.ToString();
    			tempDateMax  = tempDate;
    		}
    		else
    			temperatureE = MaxTemp.ToString();
    		// Mirror of the max check: with stored MinTemp 40, a reading of 38 becomes the new low
    		// and 45 keeps "40"; a "--" temperature keeps the stored low.
    		if (temp <= MinTemp && temperature != "--")
    		{
    			temperatureElow = temp.ToString();
    			tempDateMin     = tempDate;
    		}
			else
    			temperatureElow = MinTemp.ToString();
    		// Dew point and humidity use the same rule as temperature, each guarded by its own
    		// reading, independent of whether temperature is present.
    		if (dp >= MaxDP && dew != "--")
    		{
    			dewE     = dp.ToString();
    			dpDateMax = tempDate;
    		}
    		else
    			dewE = MaxDP.ToString();
    		if (dp <= MinDP && dew != "--")
    		{
    			dewElow  = dp.ToString();
    			dpDateMin = tempDate;
    		}
    		else
    			dewElow = MinDP.ToString();
    		if (humid >= MaxHumid && RH != "--")
    		{
    			RHE      = humid.ToString();
    			RHDateMax = tempDate;
    		}
    		else
    			RHE = MaxHumid.ToString();
    		if (humid <= MinHumid && RH != "--")
    		{
    			RHElow  = humid.ToString();
    			RHDateMin = tempDate;
    		}
    		else
    			RHElow = MinHumid.ToString();
    		// There is no missing-reading check here: when BA is "--", baro is 0.0 and wins only
    		// if the stored maximum is 0 or below, such as the -100 start when the file has no
    		// pressure.
    		if (baro >= MaxBaro)
    		{
    			BAE      = baro.ToString();
    			BADateMax = tempDate;
    		}
    		else
    			BAE = MaxBaro.ToString();
            // A zero pressure is not taken as a new low, so a missing BA cannot replace the stored
            // minimum.
            if (baro <= MinBaro && baro != 0)
    		{
    			BAElow   = baro.ToString();
    			BADateMin = tempDate;
    		}
    		else
    			BAElow = MinBaro.ToString();
            // A missing wind speed parses as 0.0 and is compared like a calm reading, so it raises
            // the maximum only when the stored maximum is 0 or the start value.
            if (windspeed >= MaxWind)
    		{
    			WindSE    = windspeed.ToString();
    			windDateMax = tempDate;
    		}
    		else
    			WindSE = MaxWind.ToString();
            // Four cases, in order. A nonzero speed below the stored low becomes the new low. A
            // stored low of exactly 0 and any higher current speed leave WindSElow holding the
            // current WindS string from the prefill, and only the date is set. A real stored low
            // is otherwise kept. With no stored low (10000) and a zero reading, the low is "0.0".
            // Example: stored 0, current 5 gives a low of "5" at the current time.
            if (windspeed < MinWind && windspeed != 0)
    		{
    			WindSElow = windspeed.ToString();
    			windDateMin = tempDate;
    		}
    		else if (windspeed > MinWind && MinWind == 0)
    		{
    			windspeed.ToString();
    			windDateMin = tempDate;
    		}
    		else if (MinWind != 10000)
    			WindSElow = MinWind.ToString();
    		else
    			WindSElow = "0.0";
            // Gusts follow the same max and min rules as wind speed, with "--" as the missing
            // marker and 0.0 when missing.
            if (gustspeed >= MaxGusts)
    		{
    			GustsSE    = gustspeed.ToString();
    			gustsDateMax = tempDate;
    		}
    		else
    			GustsSE = MaxGusts.ToString();
            if (gustspeed < MinGusts && gustspeed != 0)
    		{
    			GustsSElow = gustspeed.ToString();
    			gustsDateMin = tempDate;
    		}
    		else if (gustspeed > MinGusts && MinGusts == 0)
    		{
    			gustspeed.ToString();
    			gustsDateMin = tempDate;
    		}
    		else if (MinGusts != 10000)
    			GustsSElow = MinGusts.ToString();
    		else
    			GustsSElow = "0.0";
    			
    		// The max is compared only when the file did not hold "N/A" and a heat index was read
    		// (hi nonzero). If the file held "N/A", HIE keeps the current HeatIndex string from
    		// the prefill, so the first reading after "N/A" starts a new record.
    		if (HIMaxChk != "N/A" && hi != 0)
    		{
            	if (hi >= MaxHumidex)
    			{
    				HIE      = hi.ToString();
    				hiDateMax = tempDate;
    			}
    			else
    				HIE = MaxHumidex.ToString();
    		}
    		// hilow of 200 means no current heat index; otherwise the lower of current and stored
    		// becomes HIElow.
    		if (HIMinChk != "N/A" && hilow != 200)
    		{
            	if (hilow <= MinHumidex)
    			{
    				HIElow  = hilow.ToString();
    				hiDateMin = tempDate;
    			}
    			else
    				HIElow = MinHumidex.ToString();
    		}
    		// With the current heat index "N/A", the prefill left HIE and HIElow as "N/A", and
    		// these lines put the stored maximum and minimum back, provided the file held numbers.
    		if (HIMaxChk != "N/A" && HeatIndex == "N/A")
	    		HIE = MaxHumidex.ToString();
    		if (HIMinChk != "N/A" && HeatIndex == "N/A")
	    		HIElow = MinHumidex.ToString();
    		// Wind chill uses -200 and 200 as its no-reading markers for the max and min
    		// candidates and otherwise follows the heat index rules, including keeping the stored
    		// values when the current WindChill is "N/A".
    		if (WCMaxChk != "N/A" && wc != -200)
    		{
    			if (wc >= MaxWc)
    			{
    				WCE = wc.ToString();
    				wcDateMax = tempDate;
    			}
    			else
    				WCE = MaxWc.ToString();
    		}
    		if (WCMaxChk != "N/A" && WindChill == "N/A")
	    		WCE = MaxWc.ToString();
    		if (WCMinChk != "N/A" && wclow != 200)
    		{
    			if (wclow <= MinWc)
    			{
    				WCElow = wclow.ToString();
    				wcDateMin = tempDate;
    			}
    			else
    				WCElow = MinWc.ToString();
    		}   
    		if (WCMinChk != "N/A" && WindChill == "N/A")
	    		WCElow = MinWc.ToString();
    		}
    		else
    		{
    			// Reached only when reset is set and temperature is "--", so temp here is 0.0.
    			// These strings are not what the file branch below writes, since that branch takes
    			// the stored Max/Min values, but they are copied into the Digital fields. Without
    			// current readings, HIE becomes "0", HIElow "200", WCE "-200" and WCElow "200".
    			temperatureE = temp.ToString();
    			temperatureElow = temp.ToString();
    			dewE   	     = dp.ToString();
    			dewElow	     =	dp.ToString();
    			RHE          = humid.ToString();
    			RHElow       = humid.ToString();
    			// Pressure still compares against the stored extremes when BA has a reading; with
    			// BA "--", baro is 0.0, so the inner else takes MaxBaro and MinBaro from the file.
    			if (BA != "--")
    			{
    				if (baro >= MaxBaro)
    					BAE = baro.ToString();
    				else
    					BAE = MaxBaro.ToString();
            		if (baro <= MinBaro && baro != 0)
    					BAElow = baro.ToString();
    				else
    					BAElow = MinBaro.ToString();
    			}
    			else
    			{
    			    if (baro != 0)
    			    {
    				    BAE    	   = baro.ToString();
    				    BAElow 	   = baro.ToString();
    			    }
    			    else
    			    {
    				    BAE    	   = MaxBaro.ToString();
    				    BAElow 	   = MinBaro.ToString();
    			    }
    			}
    		    WindSE       = windspeed.ToString();
    		    WindSElow    =	windspeed.ToString();
    		    GustsSE      = gustspeed.ToString();
    		    GustsSElow   =	gustspeed.ToString();
    			HIE      	 = hi.ToString();
    			HIElow	     = hilow.ToString();
    			WCE 		 = wc.ToString();
    			WCElow		 =	wclow.ToString();		
    		}
    		
			// Save new values to extrema.xml, if the temperature is not NA (if it is NA then the station is not reporting)
			if (temperature != "--")
			{
				// Reached with a live temperature: extrema.xml is rewritten from scratch with the
				// merged strings, and a null encoding gives UTF-8. The element names must match
				// the cases in the reader switch, or the value is ignored on the next read.
				using(XmlTextWriter writer = new XmlTextWriter(m_settingsPath+@"\extrema.xml", null))
				{
					writer.Formatting  = Formatting.Indented;
					writer.Indentation = 4;
					writer.WriteComment("Extrema for MetWeather");
					writer.WriteStartElement("extrema");
					writer.WriteElementString("Temperature", temperatureE);
					writer.WriteElementString("TemperatureDate",	tempDateMax);
					writer.WriteElementString("DewPoint", dewE);
					writer.WriteElementString("DewPointDate", dpDateMax);
					writer.WriteElementString("RelativeHumidity", RHE);
					writer.WriteElementString("RelativeHumidityDate", RHDateMax);
                    writer.WriteElementString("BarometricPressure", BAE);
					writer.WriteElementString("BarometricPressureDate", BADateMax);
					writer.WriteElementString("WindSpeed", WindSE);
					writer.WriteElementString("WindSpeedDate", windDateMax);
					writer.WriteElementString("WindGusts", GustsSE);
					writer.WriteElementString("WindGustsDate", gustsDateMax);
					writer.WriteElementString("HeatIndex", HIE);
					writer.WriteElementString("HeatIndexDate", hiDateMax);
					writer.WriteElementString("WindChill", WCE);
					writer.WriteElementString("WindChillDate", wcDateMax);
					writer.WriteElementString("TemperatureL", temperatureElow);
					writer.WriteElementString("TemperatureLDate", tempDateMin);
					writer.WriteElementString("DewPointL", dewElow);
					writer.WriteElementString("DewPointLDate", dpDateMin);
					writer.WriteElementString("RelativeHumidityL", RHElow);
					writer.WriteElementString("RelativeHumidityLDate", RHDateMin);
                    writer.WriteElementString("BarometricPressureL", BAElow);
					writer.WriteElementString("BarometricPressureLDate", BADateMin);
					writer.WriteElementString("WindSpeedL", WindSElow);
					writer.WriteElementString("WindSpeedLDate", windDateMin);
					writer.WriteElementString("WindGustsL", GustsSElow);
					writer.WriteElementString("WindGustsLDate", gustsDateMin);
					writer.WriteElementString("HeatIndexL", HIElow);
					writer.WriteElementString("HeatIndexLDate", hiDateMin);
					writer.WriteElementString("WindChillL", WCElow);
					writer.WriteElementString("WindChillLDate", wcDateMin);
					writer.WriteEndElement();
					writer.Flush();
					writer.Close();
				}
				
				// Update the extrema grid				
				grid1.setValue(2, 0, temperatureE + "°F");
				grid1.setValue(3, 0, tempDateMax);
				grid1.setValue(4, 0, temperatureElow+ "°F");
				grid1.setValue(5, 0, tempDateMin);
				grid1.setValue(2, 1, dewE + "°F");
				grid1.setValue(3, 1, dpDateMax);
				grid1.setValue(4, 1, dewElow + "°F");
				grid1.setValue(5, 1, dpDateMin);
				grid1.setValue(2, 2, RHE + "%");
				grid1.setValue(3, 2, RHDateMax);
				grid1.setValue(4, 2, RHElow+ "%");
				grid1.setValue(5, 2, RHDateMin);
				grid1.setValue(2, 3, BAE + "  inHg");
				grid1.setValue(3, 3, BADateMax);
				grid1.setValue(4, 3, BAElow + "  inHg");
				grid1.setValue(5, 3, BADateMin);
				// double.ToString gives "0" for zero; padding it to "0.0" keeps calm readings in
				// the same form as other speeds, both in the grid and in the Digital copies that
				// follow.
				if (WindSE == "0")
					WindSE = "0.0";
				grid1.setValue(2, 4, WindSE + "  mph");
				grid1.setValue(3, 4, windDateMax);
				if (WindSElow == "0")
					WindSElow = "0.0";
				grid1.setValue(4, 4, WindSElow+ "  mph");
				grid1.setValue(5, 4, windDateMin);
				if (GustsSE == "0")
					GustsSE = "0.0";
				grid1.setValue(2, 5, GustsSE + "  mph");
				grid1.setValue(3, 5, gustsDateMax);
				if (GustsSElow == "0")
					GustsSElow = "0.0";
				grid1.setValue(4, 5, GustsSElow + "  mph");
				grid1.setValue(5, 5, gustsDateMin);
                
                // Update digital extrema values
                temperatureEDigital    = temperatureE;
                // These mirror the strings used for the grid, after the "0.0" padding but without
                // units.
                temperatureElowDigital = temperatureElow;
                dewEDigital            = dewE;
                dewElowDigital         = dewElow;
                RHEDigital             = RHE;
                RHElowDigital          = RHElow;
                BAEDigital             = BAE;
                BAElowDigital          = BAElow; 
                WindSEDigital          = WindSE;
                WindSElowDigital       = WindSElow;
                GustsSEDigital         = GustsSE;
                GustsSElowDigital      = GustsSElow;
                HIEDigital             = HIE;
                HIElowDigital          = HIElow;
                WCEDigital             = WCE;
                WCElowDigital          = WCElow;
                				
				// Update the heat index and wind chill cells
				if (HIE != "N/A")
				{
					grid1.setValue(2, 6, HIE + "  °F");
					grid1.setValue(3, 6, hiDateMax);
				}
				else
				{
					grid1.setValue(2, 6, HIE);
					grid1.setValue(3, 6, HIE);
				}
				if (HIElow != "N/A")
				{
					grid1.setValue(4, 6, HIElow+ "°F");
					grid1.setValue(5, 6, hiDateMin);
				}
				else
				{
					grid1.setValue(4, 6, HIElow);
					grid1.setValue(5, 6, HIElow);
				}
    			// The wind chill cells show a unit and a time only when WCE is not "N/A" and the
    			// MaxWc read from the file is nonzero; otherwise WCE goes into both cells.
    			if (WCE != "N/A" && MaxWc != 0)
    			{
    				grid1.setValue(2, 7, WCE + "°F");
    				grid1.setValue(3, 7, wcDateMax);
    			}
    			else
    			{
    				grid1.setValue(2, 7, WCE);
    				grid1.setValue(3, 7, WCE);
    			}
    			if (WCElow != "N/A" && MinWc != 0)
    			{
    				grid1.setValue(4, 7, WCElow+ "°F");
    				grid1.setValue(5, 7, wcDateMin);
    			}
    			else
    			{
    				grid1.setValue(4, 7, WCElow);
    				grid1.setValue(5, 7, WCElow);
    			}
				// Invalidate makes the grid repaint so the new cell values appear.
				grid1.Invalidate();
				// reset stays set across calls here until a call with a live temperature reaches
				// this line.
				reset = false;
			}
    		else
    		{
				// Temperature is "--", so the stored temperature, dew point and humidity records
				// are written back rather than the merged strings, and a missing temperature
				// cannot alter them. Numbers are written from the parsed doubles, so an element
				// the file lacked comes back as its start value, for example 10000 for
				// TemperatureL.
				using(XmlTextWriter writer = new XmlTextWriter(m_settingsPath+@"\extrema.xml", null))
				{
					writer.Formatting  = Formatting.Indented;
					writer.Indentation = 4;
					writer.WriteComment("Extrema for MetWeather");
					writer.WriteStartElement("extrema");
					writer.WriteElementString("Temperature", MaxTemp.ToString());
					writer.WriteElementString("TemperatureDate", tempDateMax);
					writer.WriteElementString("DewPoint", MaxDP.ToString());
					writer.WriteElementString("DewPointDate", dpDateMax);
					writer.WriteElementString("RelativeHumidity", MaxHumid.ToString());
					writer.WriteElementString("RelativeHumidityDate", RHDateMax);
					// With BA "--" both pressure elements are left out, so later reads keep the
					// ±100 pressure start values until a reading arrives.
					if (BA != "--")
					{
    					writer.WriteElementString("BarometricPressure", BAE);
						writer.WriteElementString("BarometricPressureDate", BADateMax);
                    }
					writer.WriteElementString("WindSpeed", WindSE);
					writer.WriteElementString("WindSpeedDate", windDateMax);
					writer.WriteElementString("WindGusts", GustsSE);
					writer.WriteElementString("WindGustsDate", gustsDateMax);
					// A stored "N/A" is written back as "N/A" so the flag survives the rewrite;
					// otherwise the parsed number is written.
					writer.WriteElementString("HeatIndex", HIMaxChk == "N/A" ? HIMaxChk : MaxHumidex.ToString());
					writer.WriteElementString("HeatIndexDate", hiDateMax);
					writer.WriteElementString("WindChill", WCMaxChk == "N/A" ? WCMaxChk : MaxWc.ToString());
					writer.WriteElementString("WindChillDate", wcDateMax);
					writer.WriteElementString("TemperatureL", MinTemp.ToString());
					writer.WriteElementString("TemperatureLDate", tempDateMin);
					writer.WriteElementString("DewPointL", MinDP.ToString());
					writer.WriteElementString("DewPointLDate", dpDateMin);
					writer.WriteElementString("RelativeHumidityL", MinHumid.ToString());
					writer.WriteElementString("RelativeHumidityLDate", RHDateMin);
                    if (BA != "--")
                    {
    					writer.WriteElementString("BarometricPressureL", BAElow);
						writer.WriteElementString("BarometricPressureLDate", BADateMin);
                   }
					writer.WriteElementString("WindSpeedL", WindSElow);
					writer.WriteElementString("WindSpeedLDate", windDateMin);
					writer.WriteElementString("WindGustsL", GustsSElow);
					writer.WriteElementString("WindGustsLDate", gustsDateMin);
					writer.WriteElementString("HeatIndexL", HIMinChk == "N/A" ? HIMinChk : MinHumidex.ToString());
					writer.WriteElementString("HeatIndexLDate", hiDateMin);
					writer.WriteElementString("WindChillL", WCMinChk == "N/A" ? WCMinChk : MinWc.ToString());
					writer.WriteElementString("WindChillLDate", wcDateMin);

					writer.WriteEndElement();
					writer.Flush();
					writer.Close();
				}
				
				// Update the extrema grid				
				grid1.setValue(2, 0, MaxTemp.ToString() + "°F");
				grid1.setValue(3, 0, tempDateMax);
				grid1.setValue(4, 0, MinTemp.ToString()+ "°F");
				grid1.setValue(5, 0, tempDateMin);
				grid1.setValue(2, 1, MaxDP.ToString() + "°F");
				grid1.setValue(3, 1, dpDateMax);
				grid1.setValue(4, 1, MinDP.ToString() + "°F");
				grid1.setValue(5, 1, dpDateMin);
				grid1.setValue(2, 2, MaxHumid.ToString() + "%");
				grid1.setValue(3, 2, RHDateMax);
				grid1.setValue(4, 2, MinHumid.ToString()+ "%");
				grid1.setValue(5, 2, RHDateMin);
                // With a pressure reading the merged strings are shown; without one, the stored
                // MaxBaro and MinBaro numbers.
                if (BA != "--")
                {
				    grid1.setValue(2, 3, BAE + "  inHg");
				    grid1.setValue(3, 3, BADateMax);
				    grid1.setValue(4, 3, BAElow + "  inHg");
				    grid1.setValue(5, 3, BADateMin);
				}
                else
                {
				    grid1.setValue(2, 3, MaxBaro.ToString() + "  inHg");
				    grid1.setValue(3, 3, BADateMax);
				    grid1.setValue(4, 3, MinBaro.ToString() + "  inHg");
				    grid1.setValue(5, 3, BADateMin);
                }
				if (WindSE == "0")
					WindSE = "0.0";
				grid1.setValue(2, 4, WindSE + "  mph");
				grid1.setValue(3, 4, windDateMax);
				if (WindSElow == "0")
					WindSElow = "0.0";
				grid1.setValue(4, 4, WindSElow+ "  mph");
				grid1.setValue(5, 4, windDateMin);
				if (GustsSE == "0")
					GustsSE = "0.0";
				grid1.setValue(2, 5, GustsSE + "  mph");
				grid1.setValue(3, 5, gustsDateMax);
				if (GustsSElow == "0")
					GustsSElow = "0.0";				
				grid1.setValue(4, 5, GustsSElow + "  mph");
				grid1.setValue(5, 5, gustsDateMin);
                // Heat index cell
                if (HIMaxChk == "N/A")
				{
					// Heat index cells come from the stored values here, without a unit, and "N/A"
					// fills both cells.
					grid1.setValue(2, 6, HIMaxChk);
					grid1.setValue(3, 6, HIMaxChk);
				}
				else 
				{
					grid1.setValue(2, 6, MaxHumidex.ToString());
					grid1.setValue(3, 6, hiDateMax);
				}
				if (HIMinChk == "N/A")
				{
					grid1.setValue(4, 6, HIMinChk);
					grid1.setValue(5, 6, HIMinChk);
				}
				else
				{
					grid1.setValue(4, 6, MinHumidex.ToString());
					grid1.setValue(5, 6, hiDateMin);
				}
                // Wind chill flags
				if (WCMaxChk == "N/A" && MaxWc != 0)
				{
					// MaxWc keeps its -10000 start when the file said "N/A", so for a single
					// WindChill element the flag alone decides whether "N/A" is shown.
					grid1.setValue(2, 7, WCMaxChk);
					grid1.setValue(3, 7, WCMaxChk);
				}
				else
				{
					grid1.setValue(2, 7, MaxWc.ToString());
					grid1.setValue(3, 7, wcDateMax);
				}
				if (WCMinChk == "N/A" && MinWc != 0)
				{
					grid1.setValue(4, 7, WCMinChk);
					grid1.setValue(5, 7, WCMinChk);
				}
				else
				{
					grid1.setValue(4, 7, MinWc.ToString());
					grid1.setValue(5, 7, wcDateMin);
				}
				grid1.Invalidate();
				
                // Update digital extrema values
                temperatureEDigital    = temperatureE;
                // These copy the strings from the comparison or reset branch, which can differ
                // from the Max/Min values just written to the file and grid, for example "0" after
                // a reset.
                temperatureElowDigital = temperatureElow;
                dewEDigital            = dewE;
                dewElowDigital         = dewElow;
                RHEDigital             = RHE;
                RHElowDigital          = RHElow;
                BAEDigital             = BAE;
                BAElowDigital          = BAElow; 
                WindSEDigital          = WindSE;
                WindSElowDigital       = WindSElow;
                GustsSEDigital         = GustsSE;
                GustsSElowDigital      = GustsSElow;
                HIEDigital             = HIE;
                HIElowDigital          = HIElow;
                WCEDigital             = WCE;
                WCElowDigital          = WCElow;				
				return;
    		}
    	}
    	else
    	{
    		// If no connection, read from extrema.xml if exists
    		string MaxTemp         = "--";
    		// Offline values stay the file's raw text and are never parsed, so unusual text cannot
    		// throw and is shown as it is; these defaults remain for any element the file lacks.
    		// MinWind starts as an empty string rather than "--".
    		string MaxDP           = "--";
    		string MaxHumid        = "--";
    		string MaxBaro         = "--";
    		string MaxWind         = "--";      		
    		string MaxGusts        = "--";      		
    		string MaxHumidex      = "N/A";
    		string MaxWc           = "N/A";
    		string MinTemp         = "--";
    		string MinDP           = "--";
    		string MinHumid        = "--";
    		string MinBaro         = "--";
    		string MinWind         = "";
    		string MinGusts        = "--";
    		string MinHumidex      = "N/A";
    		string MinWc           = "N/A";
    		string tempDateMax     = "--";
    		string dpDateMax       = "--";
    		string RHDateMax       = "--";
    		string BADateMax       = "--";
    		string windDateMax     = "--";
    		string gustsDateMax    = "--";
    		string hiDateMax       = "N/A";
    		string wcDateMax       = "N/A";
    		string tempDateMin     = "--";
    		string dpDateMin       = "--";
    		string RHDateMin       = "--";
    		string BADateMin       = "--";
    		string windDateMin     = "--";
    		string gustsDateMin    = "--";
    		string hiDateMin       = "N/A";
    		string wcDateMin       = "N/A";
		    XmlTextReader xmlread = null;
    		// As in the live path, the file is created first when absent; this path only reads it
    		// and never writes it.
    		if(!File.Exists(m_settingsPath+@"\extrema.xml"))
			    SaveDefaultExtrema();
    		try
    		{
				// Open the Xml file
				xmlread = new XmlTextReader(m_settingsPath+@"\extrema.xml");
				xmlread.XmlResolver = null;
				xmlread.WhitespaceHandling = WhitespaceHandling.None;
				string currentelement = null;
				while(xmlread.Read())
				{
					if(xmlread.NodeType == XmlNodeType.Element) 	
						currentelement = xmlread.Name;
					else
			            if(xmlread.NodeType == XmlNodeType.Text) 
						{		
			            	switch(currentelement) 
			            	{						
							    case "Temperature":
								    // Values, "N/A" included, are taken verbatim, and a later
								    // duplicate element overwrites an earlier one.
								    MaxTemp = xmlread.Value;
							        break;
							    case "TemperatureDate":
								    tempDateMax = xmlread.Value;
							        break;
							    case "DewPoint":
								    MaxDP = xmlread.Value;
							        break;
							    case "DewPointDate":
								    dpDateMax = xmlread.Value;
							        break;
							    case "RelativeHumidity":
								    MaxHumid = xmlread.Value;
							        break;
							    case "RelativeHumidityDate":
								    RHDateMax = xmlread.Value;
							        break;
							    case "BarometricPressure":
								    MaxBaro = xmlread.Value;
							        break;
							    case "BarometricPressureDate":
								    BADateMax = xmlread.Value;
							        break;
							    case "WindSpeed":
								    MaxWind = xmlread.Value;
							        break;
								 case "WindSpeedDate":
								    windDateMax = xmlread.Value;
							        break;
							    case "WindGusts":
								    MaxGusts = xmlread.Value;
							        break;
							    case "WindGustsDate":
								    gustsDateMax = xmlread.Value;
							        break;
							    case "HeatIndex":
								    MaxHumidex = xmlread.Value;
							        break;
							    case "HeatIndexDate":
							        hiDateMax = xmlread.Value;
							        break;
							    case "WindChill":
								    MaxWc = xmlread.Value;
							        break;
							    case "WindChillDate":
							        wcDateMax = xmlread.Value;
							        break;							        
							    case "TemperatureL":
								    MinTemp = xmlread.Value;
							        break;
							    case "TemperatureLDate":
								    tempDateMin = xmlread.Value;
							        break;
							    case "DewPointL":
								    MinDP = xmlread.Value;
							        break;
							    case "DewPointLDate":
								    dpDateMin = xmlread.Value;
							        break;
							    case "RelativeHumidityL":
								    MinHumid = xmlread.Value;
							        break;
							    case "RelativeHumidityLDate":
								    RHDateMin = xmlread.Value;
							        break;
							    case "BarometricPressureL":
								    MinBaro = xmlread.Value;
							        break;
							    case "BarometricPressureLDate":
								    BADateMin = xmlread.Value;
							        break;
							    case "WindSpeedL":
								    MinWind = xmlread.Value;
							        break;
							    case "WindSpeedLDate":
								    windDateMin = xmlread.Value;
							        break;
							    case "WindGustsL":
								    MinGusts = xmlread.Value;
							        break;
							    case "WindGustsLDate":
								    gustsDateMin = xmlread.Value;
							        break;
							    case "HeatIndexL":
								    MinHumidex = xmlread.Value;
							        break;
							    case "HeatIndexLDate":
								    hiDateMin = xmlread.Value;
							        break;
							    case "WindChillL":
								    MinWc = xmlread.Value;
							        break;
							    case "WindChillLDate":
								    wcDateMin = xmlread.Value;
							        break;
            			}
					}
				}
    		}
    		catch (Exception ex)
    		{
			    // On a read error the values read so far and the remaining defaults are still
			    // displayed.
			    LogFile.MetLogStream.MetLog(ex.ToString());
    		}
    		if (xmlread != null)
			    xmlread.Close();
			    
			// Update the extrema grid
			grid1.setValue(2, 0, MaxTemp + "°F");
			grid1.setValue(3, 0, tempDateMax);
			grid1.setValue(4, 0, MinTemp + "°F");
			grid1.setValue(5, 0, tempDateMin);
			grid1.setValue(2, 1, MaxDP + "°F");
			grid1.setValue(3, 1, dpDateMax);
			grid1.setValue(4, 1, MinDP + "°F");
			grid1.setValue(5, 1, dpDateMin);
			grid1.setValue(2, 2, MaxHumid + "%");
			grid1.setValue(3, 2, RHDateMax);
			grid1.setValue(4, 2, MinHumid + "%");
			grid1.setValue(5, 2, RHDateMin);
			grid1.setValue(2, 3, MaxBaro + "  inHg");
			grid1.setValue(3, 3, BADateMax);
			grid1.setValue(4, 3, MinBaro + "  inHg");
			grid1.setValue(5, 3, BADateMin);
			// Padding applies only when the stored text is exactly "0"; "0.0" or other forms pass
			// through unchanged.
			if (MaxWind == "0")
				MaxWind = "0.0";
			grid1.setValue(2, 4, MaxWind + "  mph");
			grid1.setValue(3, 4, windDateMax);
			if (MinWind == "0")
				MinWind = "0.0";			
			grid1.setValue(4, 4, MinWind + "  mph");
			grid1.setValue(5, 4, windDateMin);			
			if (MaxGusts == "0")
				MaxGusts = "0.0";
			grid1.setValue(2, 5, MaxGusts + "  mph");
			grid1.setValue(3, 5, gustsDateMax);
			if (MinGusts == "0")
				MinGusts = "0.0";
			grid1.setValue(4, 5, MinGusts + "  mph");
			grid1.setValue(5, 5, gustsDateMin);
			// Both branches show the stored value and differ only in the time cell, which becomes
			// "N/A" when the value is "N/A". No °F unit is added for heat index or wind chill in
			// this path.
			if (MaxHumidex != "N/A")
			{
				grid1.setValue(2, 6, MaxHumidex);
				grid1.setValue(3, 6, hiDateMax);
			}
			else
			{
				grid1.setValue(2, 6, MaxHumidex);
				grid1.setValue(3, 6, MaxHumidex);
			}
			if (MinHumidex != "N/A")
			{
				grid1.setValue(4, 6, MinHumidex);
				grid1.setValue(5, 6, hiDateMin);
			}
			else
			{
				grid1.setValue(4, 6, MinHumidex);
				grid1.setValue(5, 6, MinHumidex);
			}		
			if (MaxWc != "N/A")
			{
				grid1.setValue(2, 7, MaxWc);
				grid1.setValue(3, 7, wcDateMax);
			}
			else
			{
				grid1.setValue(2, 7, MaxWc);
				grid1.setValue(3, 7, MaxWc);
			}
    		if (MinWc != "N/A")
			{
				grid1.setValue(4, 7, MinWc);
				grid1.setValue(5, 7, wcDateMin);
			}
			else
			{
				grid1.setValue(4, 7, MinWc);
				grid1.setValue(5, 7, MinWc);
			}
			grid1.Invalidate();
			// Update digital extrema values
            temperatureEDigital    = MaxTemp;
            // The Digital fields receive the raw stored text, after the "0.0" padding, with no
            // units.
            temperatureElowDigital = MinTemp;
            dewEDigital            = MaxDP;
            dewElowDigital         = MinDP;
            RHEDigital             = MaxHumid;
            RHElowDigital          = MinHumid;
            BAEDigital             = MaxBaro;
            BAElowDigital          = MinBaro; 
            WindSEDigital          = MaxWind;
            WindSElowDigital       = MinWind;
            GustsSEDigital         = MaxGusts;
            GustsSElowDigital      = MinGusts;
            HIEDigital             = MaxHumidex;
            HIElowDigital          = MinHumidex;
            WCEDigital             = MaxWc;
            WCElowDigital          = MinWc;
    	}
    	}
    }
}
