/*
 * Fills the tray popup (taskbarNotifier) with one of five views picked by a two-letter code:
 * current conditions, forecast, a text view whose heading turns red when warningIssue is set, and
 * two views that show an image loaded from the files at publicPathLR and publicPathUR.
 * TaskNotifyUpdate hides the popup and sets its mode flags, background and layout rectangles. It
 * also sets the shared strings AllText, taskTitle and taskHead, then refreshes the popup. The
 * forecast view is built by LoadForecast. LoadForecast reads icon codes from an XML file and maps
 * each code to a picture from the day or night icon list. It moves icons left to close gaps in
 * certain combinations, then places up to four of them and counts them in countIcons. Errors while
 * reading or placing icons are written to the log and not thrown.
 */
using System;
using System.Drawing;

using CustomUIControls;
using System.Xml;
using System.IO;


using System.Windows.Forms;
using System.Drawing.Drawing2D;
using SourceGrid2;
using SourceGrid2.Cells.Real;
using SourceGrid2.Cells;

namespace Temperature
{
    public partial class TemperatureForm : Form 
    {
        /// <summary>
        /// Returns true when int.Parse accepts the string. Any exception gives false, including
        /// null, empty, non-numeric or out-of-range input.
        /// </summary>
        private bool isInt(string i)//tests is the value is an int
        {
 
        try {
                int.Parse(i);
                return true;
            }
        catch {
                return false;
            }
        }
 
         /// <summary>
         /// The code is matched exactly and case-sensitively. An unknown code only hides the popup
         /// and changes nothing else.
         /// </summary>
         private void TaskNotifyUpdate(string info)
         {
  
             // Every call hides the popup first, including calls whose code matches no view.
             taskbarNotifier.Hide();

             if (info == "CC")
             {
                 // Each view sets exactly one of these five mode flags to true and the rest to
                 // false; LoadForecast does the same. This clears whatever flag the previous view
                 // left set.
                 taskbarNotifier.grid = true;
                 taskbarNotifier.foreCast = false;
                 taskbarNotifier.radLocal = false;
                 taskbarNotifier.radUS = false;
                 taskbarNotifier.nws = false;
                 // The skin is a fixed file under the startup folder. It goes through LoadBitmap
                 // and is then given to the notifier with the same (255, 0, 255) colour that goes
                 // with every bitmap set in this file.
                 string skinPath = Application.StartupPath + "/mwb/cg.bmp";
                 LoadBitmap(skinPath);
                 taskbarNotifier.SetBackgroundBitmap(skinPath, Color.FromArgb(255, 0, 255));
               taskbarNotifier.TitleRectangle = new Rectangle(20, 15, 300, 20);
                 taskbarNotifier.ContentRectangle = new Rectangle(25, 35, 400, 20);
 
                 // taskCloudsD and taskCloudsN hold a cloud image index as text, and "e" means
                 // nothing is pending. The day value wins when both are set, and only the one
                 // shown is reset to "e". Example: D = "3", N = "1" shows CloudsD image 3 and
                 // leaves N as "1" for the next CC call. A value that is neither "e" nor a number
                 // makes int.Parse throw out of this method.
                 if (taskCloudsD != "e")
                 {
                     taskbarNotifier.SetCloseBitmap(CloudsD.Images[int.Parse(taskCloudsD)], Color.FromArgb(255, 0, 255), new Point(21, 60));
                     taskCloudsD = "e";
                 }
                 else if (taskCloudsN != "e")
                 {
                     taskbarNotifier.SetCloseBitmap(CloudsN.Images[int.Parse(taskCloudsN)], Color.FromArgb(255, 0, 255), new Point(21, 60));
                     taskCloudsN = "e";
                 }
 
               // The text is copied from the form's labels, so they must already hold the latest
               // observation.
               AllText = MetTime.Text;
               taskTitle = CityLocation.Text;
               taskHead = "";
               taskbarNotifier.Refresh(); 
             }
             else if (info == "FC")
             {
                 LoadForecast();
                 taskbarNotifier.Refresh(); 
             }
             else if (info == "NW")
             {
                 taskbarNotifier.grid = false;
                 taskbarNotifier.foreCast = false;
                 taskbarNotifier.radLocal = false;
                 taskbarNotifier.radUS = false;
                 taskbarNotifier.nws = true;
                 string skinPath = Application.StartupPath + "/mwb/cg.bmp";
                 LoadBitmap(skinPath);
                 taskbarNotifier.SetBackgroundBitmap(skinPath, Color.FromArgb(255, 0, 255));
                 taskbarNotifier.TitleRectangle = new Rectangle(20, 15, 300, 20);
                 taskbarNotifier.ContentRectangle = new Rectangle(20, 40 , 300, 300);
                 taskbarNotifier.HeadRectangle = new Rectangle(20, 80, 360, 150);
                // Unlike the CC view, the content here ends with two line breaks. The heading is
                // taken from taskHeadTemp.
                AllText = MetTime.Text + "\r\n\r\n";
               taskTitle = CityLocation.Text;
               taskHead = taskHeadTemp;
               // When warningIssue is set, the heading is red in a 12-pixel bold font; otherwise
               // it is blue in a 16-pixel bold font. A new Font object is assigned on every call.
               if (warningIssue)
               {
                   taskbarNotifier.normalHeadColor = Color.FromArgb(255, 0, 0);
                   taskbarNotifier.NormalHeadFont = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Pixel);
               }
               else
               {
                   taskbarNotifier.normalHeadColor = Color.FromArgb(57, 38, 147);
                   taskbarNotifier.NormalHeadFont = new Font("Arial", 16, FontStyle.Bold, GraphicsUnit.Pixel);
               }
               taskbarNotifier.Refresh(); 
             }
             else if (info == "LR")
             {
                 taskbarNotifier.grid = false;
                 taskbarNotifier.foreCast = false;
                 taskbarNotifier.radLocal = true;
                 taskbarNotifier.radUS = false;
                 taskbarNotifier.nws = false;
 
                 // The image views show no text, so title, heading and content are cleared before
                 // the image is loaded.
                 AllText = "";
               taskTitle = "";
               taskHead = "";

               // If the file does not exist, the flags and cleared text are still set, but the
               // popup is not refreshed and keeps its previous background.
               if (System.IO.File.Exists(publicPathLR))
               {
                   // The file stream is closed when the using block ends, right after the image is
                   // handed to the notifier.
                   using (System.IO.FileStream stream = new System.IO.FileStream(publicPathLR, System.IO.FileMode.Open))
                   {
                   Image bmp = Image.FromStream(stream);
                   // This differs from the UR branch only in the position (TaskLRp) and in passing
                   // true as the last argument instead of false.
                   taskbarNotifier.SetBackgroundBitmapEx(bmp, Color.FromArgb(255, 0, 255), TaskLRp, true);
                   }
                   taskbarNotifier.Refresh();
               } 
             }
             else if (info == "UR")
             {
                 taskbarNotifier.grid = false;
                 taskbarNotifier.foreCast = false;
                 taskbarNotifier.radLocal = false;
                 taskbarNotifier.radUS = true;
                 taskbarNotifier.nws = false;
 
                 AllText = "";
               taskTitle = "";
               taskHead = "";
               if (System.IO.File.Exists(publicPathUR))
               {
                   using (System.IO.FileStream stream = new System.IO.FileStream(publicPathUR, System.IO.FileMode.Open))
                   {
                   Image bmp = Image.FromStream(stream);
                   taskbarNotifier.SetBackgroundBitmapEx(bmp, Color.FromArgb(255, 0, 255), TaskURp, false);
                   }
                   taskbarNotifier.Refresh();
               } 
 
             }
         }
 
         private void LoadForecast()
             {
                 // The forecast file is in a fixed subfolder of the common application data
                 // folder, which is shared by all users of the machine.
                 XmlTextReader reader = null;
                 string path = "";
                 path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                 path = path + "\\Jennings\\Metar\\forecast.xml";
               // There are four icon slots, named by the tags: 1 sky, 2 action, 3 atmosphere, 4
               // condition. Each curCode holds "tag|value" and is read only to decide whether its
               // slot was filled.
               Image icon1 = null, icon2 = null , icon3 = null, icon4 = null;
               string curCode1 = "";
               string curCode2 = "";
               string curCode3 = "";
               string curCode4 = "";
               bool valid1 = false;
               bool valid2 = false;
               bool valid3 = false;
               bool valid4 = false;
               // countIcons starts at zero and counts the icons placed at the end, so a file that
               // yields no codes leaves it at zero.
               countIcons = 0;
               taskbarNotifier.grid = false;
               taskbarNotifier.foreCast = true;
               taskbarNotifier.radLocal = false;
               taskbarNotifier.radUS = false;
               taskbarNotifier.nws = false;
               string skinPath = Application.StartupPath + "/mwb/cg.bmp";
               LoadBitmap(skinPath);
               taskbarNotifier.SetBackgroundBitmap(skinPath, Color.FromArgb(255, 0, 255));
               taskbarNotifier.TitleRectangle = new Rectangle(20, 13, 380, 25);
               taskbarNotifier.HeadRectangle = new Rectangle(20, 25, 380, 45);
               taskbarNotifier.ContentRectangle = new Rectangle(20, 165, 380, 280);
 
                 // Text and heading come from taskbarTime, taskbarForecast and taskbarDay, which
                 // must be filled before this runs. Periods are removed from the day name, so
                 // "Mon." becomes "Mon".
                 AllText = taskbarTime + "\r\n\r\n" + taskbarForecast;
               taskTitle = CityLocation.Text;
               taskbarNotifier.NormalHeadFont = new Font("Arial", 18, FontStyle.Bold, GraphicsUnit.Pixel);
               taskHead =taskbarDay.Replace(".", "");
 
                try
                    {
                        reader = new XmlTextReader(path);
                        // No external DTDs or entities are resolved, and whitespace-only nodes are
                        // skipped.
                        reader.XmlResolver = null;
                        reader.WhitespaceHandling = WhitespaceHandling.None;
                        // tag keeps the name of the last opened element, and end tags do not clear
                        // it, so every text node is matched to the most recent start tag.
                        string tag = null;
                        while (reader.Read())
                        {
                            switch (reader.NodeType)
                            {
                                case XmlNodeType.Element:
                                    tag = reader.Name;
                                    break;
                                case XmlNodeType.Text:
                                    switch (tag)
                                    {
                                        // Tags ending in N take their picture from the night list
                                        // and the others from the day list. If both forms of a
                                        // slot appear, the later one in the file wins. A value
                                        // that is not a number, or is outside the list, throws and
                                        // ends the read at that point; icons found before it are
                                        // kept.
                                        case "GSky1":
                                            curCode1 = "GSky1" + "|" + reader.Value;
                                            icon1 = forecastIcons.Images[int.Parse(reader.Value)];
                                            break;
                                        case "GSkyN1":
                                            curCode1 = "GSkyN1" + "|" + reader.Value;
                                            icon1 = forecastIconsN.Images[int.Parse(reader.Value)];
                                            break;
                                        case "GAction1":
                                            curCode2 = "GAction1" + "|" + reader.Value;
                                            icon2 = forecastIcons.Images[int.Parse(reader.Value)];
                                            break;
                                        case "GActionN1":
                                            curCode2 = "GActionN1" + "|" + reader.Value;
                                            icon2 = forecastIconsN.Images[int.Parse(reader.Value)];
                                            break;
                                        case "GAtm1":
                                            curCode3 = "GAtm1" + "|" + reader.Value;
                                            icon3 = forecastIcons.Images[int.Parse(reader.Value)];
                                            break;
                                        case "GAtmN1":
                                            curCode3 = "GAtmN1" + "|" + reader.Value;
                                            icon3 = forecastIconsN.Images[int.Parse(reader.Value)];
                                            break;
                                        case "GCond1":
                                            curCode4 = "GCond1" + "|" + reader.Value;
                                            icon4 = forecastIcons.Images[int.Parse(reader.Value)];
                                            break;
                                        case "GCondN1":
                                            curCode4 = "GCondN1" + "|" + reader.Value;
                                            icon4 = forecastIconsN.Images[int.Parse(reader.Value)];
                                            break;
                                    }
                                    break;
     
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogFile.MetLogStream.MetLog(ex.ToString());
                    }

                        // The reader is closed after the catch, so it is released even when
                        // parsing failed.
                        if (reader != null)
                        {
                            reader.Close();
                        }
                try
                {
                    // valid1 to valid4 record which slots were filled. Every check below reads
                    // these flags, not the icons as they are moved.
                    if (curCode1 == "")
                    {
                        valid1 = false;
                    }
                    else
                    {
                        valid1 = true;
                    }
                    if (curCode3 == "")
                    {
                        valid3 = false;
                    }
                    else
                    {
                        valid3 = true;
                    }
                    if (curCode2 == "")
                    {
                        valid2 = false;
                    }
                    else
                    {
                        valid2 = true;
                    }
                    if (curCode4 == "")
                    {
                        valid4 = false;
                    }
                    else
                    {
                        valid4 = true;
                    }

                    // Icons are drawn left to right in slot order 1, 3, 2, 4, at x = 20, 100, 180
                    // and 260. Each of the eight blocks below matches one full combination of the
                    // four flags, so at most one of them runs, and it moves later icons left into
                    // empty positions. Example: sky and condition only (1, !3, !2, 4) runs the
                    // third block, which sets icon3 = icon4, so the two icons sit at x = 20 and
                    // 100.
                    if (valid1 == true && valid3 == false)
                    {
                        if (valid2 == true)
                        {
                            if (valid4 == true)
                            {
                                icon3 = icon2;
                                icon2 = icon4;
                                icon4 = null;
                            }
                        }
                    }
                    if (valid1 == true)
                    {
                        if (valid3 == true && valid2 == false)
                        {
                            if (valid4 == true)
                            {
                                icon2 = icon4;
                                icon4 = null;
                            }
                        }
                    }
                    if (valid1 == true && valid3 == false && valid2 == false)
                    {
                        if (valid4 == true)
                        {
                            icon3 = icon4;
                            icon4 = null;
                        }
                    }

                    if (valid1 == true && valid3 == false)
                    {
                        if (valid2 == true && valid4 == false)
                        {
                            icon3 = icon2;
                            icon2 = null;
                        }
                    }
                    // With no sky icon, the first position is filled by the earliest icon present
                    // in drawing order. No combination without a condition icon is moved here; the
                    // only such combination handled anywhere is 1, !3, 2, !4, above.
                    if (valid1 == false)
                    {
                        if (valid3 == true)
                        {
                            if (valid2 == true)
                            {
                                if (valid4 == true)
                                {
                                    icon1 = icon3;
                                    icon3 = icon2;
                                    icon2 = icon4;
                                    icon4 = null;
                                }
                            }
                        }
                    }
                    if (valid1 == false && valid3 == false)
                    {
                        if (valid2 == true)
                        {
                            if (valid4 == true)
                            {
                                icon1 = icon2;
                                icon3 = icon4;
                                icon2 = null;
                                icon4 = null;
                            }
                        }
                    }
                    if (valid1 == false && valid3 == false && valid2 == false)
                    {
                        if (valid4 == true)
                        {
                            icon1 = icon4;
                            icon4 = null;
                        }
                    }
                    if (valid1 == false)
                    {
                        if (valid3 == true && valid2 == false)
                        {
                            if (valid4 == true)
                            {
                                icon1 = icon3;
                                icon3 = icon4;
                                icon4 = null;
                            }
                        }
                    }

                    // The heading colour follows the form's night flag: orange by day, dark blue
                    // at night.
                    if (night == false)
                    {
                        taskbarNotifier.normalHeadColor =  Color.FromArgb(227, 112, 17);
                    }
                    else
                    {
                        taskbarNotifier.normalHeadColor = Color.DarkBlue;
                    }
                    

                    // Each non-null icon goes to its own notifier setter: the first uses
                    // SetCloseBitmap and the others use the three icon setters. countIcons ends
                    // between 0 and 4.
                    if (icon1 != null)
                    {
                        taskbarNotifier.SetCloseBitmap(icon1, Color.FromArgb(255, 0, 255), new Point(20, 80));
                        countIcons = countIcons + 1;
                    }
                    if (icon3 != null)
                    {
                        taskbarNotifier.SetIconBitmap(icon3, Color.FromArgb(255, 0, 255), new Point(100, 80));
                        countIcons = countIcons + 1;
                    }
                    if (icon2 != null)
                    {
                        taskbarNotifier.SetIconBitmapB(icon2, Color.FromArgb(255, 0, 255), new Point(180, 80));
                        countIcons = countIcons + 1;
                    }
                    if (icon4 != null)
                    {
                        taskbarNotifier.SetIconBitmapC(icon4, Color.FromArgb(255, 0, 255), new Point(260, 80));
                        countIcons = countIcons + 1;
                    }

                }
                catch (Exception ex)
                {
                    // A failure here stops any further icons from being placed; icons already set
                    // and counted stay as they are.
                    LogFile.MetLogStream.MetLog(ex.ToString());
                }

             }
 
     }
}
