namespace Temperature
{
	using System;
	using System.IO;
	using System.Threading;
	using System.Drawing;
	using System.Drawing.Text;
	using System.Windows.Forms;
	using System.Security.Permissions;
	using System.Xml;
	using System.Xml.XPath;
	using System.Text.RegularExpressions;
	using System.Timers;
	using SGC = System.Globalization;
	using System.Net;
	using System.Net.Sockets;
	using Timer = System.Timers.Timer;

	public partial class TemperatureForm : System.Windows.Forms.Form
	{

        #region Forecast
        /// <summary>
        /// Does the download, the parse and the UI update in one synchronous call. It reads
        /// ForecastLoc and TaskSkin and writes taskHeadTemp, taskbarForecast, taskbarDay,
        /// taskbarTime, tz, dataV, night, warningIssue and the two icon strings. It also changes
        /// the warning label and taskbarNotifier directly, so it has to run where Windows Forms
        /// allows those controls to be touched.
        /// </summary>
        private void GetForecast()
        {
            // Counts the lines matched by advRegex in this run. The first one styles the warning
            // label, a count above one adds "(More...)" after the loop, and zero switches the
            // label and the taskbar head to the no-warnings state.
            int WarningFound = 0;
            // These fields are only ever appended to with += during parsing, so they are emptied
            // here; without this each call would add its text onto the previous forecast's text.
            taskHeadTemp = "";
            taskbarForecast = "";
            taskbarDay = "";
            taskbarTime = "";


            // Set only after a warning header has been cut out of the current line. It makes the
            // next loop pass parse that edited line again instead of reading a new one, so a
            // period heading that followed the header on the same line is still found.
            Boolean regExCorrect = false;

            // The file lives in a fixed subfolder of the common application data folder. If that
            // folder does not exist, the XmlTextWriter constructor throws and the run ends in the
            // catch block with nothing written.
            string dataFileLoc = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            dataFileLoc += "\\Jennings\\Metar\\forecast.xml";

            // Each variable holds the MetarIntRegex result for one period keyword, tested against
            // the current heading. A value above -1 counts as present. tonight, overnight and
            // rTonight form the night group, which is checked first; the other six form the day
            // group.
            int today,
                tonight,
                overnight,
                rToday,
                thisAft,
                rTonight,
                remainderOfToday,
                remainderOfThisAfternoon,
                restOfThisAfternoon;

            // Starting every flag at -1 means neither group is active until a heading has been
            // parsed, so no codes can be produced before the first heading.
            today = -1;
            rToday = -1;
            tonight = -1;
            overnight = -1;
            thisAft = -1;
            rTonight = -1;
            remainderOfToday = -1;
            remainderOfThisAfternoon = -1;
            restOfThisAfternoon = -1;

            // The old file is removed before the request is made, so if the request itself fails,
            // no forecast.xml from an earlier run is left behind.
            if (File.Exists(dataFileLoc))
            {
                File.Delete(dataFileLoc); 
            }

            // Declared outside the try block so that finally can close whatever was opened before
            // an exception.
            System.Net.HttpWebResponse httpResp = null;
            XmlTextWriter tWriter = null;
            try
            {
                // GetResponse blocks until the server answers and throws a WebException on a
                // failed request or an error status. Either way control goes to the catch block,
                // which only logs the error.
                System.Net.WebRequest httpReq = System.Net.WebRequest.Create(ForecastLoc);
                httpResp = (System.Net.HttpWebResponse)httpReq.GetResponse();
                System.IO.Stream httpRtr = httpResp.GetResponseStream();
                // The body is always decoded as UTF-8, whatever charset the response declares.
                System.Text.Encoding encode = System.Text.Encoding.GetEncoding("utf-8");
                StreamReader respReader = new StreamReader(httpRtr, encode);
                string line = "";
                int cycleCount = 0;

                // All the keyword patterns are built on every call with RegexOptions.Compiled.
                // Each one is matched against "\r\n" + line, so patterns that need a leading
                // whitespace character or dot can also match at the very start of a line. Only
                // Success is read from most of these matches, so the order of the alternatives
                // inside a pattern does not change which codes are written.
                Regex thunderStormsRegex = new Regex("THUNDERSTORMS|THUNDERSTORM|SHOWERS\\s?[\\r\\n]?AND\\s?[\\r\\n]?THUNDERSTORMS+", RegexOptions.Compiled | RegexOptions.CultureInvariant);
                Regex thunderStormsRegex2 = new Regex("CHANCE OF THUNDERSTORMS|ISOLATED THUNDERSTORMS|SHOWERS AND THUNDERSTORMS|SHOWERS\\s?[\\r\\n]?AND\\s?[\\r\\n]?THUNDERSTORMS+", RegexOptions.Compiled | RegexOptions.CultureInvariant);
                Regex showerRegex = new Regex("SHOWERS\\sIN\\sVICINITY|SHOWERS|NUMEROUS RAIN SHOWERS|SHOWERS LIKELY|RAIN SHOWERS\\.?", RegexOptions.Compiled | RegexOptions.CultureInvariant);
                Regex rainRegex = new Regex("RAIN\\sIN\\sVICINITY|RAIN\\.?|RAINFALL|RAIN LIKELY|PERIODS OF RAIN\\.?", RegexOptions.Compiled | RegexOptions.CultureInvariant);
                // Matches one word between "CHANCE OF" and the number. For example, "CHANCE OF
                // RAIN 40 PERCENT" matches, but "CHANCE OF SNOW SHOWERS 40 PERCENT" does not,
                // because a digit has to follow the first word.
                Regex tofpRegex = new Regex("CHANCE\\sOF\\s[A-Z]+\\s[\\d\\d]+\\sPERCENT\\.?", RegexOptions.Compiled | RegexOptions.CultureInvariant);
                Regex tornRegex = new Regex("FUNNEL CLOUD\\.?|FUNNEL CLOUD IN VICINITY\\.?| TORNADO/WATER SPOUT\\.?|TORNADO\\.?|TORNADO IN VICINITY\\.?", RegexOptions.Compiled | RegexOptions.CultureInvariant);
                Regex hurrRegex = new Regex("HURRICANE\\.?|HURRICANE FORCE\\.?", RegexOptions.Compiled | RegexOptions.CultureInvariant);
                Regex frRegex = new Regex("FREEZING RAIN\\.?|FREEZING DRIZZLE\\.?", RegexOptions.Compiled | RegexOptions.CultureInvariant);
                Regex fr2Regex = new Regex("FREEZING RAIN RAIN\\.?|RAIN FREEZING RAIN\\.?|RAIN AND FREEZING RAIN\\.?|RAIN OR FREEZING RAIN\\.?|FREEZING DRIZZLE RAIN\\.?|RAIN FREEZING DRIZZLE\\.?", RegexOptions.Compiled | RegexOptions.CultureInvariant);
                Regex snowRegex = new Regex("SNOW\\.?|LIGHT SNOW\\.?|HEAVY SNOW\\.?|SNOW SHOWERS\\.?|LIGHT SNOW SHOWERS\\.?|HEAVY SNOW SHOWERS\\.?|SHOWERS SNOW\\.?|LIGHT SHOWERS SNOW\\.?|HEAVY SHOWERS SNOW\\.?|SNOW FOG/MIST\\.?|LIGHT SNOW FOG/MIST\\.?|HEAVY SNOW FOG/MIST\\.?|SNOW SHOWERS FOG/MIST\\.?|LIGHT SNOW SHOWERS FOG/MIST\\.?|HEAVY SNOW SHOWERS FOG/MIST\\.?|SHOWERS SNOW FOG/MIST\\.?|LIGHT SHOWERS SNOW FOG/MIST\\.?|HEAVY SHOWERS SNOW FOG/MIST\\.?|SNOW FOG\\.?|LIGHT SNOW FOG\\.?|HEAVY SNOW FOG\\.?|SNOW SHOWERS FOG\\.?|LIGHT SNOW SHOWERS FOG\\.?|HEAVY SNOW SHOWERS FOG\\.?|SHOWERS SNOW FOG\\.?|LIGHT SHOWERS SNOW FOG\\.?|HEAVY SHOWERS SNOW FOG\\.?|SHOWERS IN VICINITY SNOW\\.?|SNOW SHOWERS IN VICINITY\\.?|SNOW SHOWERS IN VICINITY FOG/MIST\\.?|SNOW SHOWERS IN VICINITY FOG\\.?|LOW DRIFTING SNOW\\.?|BLOWING SNOW\\.?|SNOW LOW DRIFTING SNOW\\.?|SNOW BLOWING SNOW\\.?|LIGHT SNOW LOW DRIFTING SNOW\\.?|LIGHT SNOW BLOWING SNOW\\.?|HEAVY SNOW LOW DRIFTING SNOW\\.?|HEAVY SNOW BLOWING SNOW\\.?|THUNDERSTORM SNOW\\.?|LIGHT THUNDERSTORM SNOW\\.?|HEAVY THUNDERSTORM SNOW |SNOW GRAINS\\.?|LIGHT SNOW GRAINS\\.?|HEAVY SNOW GRAINS\\.?|HEAVY BLOWING SNOW\\.?|BLOWING SNOW IN VICINITY\\.?", RegexOptions.Compiled | RegexOptions.CultureInvariant);
                Regex icepRegex = new Regex("ICE PELLETS\\.?|LIGHT ICE PELLETS\\.?|HEAVY ICE PELLETS\\.?|RAIN AND SLEET\\.?|SLEET\\.?|SHOWERS\\s?/?\\s?ICE PELLETS\\.?|ICE CRYSTALS\\.?|HAIL\\.?|SMALL HAIL\\s?/\\s?SNOW PELLETS\\.?", RegexOptions.Compiled | RegexOptions.CultureInvariant);
                Regex fr1Regex = new Regex("FREEZING RAIN\\.?|FREEZING DRIZZLE SNOW\\.?|SNOW FREEZING RAIN\\.?|SNOW FREEZING DRIZZLE\\.?|WINTRY MIX\\.?|MIX OF FREEZING RAIN AND SNOW\\.?|MIX OF SNOW AND FREEZING RAIN\\.?|MIX OF SNOW/?\\s?FREEZING RAIN\\.?", RegexOptions.Compiled | RegexOptions.CultureInvariant);
                Regex r1Regex = new Regex("RAIN ICE PELLETS\\.?|DRIZZLE ICE PELLETS\\.?|ICE PELLETS RAIN\\.?|ICE PELLETS DRIZZLE\\.?|RAIN MIXED WITH ICE PELLETS\\.?|RAIN ICE PELLET MIX\\.?", RegexOptions.Compiled | RegexOptions.CultureInvariant);
                Regex rsRegex = new Regex("RAIN SNOW\\.?|SNOW RAIN\\.?|RAIN AND SNOW\\.?|DRIZZLE SNOW\\.?|SNOW DRIZZLE\\.?", RegexOptions.Compiled | RegexOptions.CultureInvariant);
                Regex hotRegex = new Regex("HOT", RegexOptions.Compiled | RegexOptions.CultureInvariant);
                Regex windRegex = new Regex("WIND|WINDY|FAIR AND WINDY|GUSTY WINDS|GUSTY", RegexOptions.Compiled | RegexOptions.CultureInvariant);
                Regex hazeRegex = new Regex("HAZE|HAZY", RegexOptions.Compiled | RegexOptions.CultureInvariant);
                Regex fogRegex = new Regex("FOG|FOGGY", RegexOptions.Compiled | RegexOptions.CultureInvariant);
                Regex smokeRegex = new Regex("SMOKE|SMOKEY", RegexOptions.Compiled | RegexOptions.CultureInvariant);
                // Matches a digit run, a run of the letters A, M or P, three uppercase words, a
                // one- or two-digit number and a final digit run, each separated by single spaces.
                // Only the first such line in the stream is used.
                Regex dateRegex = new Regex("[\\d]+?\\s[AM|PM]+\\s[A-Z]+\\s[A-Z]+\\s[A-Z]+\\s[0-9][0-9]?\\s[\\d]+", RegexOptions.Compiled | RegexOptions.CultureInvariant);
                // Applied to the date match only. For a value containing "PM EST", tzmatch.Value
                // is "PM EST", and Substring(3, 3) leaves "EST" for tz.
                Regex tzRegex = new Regex("[AM|PM]+\\s\\D{3}", RegexOptions.Compiled | RegexOptions.CultureInvariant);
                Regex headRegex = new Regex("\\d\\d\\s[\\r\\n]?PERCENT", RegexOptions.Compiled | RegexOptions.CultureInvariant);
                // A heading is a whitespace character (the prepended newline at line start), a
                // dot, five or more mostly uppercase characters with optional single spaces
                // between them, and three dots. For the line ".TODAY...SUNNY.", pM.Value is
                // "\n.TODAY...".
                Regex propRegex = new Regex("[^.\\S]\\.[A-Z\\d'\\]+?\\s?[A-Z\\']+?\\s?[A-Z\\']+?\\s?[A-Z\\']+?\\s?[A-Z\\']+?\\s?[A-Z\\']+?\\.\\.\\.", RegexOptions.Compiled | RegexOptions.CultureInvariant);
                Regex nightRegex = new Regex("[^.\\S]\\.[^TONIGHT^OVERNIGHT][A-Z\\']+?\\s?NIGHT+?\\.\\.\\.", RegexOptions.Compiled | RegexOptions.CultureInvariant);
                Regex todayRegex = new Regex("[^.\\S]\\.[^TODAY][A-Z\\'\\s]+[A-Z\\']+?\\s?[^NIGHT]\\.\\.\\.", RegexOptions.Compiled | RegexOptions.CultureInvariant);
                Regex mostlyCloudyRegex = new Regex("MOSTLY CLOUDY|OTHERWISE MOSTLY CLOUDY|MOSTLY CLOUDY WITH HAZE|MOSTLY CLOUDY AND BREEZY|CONSIDERABLE CLOUDINESS|INCREASING CLOUDINESS", RegexOptions.Compiled | RegexOptions.CultureInvariant);
                // Needs a dot right before the word. "...SUNNY" in a heading matches through its
                // last dot, but "MOSTLY SUNNY" does not; cloudyRegex1 handles that wording
                // instead.
                Regex clearRegex = new Regex("\\.FAIR|\\.CLEAR|\\.SUNNY", RegexOptions.Compiled | RegexOptions.CultureInvariant);
                Regex cloudyRegex1 = new Regex("FEW CLOUDS|MOSTLY CLEAR|MOSTLY SUNNY|PARTLY SUNNY", RegexOptions.Compiled | RegexOptions.CultureInvariant);
                Regex cloudyRegex2 = new Regex("PARTLY CLOUDY|OTHERWISE PARTLY CLOUDY|CLOUDS|MORNING CLOUDS|MORNING LOW CLOUDS|LOW CLOUDS", RegexOptions.Compiled | RegexOptions.CultureInvariant);
                // CLOUDY has to follow a non-space character, with an optional dot between.
                // "...CLOUDY" matches, but "PARTLY CLOUDY" and "MOSTLY CLOUDY" do not; those are
                // caught by cloudyRegex2 and mostlyCloudyRegex. "PERIODS OF RAIN" is also counted
                // as this sky type.
                Regex cloudyRegex = new Regex("OVERCAST|[^\\s]\\.?CLOUDY\\.?|PERIODS OF RAIN\\.?", RegexOptions.Compiled | RegexOptions.CultureInvariant);
                // Matched against the raw line without the "\r\n" prefix. It succeeds on a line
                // containing WATCH after two dots, or on one containing WARNING or ADVISORY, so a
                // warning can be found before, between or after forecast periods.
                Regex advRegex = new Regex(".*\\.\\.\\.*.*WATCH*.*|.*WARNING*.*|.*ADVISORY*.*\\r?\\n?...+", RegexOptions.Compiled | RegexOptions.CultureInvariant);
                // The greedy .* makes this match end at the last "..." that is followed by an
                // optional space and one or more dots. The match always starts at the beginning of
                // the warning text.
                Regex headRegex2 = new Regex(".*\\.\\.\\.\\s?\\.+", RegexOptions.Compiled | RegexOptions.CultureInvariant);

                // This read only decides whether the loop runs at all. The loop's first pass reads
                // again before matching, so this line is never parsed itself.
                line = respReader.ReadLine();

                // The writer is created only after a response has arrived. A null encoding makes
                // XmlTextWriter write UTF-8 without an encoding attribute in the output.
                tWriter = new XmlTextWriter(dataFileLoc, null);
                tWriter.Formatting = Formatting.Indented;
                tWriter.Indentation = 4;
                tWriter.WriteComment("Forcast for MetWeather");
                // Whatever reads forecast.xml has to look for the root element under exactly this
                // name.
                tWriter.WriteStartElement("forcast");

                // foundDate limits the date to the first match. foundForecast numbers the periods
                // from 1 and also gates the Data elements. foundProper starts at 1 so that only
                // the first heading sets dataV. cicleTwoCount and cicleTwoCountTask count the sky
                // codes and precipitation codes already written for the current period.
                int foundDate = 0;
                int foundForecast = 0;
                int foundProper = 1;
                int cicleTwoCount = 0;
                int cicleTwoCountTask = 0;
                // Reset here so that a forecast with no heading leaves both fields false rather
                // than holding values from an earlier run.
                dataV = false;
                night = false;

                // These strings collect codes across all periods of the run, not per period. For
                // example, the heading ".TODAY...SUNNY AND HOT." alone leaves gtempc as "24|10|".
                // Nothing in the string separates one period's codes from the next; only their
                // order does.
                string gtempc = "";
                string gtemptc = "";

                // After the last line, ReadLine returns null. That null still goes through the
                // matching steps once, as an empty string after the prefix, before this test ends
                // the loop; only the warning check is guarded against null.
                while (line != null)
                {
                    // Normally a new line is read on each pass. After a warning header has been
                    // stripped, the edited line is kept instead, and the flag is cleared so that
                    // only one extra pass happens.
                    if (regExCorrect == false)
                    {
                        line = respReader.ReadLine();
                    }
                    else
                    {
                        regExCorrect = false;
                    }

                    // The same "\r\n" prefix as the other patterns is used here, although
                    // dateRegex does not need a leading character.
                    Match m = dateRegex.Match("\r\n" + line);
                    // If match was the date
                    if (m.Success && foundDate < 1)
                    {
                        // Because of foundDate, only the first matching line is written and copied
                        // to taskbarTime; later lines of the same shape are ignored.
                        tWriter.WriteElementString("date", m.Value);
                        foundDate += 1;
                        taskbarTime = m.Value;
                        Match tzmatch = tzRegex.Match(m.Value);
                        // Assumes the letters before the space are two characters long, because
                        // the substring starts at index 3.
                        tz = tzmatch.Value.Substring(3, tzmatch.Value.Length - 3);
                    }

                    // Every line is tested as a period heading first; only a line that fails this
                    // test can become Data for the current period.
                    Match pM = propRegex.Match("\r\n" + line);

                    // If it found a prop it will match it
                    if (pM.Success)
                    {
                        // The stored Day value is the raw match, including the whitespace
                        // character that the pattern consumed from the prepended "\r\n".
                        tWriter.WriteElementString("Day", pM.Value);

                        // foundProper is 1 only at the first heading, so dataV is true for the
                        // first period and false for every later one. That keeps taskbarDay and
                        // taskbarForecast limited to the first period.
                        if (foundProper > 1)
                        {
                            dataV = false;
                        }
                        else
                        {
                            taskbarDay = pM.Value;
                            dataV = true;
                        }

                        // Each heading starts a new period: foundForecast gives the number used in
                        // the element names that follow, and both per-period counters are reset.
                        foundProper += 1;
                        foundForecast += 1;
                        cicleTwoCount = 0;
                        cicleTwoCountTask = 0;

                        string shDay = "";
                        // Removes the heading from the start of the line. For ".TODAY...SUNNY.",
                        // pM.Value is "\n.TODAY..." (10 characters), so 9 characters are removed
                        // and shDay becomes "SUNNY.". The minus one accounts for the prefix
                        // character, which is not part of line.
                        shDay = line.Remove(0, pM.Value.Length - 1);

                        // All nine flags are recomputed at every heading, so they describe the
                        // current period until the next heading is found. The continuation-line
                        // branches below rely on that.
                        today = MetarIntRegex(pM.Value, "\\.TODAY\\.\\.\\.");
                        tonight = MetarIntRegex(pM.Value, "\\.TONIGHT\\.\\.\\.");
                        overnight = MetarIntRegex(pM.Value, "\\.OVERNIGHT\\.\\.\\.");
                        rTonight = MetarIntRegex(pM.Value, "\\.REST OF TONIGHT\\.\\.\\.");
                        rToday = MetarIntRegex(pM.Value, "\\.REST OF TODAY\\.\\.\\.");
                        thisAft = MetarIntRegex(pM.Value, "\\.THIS AFTERNOON\\.\\.\\.");
                        remainderOfToday = MetarIntRegex(pM.Value, "\\.REMAINDER OF TODAY\\.\\.\\.");
                        remainderOfThisAfternoon = MetarIntRegex(pM.Value, "\\.REMAINDER OF THIS AFTERNOON\\.\\.\\.");
                        restOfThisAfternoon = MetarIntRegex(pM.Value, "\\.REST OF THIS AFTERNOON\\.\\.\\.");

                        // The rest of the heading line is stored as the first Data element of this
                        // period.
                        tWriter.WriteElementString("Data", shDay);

                        // Add to taskbarDay DAY LINE
                        if (dataV)
                        {
                            // Only for the first period: its heading text starts taskbarForecast,
                            // and night records whether that period falls in the night group.
                            taskbarForecast += shDay + " ";

                            if (tonight > -1 || overnight > -1 || rTonight > -1)
                            {
                                night = true;
                            }
                            else
                            {
                                night = false;
                            }
                        }


                        // The night group wins if both groups match. A heading that matches
                        // neither group, such as a weekday name, gets no Night element and no
                        // codes, and its continuation lines then produce only Data.
                        if (tonight > -1 || overnight > -1 || rTonight > -1)
                        {
                            // The element name carries the period number, for example Night1 for
                            // the first heading, so each period's day or night status can be
                            // looked up by number.
                            tWriter.WriteElementString("Night" + foundForecast.ToString(), "true");

                            // The night branch runs every pattern except hotRegex on the whole
                            // line, including the heading text.
                            Match rainM = rainRegex.Match("\r\n" + line);
                            Match thunderM = thunderStormsRegex.Match("\r\n" + line);
                            Match thunder2M = thunderStormsRegex2.Match("\r\n" + line);
                            Match showerM = showerRegex.Match("\r\n" + line);
                            Match smokeM = smokeRegex.Match("\r\n" + line);
                            Match hazeM = hazeRegex.Match("\r\n" + line);
                            Match fogM = fogRegex.Match("\r\n" + line);
                            Match windM = windRegex.Match("\r\n" + line);
                            Match tornM = tornRegex.Match("\r\n" + line);
                            Match hurrM = hurrRegex.Match("\r\n" + line);
                            Match frM = frRegex.Match("\r\n" + line);
                            Match fr2M = fr2Regex.Match("\r\n" + line);
                            Match snowM = snowRegex.Match("\r\n" + line);
                            Match icepM = icepRegex.Match("\r\n" + line);
                            Match fr1M = fr1Regex.Match("\r\n" + line);
                            Match r1M = r1Regex.Match("\r\n" + line);
                            Match rsM = rsRegex.Match("\r\n" + line);
                            Match tofpM = tofpRegex.Match("\r\n" + line);
                            Match clearM = clearRegex.Match("\r\n" + line);
                            Match cloudy2M = cloudyRegex2.Match("\r\n" + line);
                            Match cloudy1M = cloudyRegex1.Match("\r\n" + line);
                            Match mostlyCloudyM = mostlyCloudyRegex.Match("\r\n" + line);
                            Match cloudyM = cloudyRegex.Match("\r\n" + line);

                            // Sky
                            if (clearM.Success)
                            {
                                // Each sky pattern that matches writes its own element, so one
                                // heading can produce several GSkyN elements with the same name.
                                // For example, a night heading containing both "PARTLY SUNNY" and
                                // "LOW CLOUDS" writes 2 and then 10, and cicleTwoCount becomes 2.
                                tWriter.WriteElementString("GSkyN" + foundForecast.ToString(), "12");
                                gtemptc += "12|";
                                cicleTwoCount++;
                            }
                            if (cloudy2M.Success)
                            {
                                tWriter.WriteElementString("GSkyN" + foundForecast.ToString(), "10");
                                gtemptc += "10|";
                                cicleTwoCount++;
                            }
                            if (cloudy1M.Success)
                            {
                                tWriter.WriteElementString("GSkyN" + foundForecast.ToString(), "2");
                                gtemptc += "2|";
                                cicleTwoCount++;
                            }
                            if (mostlyCloudyM.Success)
                            {
                                tWriter.WriteElementString("GSkyN" + foundForecast.ToString(), "1");
                                gtemptc += "1|";
                                cicleTwoCount++;
                            }
                            if (cloudyM.Success)
                            {
                                tWriter.WriteElementString("GSkyN" + foundForecast.ToString(), "6");
                                gtemptc += "6|";
                                cicleTwoCount++;
                            }

                            // Precipitation without a percentage chance
                            if (showerM.Success && !tofpM.Success)
                            {
                                // These four basic precipitation codes are written here only when
                                // no "CHANCE OF ... PERCENT" phrase is on the line. The fallback
                                // below can still add them.
                                tWriter.WriteElementString("GActionN" + foundForecast.ToString(), "4");
                                gtemptc += "4|";
                                cicleTwoCountTask++;
                            }
                            if (rainM.Success && !tofpM.Success)
                            {
                                tWriter.WriteElementString("GActionN" + foundForecast.ToString(), "8");
                                gtemptc += "8|";
                                cicleTwoCountTask++;
                            }
                            if (thunderM.Success && !tofpM.Success)
                            {
                                tWriter.WriteElementString("GActionN" + foundForecast.ToString(), "15");
                                gtemptc += "15|";
                                cicleTwoCountTask++;
                            }
                            if (thunder2M.Success && !tofpM.Success)
                            {
                                tWriter.WriteElementString("GActionN" + foundForecast.ToString(), "5");
                                gtemptc += "5|";
                                cicleTwoCountTask++;
                            }

                            // If none of the four basic codes were added above, they are added
                            // regardless of the percentage phrase. So a heading always records its
                            // own shower, rain or thunderstorm wording, and the percentage test
                            // only changes the result on continuation lines.
                            if (cicleTwoCountTask == 0)
                            {
                                if (showerM.Success)
                                {
                                    tWriter.WriteElementString("GActionN" + foundForecast.ToString(), "4");
                                    gtemptc += "4|";
                                    cicleTwoCountTask++;
                                }
                                if (rainM.Success)
                                {
                                    tWriter.WriteElementString("GActionN" + foundForecast.ToString(), "8");
                                    gtemptc += "8|";
                                    cicleTwoCountTask++;
                                }
                                if (thunderM.Success)
                                {
                                    tWriter.WriteElementString("GActionN" + foundForecast.ToString(), "15");
                                    gtemptc += "15|";
                                    cicleTwoCountTask++;
                                }
                                if (thunder2M.Success)
                                {
                                    tWriter.WriteElementString("GActionN" + foundForecast.ToString(), "5");
                                    gtemptc += "5|";
                                    cicleTwoCountTask++;
                                }
                            }

                            // Severe and frozen precipitation codes are added whenever they match,
                            // with no counter check. They also increase cicleTwoCountTask, which
                            // stops the four basic codes from being added on later lines of the
                            // same period.
                            if (tornM.Success)
                            {
                                tWriter.WriteElementString("GActionN" + foundForecast.ToString(), "14");
                                gtemptc += "14|";
                                cicleTwoCountTask++;
                            }
                            if (hurrM.Success)
                            {
                                tWriter.WriteElementString("GActionN" + foundForecast.ToString(), "20");
                                gtemptc += "20|";
                                cicleTwoCountTask++;
                            }
                            if (frM.Success)
                            {
                                tWriter.WriteElementString("GActionN" + foundForecast.ToString(), "21");
                                gtemptc += "21|";
                                cicleTwoCountTask++;
                            }
                            if (fr2M.Success)
                            {
                                tWriter.WriteElementString("GActionN" + foundForecast.ToString(), "22");
                                gtemptc += "22|";
                                cicleTwoCountTask++;
                            }
                            if (snowM.Success)
                            {
                                tWriter.WriteElementString("GActionN" + foundForecast.ToString(), "13");
                                gtemptc += "13|";
                                cicleTwoCountTask++;
                            }
                            if (icepM.Success)
                            {
                                tWriter.WriteElementString("GActionN" + foundForecast.ToString(), "23");
                                gtemptc += "23|";
                                cicleTwoCountTask++;
                            }
                            if (fr1M.Success)
                            {
                                tWriter.WriteElementString("GActionN" + foundForecast.ToString(), "24");
                                gtemptc += "24|";
                                cicleTwoCountTask++;
                            }
                            if (r1M.Success)
                            {
                                tWriter.WriteElementString("GActionN" + foundForecast.ToString(), "7");
                                gtemptc += "7|";
                                cicleTwoCountTask++;
                            }
                            if (rsM.Success)
                            {
                                tWriter.WriteElementString("GActionN" + foundForecast.ToString(), "9");
                                gtemptc += "9|";
                                cicleTwoCountTask++;
                            }

                            // Atmosphere
                            if (smokeM.Success)
                            {
                                // Atmosphere and wind codes are not counted. They are written
                                // again on every line of the period where they match, so the same
                                // code can appear more than once in both the XML and gtemptc.
                                tWriter.WriteElementString("GAtmN" + foundForecast.ToString(), "19");
                                gtemptc += "19|";
                            }
                            if (hazeM.Success)
                            {
                                tWriter.WriteElementString("GAtmN" + foundForecast.ToString(), "18");
                                gtemptc += "18|";
                            }
                            if (fogM.Success)
                            {
                                tWriter.WriteElementString("GAtmN" + foundForecast.ToString(), "3");
                                gtemptc += "3|";
                            }
                            if (windM.Success)
                            {
                                tWriter.WriteElementString("GCondN" + foundForecast.ToString(), "16");
                                gtemptc += "16|";
                            }
                        }
                        else if (today > -1 || rToday > -1 || thisAft > -1 || remainderOfToday > -1 || remainderOfThisAfternoon > -1 || restOfThisAfternoon > -1)
                        {
                            // The day branch has the same structure as the night branch, but uses
                            // the unsuffixed element names, gtempc and its own code numbers, and
                            // also checks hotRegex.
                            tWriter.WriteElementString("Night" + foundForecast.ToString(), "false");

                            Match rainM = rainRegex.Match("\r\n" + line);
                            Match thunderM = thunderStormsRegex.Match("\r\n" + line);
                            Match thunder2M = thunderStormsRegex2.Match("\r\n" + line);
                            Match showerM = showerRegex.Match("\r\n" + line);
                            Match smokeM = smokeRegex.Match("\r\n" + line);
                            Match hotM = hotRegex.Match("\r\n" + line);
                            Match hazeM = hazeRegex.Match("\r\n" + line);
                            Match fogM = fogRegex.Match("\r\n" + line);
                            Match windM = windRegex.Match("\r\n" + line);
                            Match tornM = tornRegex.Match("\r\n" + line);
                            Match hurrM = hurrRegex.Match("\r\n" + line);
                            Match frM = frRegex.Match("\r\n" + line);
                            Match fr2M = fr2Regex.Match("\r\n" + line);
                            Match snowM = snowRegex.Match("\r\n" + line);
                            Match icepM = icepRegex.Match("\r\n" + line);
                            Match fr1M = fr1Regex.Match("\r\n" + line);
                            Match r1M = r1Regex.Match("\r\n" + line);
                            Match rsM = rsRegex.Match("\r\n" + line);
                            Match tofpM = tofpRegex.Match("\r\n" + line);
                            Match clearM = clearRegex.Match("\r\n" + line);
                            Match cloudy2M = cloudyRegex2.Match("\r\n" + line);
                            Match cloudy1M = cloudyRegex1.Match("\r\n" + line);
                            Match mostlyCloudyM = mostlyCloudyRegex.Match("\r\n" + line);
                            Match cloudyM = cloudyRegex.Match("\r\n" + line);

                            // Sky
                            if (clearM.Success)
                            {
                                // Example: the heading ".TODAY...SUNNY AND HOT." matches
                                // clearRegex through ".SUNNY", so GSky1 is written as 24 and
                                // gtempc becomes "24|". cicleTwoCount becomes 1, so continuation
                                // lines add no more sky codes for this period.
                                tWriter.WriteElementString("GSky" + foundForecast.ToString(), "24");
                                gtempc += "24|";
                                cicleTwoCount++;
                            }
                            if (cloudy2M.Success)
                            {
                                tWriter.WriteElementString("GSky" + foundForecast.ToString(), "20");
                                gtempc += "20|";
                                cicleTwoCount++;
                            }
                            if (cloudy1M.Success)
                            {
                                tWriter.WriteElementString("GSky" + foundForecast.ToString(), "3");
                                gtempc += "3|";
                                cicleTwoCount++;
                            }
                            if (mostlyCloudyM.Success)
                            {
                                tWriter.WriteElementString("GSky" + foundForecast.ToString(), "0");
                                gtempc += "0|";
                                cicleTwoCount++;
                            }
                            if (cloudyM.Success)
                            {
                                tWriter.WriteElementString("GSky" + foundForecast.ToString(), "15");
                                gtempc += "15|";
                                cicleTwoCount++;
                            }

                            // Precipitation without a percentage chance
                            if (showerM.Success && !tofpM.Success)
                            {
                                // Example: ".TODAY...SHOWERS LIKELY. CHANCE OF RAIN 60 PERCENT."
                                // matches tofpRegex, so this block adds nothing. The fallback then
                                // writes 8 for the showers and 17 for the rain, and
                                // cicleTwoCountTask becomes 2.
                                tWriter.WriteElementString("GAction" + foundForecast.ToString(), "8");
                                gtempc += "8|";
                                cicleTwoCountTask++;
                            }
                            if (rainM.Success && !tofpM.Success)
                            {
                                tWriter.WriteElementString("GAction" + foundForecast.ToString(), "17");
                                gtempc += "17|";
                                cicleTwoCountTask++;
                            }
                            if (thunderM.Success && !tofpM.Success)
                            {
                                tWriter.WriteElementString("GAction" + foundForecast.ToString(), "27");
                                gtempc += "27|";
                                cicleTwoCountTask++;
                            }
                            if (thunder2M.Success && !tofpM.Success)
                            {
                                tWriter.WriteElementString("GAction" + foundForecast.ToString(), "9");
                                gtempc += "9|";
                                cicleTwoCountTask++;
                            }

                            if (cicleTwoCountTask == 0)
                            {
                                if (showerM.Success)
                                {
                                    tWriter.WriteElementString("GAction" + foundForecast.ToString(), "8");
                                    gtempc += "8|";
                                    cicleTwoCountTask++;
                                }
                                if (rainM.Success)
                                {
                                    tWriter.WriteElementString("GAction" + foundForecast.ToString(), "17");
                                    gtempc += "17|";
                                    cicleTwoCountTask++;
                                }
                                if (thunderM.Success)
                                {
                                    tWriter.WriteElementString("GAction" + foundForecast.ToString(), "27");
                                    gtempc += "27|";
                                    cicleTwoCountTask++;
                                }
                                if (thunder2M.Success)
                                {
                                    tWriter.WriteElementString("GAction" + foundForecast.ToString(), "9");
                                    gtempc += "9|";
                                    cicleTwoCountTask++;
                                }
                            }

                            // As in the night branch, these codes are added whenever they match
                            // and they count toward cicleTwoCountTask.
                            if (tornM.Success)
                            {
                                tWriter.WriteElementString("GAction" + foundForecast.ToString(), "29");
                                gtempc += "29|";
                                cicleTwoCountTask++;
                            }
                            if (hurrM.Success)
                            {
                                tWriter.WriteElementString("GAction" + foundForecast.ToString(), "11");
                                gtempc += "11|";
                                cicleTwoCountTask++;
                            }
                            if (frM.Success)
                            {
                                tWriter.WriteElementString("GAction" + foundForecast.ToString(), "6");
                                gtempc += "6|";
                                cicleTwoCountTask++;
                            }
                            if (fr2M.Success)
                            {
                                tWriter.WriteElementString("GAction" + foundForecast.ToString(), "7");
                                gtempc += "7|";
                                cicleTwoCountTask++;
                            }
                            if (snowM.Success)
                            {
                                tWriter.WriteElementString("GAction" + foundForecast.ToString(), "26");
                                gtempc += "26|";
                                cicleTwoCountTask++;
                            }
                            if (icepM.Success)
                            {
                                tWriter.WriteElementString("GAction" + foundForecast.ToString(), "12");
                                gtempc += "12|";
                                cicleTwoCountTask++;
                            }
                            if (fr1M.Success)
                            {
                                tWriter.WriteElementString("GAction" + foundForecast.ToString(), "14");
                                gtempc += "14|";
                                cicleTwoCountTask++;
                            }
                            if (r1M.Success)
                            {
                                tWriter.WriteElementString("GAction" + foundForecast.ToString(), "18");
                                gtempc += "18|";
                                cicleTwoCountTask++;
                            }
                            if (rsM.Success)
                            {
                                tWriter.WriteElementString("GAction" + foundForecast.ToString(), "19");
                                gtempc += "19|";
                                cicleTwoCountTask++;
                            }

                            // Atmosphere
                            if (smokeM.Success)
                            {
                                // Continuing the "SUNNY AND HOT" example, hotM matches here, so
                                // GAtm1 is written as 10 and gtempc ends as "24|10|".
                                tWriter.WriteElementString("GAtm" + foundForecast.ToString(), "25");
                                gtempc += "25|";
                            }
                            if (hotM.Success)
                            {
                                tWriter.WriteElementString("GAtm" + foundForecast.ToString(), "10");
                                gtempc += "10|";
                            }
                            if (hazeM.Success)
                            {
                                tWriter.WriteElementString("GAtm" + foundForecast.ToString(), "2");
                                gtempc += "2|";
                            }
                            if (fogM.Success)
                            {
                                tWriter.WriteElementString("GAtm" + foundForecast.ToString(), "4");
                                gtempc += "4|";
                            }
                            if (windM.Success)
                            {
                                tWriter.WriteElementString("GCond" + foundForecast.ToString(), "28");
                                gtempc += "28|";
                            }
                        }


                    }
                    else if (foundForecast > 0)
                    {
                        // A non-heading line after the first heading is stored whole as a Data
                        // element of the current period. Lines before the first heading are never
                        // stored.
                        tWriter.WriteElementString("Data", line);

                        // Add to taskbarDay FORECAST
                        if (dataV)
                        {
                            // Continuation lines of the first period are added to the taskbar
                            // forecast text, separated by single spaces.
                            taskbarForecast += line + " ";
                        }




                        // The period group is taken from the flags set at the last heading,
                        // because this line has no heading of its own.
                        if (tonight > -1 || overnight > -1 || rTonight > -1)
                        {
                            Match rainM = rainRegex.Match("\r\n" + line);
                            Match thunderM = thunderStormsRegex.Match("\r\n" + line);
                            Match thunder2M = thunderStormsRegex2.Match("\r\n" + line);
                            Match showerM = showerRegex.Match("\r\n" + line);
                            Match smokeM = smokeRegex.Match("\r\n" + line);
                            Match hazeM = hazeRegex.Match("\r\n" + line);
                            Match fogM = fogRegex.Match("\r\n" + line);
                            Match windM = windRegex.Match("\r\n" + line);
                            Match tornM = tornRegex.Match("\r\n" + line);
                            Match hurrM = hurrRegex.Match("\r\n" + line);
                            Match frM = frRegex.Match("\r\n" + line);
                            Match fr2M = fr2Regex.Match("\r\n" + line);
                            Match snowM = snowRegex.Match("\r\n" + line);
                            Match icepM = icepRegex.Match("\r\n" + line);
                            Match fr1M = fr1Regex.Match("\r\n" + line);
                            Match r1M = r1Regex.Match("\r\n" + line);
                            Match rsM = rsRegex.Match("\r\n" + line);
                            Match tofpM = tofpRegex.Match("\r\n" + line);
                            Match clearM = clearRegex.Match("\r\n" + line);
                            Match cloudy2M = cloudyRegex2.Match("\r\n" + line);
                            Match cloudy1M = cloudyRegex1.Match("\r\n" + line);
                            Match mostlyCloudyM = mostlyCloudyRegex.Match("\r\n" + line);
                            Match cloudyM = cloudyRegex.Match("\r\n" + line);

                            // Sky, only if none was found yet
                            if (cicleTwoCount == 0)
                            {
                                // Sky codes come from a continuation line only if neither the
                                // heading nor an earlier line of this period gave one. For
                                // example, ".TONIGHT...BECOMING" followed by "MOSTLY CLOUDY."
                                // writes 1 from the second line.
                                if (clearM.Success)
                                {
                                    tWriter.WriteElementString("GSkyN" + foundForecast.ToString(), "12");
                                    gtemptc += "12|";
                                    cicleTwoCount++;
                                }
                                if (cloudy2M.Success)
                                {
                                    tWriter.WriteElementString("GSkyN" + foundForecast.ToString(), "10");
                                    gtemptc += "10|";
                                    cicleTwoCount++;
                                }
                                if (cloudy1M.Success)
                                {
                                    tWriter.WriteElementString("GSkyN" + foundForecast.ToString(), "2");
                                    gtemptc += "2|";
                                    cicleTwoCount++;
                                }
                                if (mostlyCloudyM.Success)
                                {
                                    tWriter.WriteElementString("GSkyN" + foundForecast.ToString(), "1");
                                    gtemptc += "1|";
                                    cicleTwoCount++;
                                }
                                if (cloudyM.Success)
                                {
                                    tWriter.WriteElementString("GSkyN" + foundForecast.ToString(), "6");
                                    gtemptc += "6|";
                                    cicleTwoCount++;
                                }
                            }

                            if (cicleTwoCountTask == 0)
                            {
                                // The four basic codes come from a continuation line only if none
                                // were recorded for the period yet, and only when the line has no
                                // percentage phrase. For example, after the heading
                                // ".TONIGHT...MOSTLY CLOUDY.", the line "CHANCE OF SHOWERS 30
                                // PERCENT." adds no shower code.
                                if (showerM.Success && !tofpM.Success)
                                {
                                    tWriter.WriteElementString("GActionN" + foundForecast.ToString(), "4");
                                    gtemptc += "4|";
                                    cicleTwoCountTask++;
                                }
                                if (rainM.Success && !tofpM.Success)
                                {
                                    tWriter.WriteElementString("GActionN" + foundForecast.ToString(), "8");
                                    gtemptc += "8|";
                                    cicleTwoCountTask++;
                                }
                                if (thunderM.Success && !tofpM.Success)
                                {
                                    tWriter.WriteElementString("GActionN" + foundForecast.ToString(), "15");
                                    gtemptc += "15|";
                                    cicleTwoCountTask++;
                                }
                                if (thunder2M.Success && !tofpM.Success)
                                {
                                    tWriter.WriteElementString("GActionN" + foundForecast.ToString(), "5");
                                    gtemptc += "5|";
                                    cicleTwoCountTask++;
                                }
                            }

                            // As on the heading, severe and frozen codes are added from every line
                            // where they match, and may repeat within a period.
                            if (tornM.Success)
                            {
                                tWriter.WriteElementString("GActionN" + foundForecast.ToString(), "14");
                                gtemptc += "14|";
                                cicleTwoCountTask++;
                            }
                            if (hurrM.Success)
                            {
                                tWriter.WriteElementString("GActionN" + foundForecast.ToString(), "20");
                                gtemptc += "20|";
                                cicleTwoCountTask++;
                            }
                            if (frM.Success)
                            {
                                tWriter.WriteElementString("GActionN" + foundForecast.ToString(), "21");
                                gtemptc += "21|";
                                cicleTwoCountTask++;
                            }
                            if (fr2M.Success)
                            {
                                tWriter.WriteElementString("GActionN" + foundForecast.ToString(), "22");
                                gtemptc += "22|";
                                cicleTwoCountTask++;
                            }
                            if (snowM.Success)
                            {
                                tWriter.WriteElementString("GActionN" + foundForecast.ToString(), "13");
                                gtemptc += "13|";
                                cicleTwoCountTask++;
                            }
                            if (icepM.Success)
                            {
                                tWriter.WriteElementString("GActionN" + foundForecast.ToString(), "23");
                                gtemptc += "23|";
                                cicleTwoCountTask++;
                            }
                            if (fr1M.Success)
                            {
                                tWriter.WriteElementString("GActionN" + foundForecast.ToString(), "24");
                                gtemptc += "24|";
                                cicleTwoCountTask++;
                            }
                            if (r1M.Success)
                            {
                                tWriter.WriteElementString("GActionN" + foundForecast.ToString(), "7");
                                gtemptc += "7|";
                                cicleTwoCountTask++;
                            }
                            if (rsM.Success)
                            {
                                tWriter.WriteElementString("GActionN" + foundForecast.ToString(), "9");
                                gtemptc += "9|";
                                cicleTwoCountTask++;
                            }

                            // Atmosphere
                            if (smokeM.Success)
                            {
                                // Atmosphere and wind are checked on every continuation line with
                                // no counter.
                                tWriter.WriteElementString("GAtmN" + foundForecast.ToString(), "19");
                                gtemptc += "19|";
                            }
                            if (hazeM.Success)
                            {
                                tWriter.WriteElementString("GAtmN" + foundForecast.ToString(), "18");
                                gtemptc += "18|";
                            }
                            if (fogM.Success)
                            {
                                tWriter.WriteElementString("GAtmN" + foundForecast.ToString(), "3");
                                gtemptc += "3|";
                            }
                            if (windM.Success)
                            {
                                tWriter.WriteElementString("GCondN" + foundForecast.ToString(), "16");
                                gtemptc += "16|";
                            }

                        }
                        else if (today > -1 || rToday > -1 || thisAft > -1 || remainderOfToday > -1 || remainderOfThisAfternoon > -1 || restOfThisAfternoon > -1)
                        {
                            // The day continuation branch also checks hotRegex and uses the day
                            // code numbers.
                            Match rainM = rainRegex.Match("\r\n" + line);
                            Match thunderM = thunderStormsRegex.Match("\r\n" + line);
                            Match thunder2M = thunderStormsRegex2.Match("\r\n" + line);
                            Match showerM = showerRegex.Match("\r\n" + line);
                            Match smokeM = smokeRegex.Match("\r\n" + line);
                            Match hotM = hotRegex.Match("\r\n" + line);
                            Match hazeM = hazeRegex.Match("\r\n" + line);
                            Match fogM = fogRegex.Match("\r\n" + line);
                            Match windM = windRegex.Match("\r\n" + line);
                            Match tornM = tornRegex.Match("\r\n" + line);
                            Match hurrM = hurrRegex.Match("\r\n" + line);
                            Match frM = frRegex.Match("\r\n" + line);
                            Match fr2M = fr2Regex.Match("\r\n" + line);
                            Match snowM = snowRegex.Match("\r\n" + line);
                            Match icepM = icepRegex.Match("\r\n" + line);
                            Match fr1M = fr1Regex.Match("\r\n" + line);
                            Match r1M = r1Regex.Match("\r\n" + line);
                            Match rsM = rsRegex.Match("\r\n" + line);
                            Match tofpM = tofpRegex.Match("\r\n" + line);
                            Match clearM = clearRegex.Match("\r\n" + line);
                            Match cloudy2M = cloudyRegex2.Match("\r\n" + line);
                            Match cloudy1M = cloudyRegex1.Match("\r\n" + line);
                            Match mostlyCloudyM = mostlyCloudyRegex.Match("\r\n" + line);
                            Match cloudyM = cloudyRegex.Match("\r\n" + line);

                            // Sky, only if none was found yet
                            if (cicleTwoCount == 0)
                            {
                                // Skipped once the heading or an earlier line has supplied a sky
                                // code for this period.
                                if (clearM.Success)
                                {
                                    tWriter.WriteElementString("GSky" + foundForecast.ToString(), "24");
                                    gtempc += "24|";
                                    cicleTwoCount++;
                                }
                                if (cloudy2M.Success)
                                {
                                    tWriter.WriteElementString("GSky" + foundForecast.ToString(), "20");
                                    gtempc += "20|";
                                    cicleTwoCount++;
                                }
                                if (cloudy1M.Success)
                                {
                                    tWriter.WriteElementString("GSky" + foundForecast.ToString(), "3");
                                    gtempc += "3|";
                                    cicleTwoCount++;
                                }
                                if (mostlyCloudyM.Success)
                                {
                                    tWriter.WriteElementString("GSky" + foundForecast.ToString(), "0");
                                    gtempc += "0|";
                                    cicleTwoCount++;
                                }
                                if (cloudyM.Success)
                                {
                                    tWriter.WriteElementString("GSky" + foundForecast.ToString(), "15");
                                    gtempc += "15|";
                                    cicleTwoCount++;
                                }
                            }

                            if (cicleTwoCountTask == 0)
                            {
                                // Skipped once any precipitation code exists for this period, and
                                // skipped for lines with a percentage phrase.
                                if (showerM.Success && !tofpM.Success)
                                {
                                    tWriter.WriteElementString("GAction" + foundForecast.ToString(), "8");
                                    gtempc += "8|";
                                    cicleTwoCountTask++;
                                }
                                if (rainM.Success && !tofpM.Success)
                                {
                                    tWriter.WriteElementString("GAction" + foundForecast.ToString(), "17");
                                    gtempc += "17|";
                                    cicleTwoCountTask++;
                                }
                                if (thunderM.Success && !tofpM.Success)
                                {
                                    tWriter.WriteElementString("GAction" + foundForecast.ToString(), "27");
                                    gtempc += "27|";
                                    cicleTwoCountTask++;
                                }
                                if (thunder2M.Success && !tofpM.Success)
                                {
                                    tWriter.WriteElementString("GAction" + foundForecast.ToString(), "9");
                                    gtempc += "9|";
                                    cicleTwoCountTask++;
                                }
                            }

                            // Day severe and frozen codes are always added when they match, with
                            // no check of the counter.
                            if (tornM.Success)
                            {
                                tWriter.WriteElementString("GAction" + foundForecast.ToString(), "29");
                                gtempc += "29|";
                                cicleTwoCountTask++;
                            }
                            if (hurrM.Success)
                            {
                                tWriter.WriteElementString("GAction" + foundForecast.ToString(), "11");
                                gtempc += "11|";
                                cicleTwoCountTask++;
                            }
                            if (frM.Success)
                            {
                                tWriter.WriteElementString("GAction" + foundForecast.ToString(), "6");
                                gtempc += "6|";
                                cicleTwoCountTask++;
                            }
                            if (fr2M.Success)
                            {
                                tWriter.WriteElementString("GAction" + foundForecast.ToString(), "7");
                                gtempc += "7|";
                                cicleTwoCountTask++;
                            }
                            if (snowM.Success)
                            {
                                tWriter.WriteElementString("GAction" + foundForecast.ToString(), "26");
                                gtempc += "26|";
                                cicleTwoCountTask++;
                            }
                            if (icepM.Success)
                            {
                                tWriter.WriteElementString("GAction" + foundForecast.ToString(), "12");
                                gtempc += "12|";
                                cicleTwoCountTask++;
                            }
                            if (fr1M.Success)
                            {
                                tWriter.WriteElementString("GAction" + foundForecast.ToString(), "14");
                                gtempc += "14|";
                                cicleTwoCountTask++;
                            }
                            if (r1M.Success)
                            {
                                tWriter.WriteElementString("GAction" + foundForecast.ToString(), "18");
                                gtempc += "18|";
                                cicleTwoCountTask++;
                            }
                            if (rsM.Success)
                            {
                                tWriter.WriteElementString("GAction" + foundForecast.ToString(), "19");
                                gtempc += "19|";
                                cicleTwoCountTask++;
                            }

                            // Atmosphere
                            if (smokeM.Success)
                            {
                                // Day atmosphere codes, HOT among them, and the wind code repeat
                                // on every line of the period where they match.
                                tWriter.WriteElementString("GAtm" + foundForecast.ToString(), "25");
                                gtempc += "25|";
                            }
                            if (hotM.Success)
                            {
                                tWriter.WriteElementString("GAtm" + foundForecast.ToString(), "10");
                                gtempc += "10|";
                            }
                            if (hazeM.Success)
                            {
                                tWriter.WriteElementString("GAtm" + foundForecast.ToString(), "2");
                                gtempc += "2|";
                            }
                            if (fogM.Success)
                            {
                                tWriter.WriteElementString("GAtm" + foundForecast.ToString(), "4");
                                gtempc += "4|";
                            }
                            if (windM.Success)
                            {
                                tWriter.WriteElementString("GCond" + foundForecast.ToString(), "28");
                                gtempc += "28|";
                            }
                        }



                    }

                    // The warning check runs for every line, including lines before the first
                    // heading and heading lines themselves.
                    if (line != null)
                    {
                        // advRegex is applied to the raw line here, not to the "\r\n"-prefixed
                        // text used for the forecast patterns.
                        Match warnM = advRegex.Match(line);
                        if (warnM.Success)
                        {
                            // If the Warning is going to be 
                            // more than three lines long
                            line = line + " " + respReader.ReadLine();
                            // The next line is joined on and the pattern is matched again, so a
                            // warning spread over two lines is taken whole. The joined line is
                            // used only for the warning text, not parsed as forecast text, unless
                            // the header-stripping step below makes the loop parse it again.
                            warnM = advRegex.Match(line);

                            // Tries to cut out only the header part of the warning text, up to its
                            // last dotted separator.
                            Match headM = headRegex2.Match(warnM.Value);

                            // Clears the placeholder text that an earlier run may have left. This
                            // literal must stay identical to the one set when no warnings are
                            // found.
                            warning.Show();
                            if (warning.Text == "     No Watches, Warnings, or Advisories...")
                                warning.Text = "";

                            // warningIssue is set for each warning; it is reset only in the
                            // no-warnings branch after the loop.
                            WarningFound += 1;
                            warningIssue = true;

                            // The Warning element gets the header alone when one was found,
                            // followed by a blank line in taskHeadTemp; otherwise the whole joined
                            // text is used, with no separator.
                            if (headM.Success)
                            {
                                tWriter.WriteElementString("Warning", headM.Value);
                                this.taskHeadTemp += headM.Value + "\r\n\r\n";
                            }
                            else
                            {
                                tWriter.WriteElementString("Warning", warnM.Value);
                                this.taskHeadTemp += warnM.Value;
                            }
                            // Set for every warning found; cleared only when a run finds none.
                            MetWeather.FormTool.warning = true;

                            // Only the first warning restyles and retitles the label. Later
                            // warnings go only to the XML and taskHeadTemp, and the label gets
                            // "(More...)" after the loop.
                            if (WarningFound < 2)
                            {
                                warning.CreateGraphics().TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

                                warning.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold);
                                warning.ForeColor = System.Drawing.Color.Red;
                                warning.TextAlign = System.Drawing.ContentAlignment.TopCenter;

                                if (headM.Success)
                                {
                                    // Removes the last dot from the header before showing it. For
                                    // example, "...WIND ADVISORY... ." is shown as "...WIND
                                    // ADVISORY... ".
                                    int dotHeadM = headM.Value.LastIndexOf(".");
                                    string headM1 = headM.Value;
                                    headM1 = headM.Value.Remove(dotHeadM, 1);
                                    warning.Text = headM1;
                                }
                                else
                                {

                                    warning.Text = warnM.Value + "  ";
                                }
                                // Replacing the header with one dot keeps a following period
                                // heading intact. For example, "...WIND ADVISORY...
                                // .TODAY...SUNNY." becomes ".TODAY...SUNNY.", and regExCorrect
                                // makes the next pass parse it as a heading. This happens only for
                                // the first warning.
                                if (headM.Success && warnM.Success)
                                {
                                    string removedWarning = line.Replace(headM.Value, ".");
                                    line = removedWarning;
                                    regExCorrect = true;
                                }
                                warningIssue = true;

                                // Refreshes the taskbar as soon as the first warning has been
                                // shown, before parsing finishes.
                                UpdateTaskBar();


                            }
                        }
                    }
                    pM = pM.NextMatch();
                    cycleCount++;

                }

                // Tells the user that more warnings exist than the label shows.
                if (WarningFound > 1)
                {
                    warning.Text += "(More...)";
                }
                // No warnings were found, so the label, the taskbar head and the shared
                // FormTool.warning flag are all put back into their normal state. The placeholder
                // text set here is the same text compared on the next run.
                if (WarningFound < 1)
                {
                    warning.CreateGraphics().TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                    warning.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
                    warning.ForeColor = System.Drawing.Color.FromArgb(57, 38, 147);
                    warning.TextAlign = System.Drawing.ContentAlignment.TopLeft;
                    warning.Text = "     No Watches, Warnings, or Advisories...";
                    warningIssue = false;
                    taskHeadTemp = "No Watches, Warnings, or Advisories...";
                    MetWeather.FormTool.warning = false;
                    UpdateTaskBar();
                }


                // Close the forecast.xml
                tWriter.WriteEndElement();


                // Close the InternetStream
                httpResp.Close();
                httpRtr.Close();

                // Flushing and closing here writes the file. The finally block calls Close again
                // on the same writer.
                tWriter.Flush();
                tWriter.Close();


                // The "NW" skin turns off the notifier's other modes, turns on its nws mode and
                // loads the bitmap before setting the layout rectangles. The rectangles are in
                // pixels and mark the title, content and head areas.
                if (TaskSkin == "NW")
                {
                    taskbarNotifier.Hide();
                    taskbarNotifier.grid = false;
                    taskbarNotifier.foreCast = false;
                    taskbarNotifier.radLocal = false;
                    taskbarNotifier.radUS = false;

                    taskbarNotifier.nws = true;

                    // The bitmap path is built from the application's startup folder, so the mwb
                    // folder has to ship next to the executable.
                    string newSkinPath = System.Windows.Forms.Application.StartupPath + "/mwb/cg.bmp";
                    LoadBitmap(newSkinPath);

                    taskbarNotifier.SetBackgroundBitmap(newSkinPath, System.Drawing.Color.FromArgb(255, 0, 255));
                    taskbarNotifier.TitleRectangle = new Rectangle(20, 15, 300, 20);
                    taskbarNotifier.ContentRectangle = new Rectangle(20, 40, 300, 300);
                    taskbarNotifier.HeadRectangle = new Rectangle(20, 80, 360, 150);

                    // AllText is rebuilt from the current time label followed by a blank line,
                    // replacing any earlier text.
                    this.AllText = this.MetTime.Text + "\r\n" + "\r\n";

                    // The popup title comes from the city label, and its head shows the warning
                    // headers gathered during parsing, or the no-warnings text.
                    taskTitle = CityLocation.Text;
                    taskHead = taskHeadTemp;
                    // warningIssue is set on every run that gets this far: true if any advRegex
                    // line was seen, false otherwise. So the head style always matches the current
                    // forecast.
                    if (warningIssue == true)
                    {
                        taskbarNotifier.normalHeadColor = Color.FromArgb(255, 0, 0);
                        taskbarNotifier.NormalHeadFont = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Pixel);

                    }
                    else
                    {
                        taskbarNotifier.normalHeadColor = Color.FromArgb(57, 38, 147);

                        taskbarNotifier.NormalHeadFont = new Font("Arial", 16, FontStyle.Bold, GraphicsUnit.Pixel);
                    }

                }


                // Published only after a run without exceptions. A failed run leaves the previous
                // icon strings in place.
                PUBfIconsDtask = gtempc;
                PUBfIconsNtask = gtemptc;


                // The "FC" skin passes control to TaskNotifyUpdate, which uses the strings
                // published just above.
                if (TaskSkin == "FC")
                {
                    TaskNotifyUpdate(TaskSkin);
                }
            }
            catch (Exception err)
            {
                // Any failure, whether network, file or parsing, is only logged with its full
                // text. The remaining steps are skipped, and forecast.xml keeps whatever the
                // writer had already put out.
                LogFile.MetLogStream.MetLog(err.ToString());
            }
            finally
            {
                // Runs after both success and failure, so the file handle and the response are
                // released even when an exception stopped the parse partway through.
                if (tWriter != null) tWriter.Close();
                if (httpResp != null) httpResp.Close();
            }

        }
        #endregion
	}
}
