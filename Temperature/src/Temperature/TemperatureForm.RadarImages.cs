/*
 * Keeps two rolling loops of radar frames on disk and shows the newest of each. LoadImage serves
 * the local loop under data, and LoadNationalImage serves the national loop under data\US. Each
 * either downloads the current image with WebClient, saves it as a jpg and shows it, or reloads
 * the newest saved file through LoadImageEx. After a due download, FileOld finds the oldest frame
 * by last write time so frames can be deleted down to a length derived from the radio flags and
 * LoopTime. Animate and NatLoop are enabled only when more than one frame exists, and SaveAuxUS
 * keeps a separate two-frame set.
 */
using System;
using System.Drawing;
using CustomUIControls;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Net;
using System.Security.Permissions;
using System.Drawing.Printing;
using System.Drawing.Imaging;


namespace Temperature
{
    public partial class TemperatureForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Chooses between downloading and reusing a saved frame. isRefresh is true when imgCtrl is
        /// empty and newLocation is false; that path shows the newest saved jpg and downloads only
        /// if the folder holds none. Otherwise, once the elapsed span reaches intervalMs, the
        /// method downloads and trims, or reloads the newest frame when RadImage is empty or
        /// ConnectionsError is set. Before that point it still downloads, without trimming, when
        /// the URL is usable, and otherwise sets newLocation and returns.
        /// </summary>
        private void LoadImage()
        {
            bool isRefresh = false;
            if (imgCtrl.Image == null && !newLocation) isRefresh = true;
            //Save File Media Path
            m_imagePath = Application.StartupPath;
            // Frames live in a data folder beside the executable; only the download paths create
            // it.
            m_imagePath += "\\data";

            // framesToKeep and minutes matter only on the due-download path, where they set the
            // loop length.
            int framesToKeep = 0;
            int minutes = 0;
            double intervalMs = 0;
            // Each radio flag sets the frame period in minutes and a due threshold one minute
            // shorter: 5 gives 240000 ms (4 minutes), 10 gives 540000 (9 minutes) and 20 gives
            // 1140000 (19 minutes). If more than one flag is set, the last one wins.
            if (radio5a == true)
            {
                minutes = 5;
                intervalMs = 240000.0;
            }
            if (radio10a == true)
            {
                minutes = 10;
                intervalMs = 540000.0;
            }
            if (radio20a == true)
            {
                minutes = 20;
                intervalMs = 1140000.0;
            }

            // The TimeSpan returned by ImageInterval for this folder is what gets compared with
            // intervalMs below.
            TimeSpan sinceLastImage = ImageInterval(m_imagePath, true);

            if (isRefresh != true)
            {
                // The > 0 test stops a zero span from counting as due, so zero falls through to
                // the download branch that does not trim.
                if (sinceLastImage.TotalMilliseconds >= intervalMs && sinceLastImage.TotalMilliseconds > 0)
                {
                    if (RadImage != "" && ConnectionsError == false)
                    {
                        try
                        {
                            WebClient wc = new WebClient();
                            // The image is decoded straight from the response stream; the
                            // StreamReader is only closed at the end.
                            Stream stream = wc.OpenRead(RadImage);
                            StreamReader sr = new StreamReader(stream);
                            Image img = Image.FromStream(stream);
                            if (!Directory.Exists(m_imagePath))
                                Directory.CreateDirectory(m_imagePath);

                            new FileIOPermission(FileIOPermissionAccess.Write, m_imagePath);
                            DateTime now = DateTime.Now;
                            // The name is the hour, minute and millisecond run together without
                            // padding: 9:05 with 123 ms gives "95123.jpg". The code here finds
                            // newest and oldest frames by last write time, not by name.
                            String frameName = now.Hour.ToString() + now.Minute.ToString() + now.Millisecond.ToString() + ".jpg";
                            if (sinceLastImage.TotalMilliseconds != 0)
                            {
                                // framesToKeep is frames per hour times the loop hours, plus one,
                                // and every case uses the same formula. With 10-minute frames and
                                // LoopTime "6", this is (60 / 10) * 6 + 1 = 37. A LoopTime that is
                                // not a number throws in int.Parse before the frame is saved.
                                switch (int.Parse(LoopTime))
                                {
                                    case 6:
                                        framesToKeep = (60 / minutes) * 6 + 1;
                                        break;
                                    case 8:
                                        framesToKeep = (60 / minutes) * 8 + 1;
                                        break;
                                    case 12:
                                        framesToKeep = (60 / minutes) * 12 + 1;
                                        break;
                                    case 24:
                                        framesToKeep = (60 / minutes) * 24 + 1;
                                        break;
                                    case 7:
                                    default:
                                        framesToKeep = (60 / minutes) * int.Parse(LoopTime) + 1;
                                        break;
                                }
                                // The frame is saved before trimming, so it counts toward the loop
                                // length checked below.
                                img.Save(m_imagePath + "//" + frameName);

                                // The downloaded image becomes the control's image and is shared
                                // with imgCtrlZoom, whose click opens the larger view.
                                imgCtrl.Image = img;

                                imgCtrl.Invalidate();


                                if (imgCtrl.Image != null)
                                {
                                    imgCtrlZoom.Image = imgCtrl.Image;
                                    imgCtrlZoom.Invalidate();

                                    publicPathLR = m_imagePath + "//" + frameName;
                                    // For the "LR" skin, the notifier is hidden and switched to
                                    // local-radar mode with its other modes off. AllText,
                                    // taskTitle and taskHead are cleared, and the new frame is set
                                    // as its background.
                                    if (TaskSkin == "LR")
                                    {
                                        taskbarNotifier.Hide();
                                        taskbarNotifier.grid = false;
                                        taskbarNotifier.foreCast = false;
                                        taskbarNotifier.radLocal = true;
                                        taskbarNotifier.radUS = false;
                                        taskbarNotifier.nws = false;
                                        AllText = "";
                                        taskTitle = "";
                                        taskHead = "";
                                        taskbarNotifier.SetBackgroundBitmapEx(imgCtrl.Image, Color.FromArgb(255, 0, 255), TaskLRp, true);
                                    }
                                }


                                //Remove Files to Keep 
                                try
                                {
                                    // Trimming runs after the save, so this listing includes the
                                    // new frame. With framesToKeep at 37, a count of exactly 37
                                    // drops the single oldest frame and leaves 36, while a count
                                    // of 40 deletes oldest frames until 37 remain.
                                    String[] files = Directory.GetFiles(m_imagePath, "*.jpg");
                                    if (files.Length > 0 && files.Length == framesToKeep)
                                    {
                                        Animate.Enabled = true;
                                        String DelFiles = FileOld(m_imagePath);
                                        if (DelFiles != "")
                                            File.Delete(DelFiles);
                                    } //End IF
                                    else if (files.Length > 0 && files.Length > framesToKeep)
                                    {
                                        Animate.Enabled = true;
                                        // Each pass deletes one file and lists the folder again,
                                        // so the loop condition sees the reduced count.
                                        while (files.Length > framesToKeep)
                                        {
                                            String DelFiles = FileOld(m_imagePath);
                                            if (DelFiles != "")
                                            {
                                                File.Delete(DelFiles);
                                                files = Directory.GetFiles(m_imagePath, "*.jpg");
                                            }
                                        } //End while


                                    } //End else if
                                   

                                    // GetFileCount is true only for two or more jpgs, so a lone
                                    // frame turns the animation off.
                                    if (GetFileCount(m_imagePath, "*.jpg") == true)
                                        Animate.Enabled = true;
                                    else
                                        Animate.Enabled = false;
                                }
                                catch (Exception ex)
                                {
                                    // Even after a failure, the animation state follows what is
                                    // left on disk, and the exception goes to the log.
                                    if (GetFileCount(m_imagePath, "*.jpg") == true)
                                        Animate.Enabled = true;
                                    else
                                        Animate.Enabled = false;

                                    LogFile.MetLogStream.MetLog(ex.ToString());
                                }
                                //End Remove and Keep

                            } //End if 


                            // Printing, preview, print settings and FindMetar are enabled only
                            // after a download that got this far without an exception.
                            printD.Enabled = true;
                            PPreview.Enabled = true;
                            PrintSet.Enabled = true;
                            FindMetar.Enabled = true;

                            // The client and both streams are released only after the image has
                            // been handed to the controls.
                            wc.Dispose();
                            stream.Close();
                            sr.DiscardBufferedData();
                            sr.Close();
                        }
                        catch (Exception ex)
                        {
                           if (GetFileCount(m_imagePath, "*.jpg") == true)
                                Animate.Enabled = true;
                            else
                                Animate.Enabled = false;

                            LogFile.MetLogStream.MetLog(ex.ToString());
                        }
                    } //End if 
                    else
                    {
                        // The download is due but RadImage is empty or ConnectionsError is set, so
                        // the newest saved frame is shown instead.
                        DateTime[] fileTimes = null;
                        int newfileCount = 0;
                        string LastFile = "";
                        try
                        {
                            String[] files = Directory.GetFiles(m_imagePath, "*.jpg");
                            newfileCount = files.Length;
                            if (newfileCount > 0)
                            {
                                fileTimes = new DateTime[files.Length];
                                for (int i = 0; i < files.Length; i++)
                                    fileTimes[i] = File.GetLastWriteTime(files[i]);

                                // Array.Sort uses the times as keys and reorders the paths in
                                // step, so the last path is the most recently written frame. For
                                // example, write times of 10:00, 10:20 and 10:10 put the 10:20
                                // file last.
                                Array.Sort(fileTimes, files);
                                LastFile = files[files.Length - 1];

                                // LoadImageEx returns null when the read fails, in which case
                                // imgCtrlZoom and publicPathLR keep their old values.
                                imgCtrl.Image = LoadImageEx(LastFile);
                                imgCtrl.Invalidate();

                                if (imgCtrl.Image != null)
                                {
                                    imgCtrlZoom.Image = imgCtrl.Image;
                                    imgCtrlZoom.Invalidate();
                                    publicPathLR = LastFile;
                                }

                                // This notifier update is not guarded by the null check above, so
                                // it runs with whatever image the control now holds.
                                if (TaskSkin == "LR")
                                {
                                    taskbarNotifier.Hide();
                                    taskbarNotifier.grid = false;
                                    taskbarNotifier.foreCast = false;
                                    taskbarNotifier.radLocal = true;
                                    taskbarNotifier.radUS = false;
                                    taskbarNotifier.nws = false;
                                    AllText = "";
                                    taskTitle = "";
                                    taskHead = "";
                                    taskbarNotifier.SetBackgroundBitmapEx(imgCtrl.Image, Color.FromArgb(255, 0, 255), TaskLRp, true);

                                }
                            }


                            if (GetFileCount(m_imagePath, "*.jpg") == true)
                                Animate.Enabled = true;
                            else
                                Animate.Enabled = false;

                        }
                        catch (Exception ex)
                        {
                            if (GetFileCount(m_imagePath, "*.jpg") == true)
                                Animate.Enabled = true;
                            else
                                Animate.Enabled = false;

                            LogFile.MetLogStream.MetLog(ex.ToString());
                        }
                    } //End else 
                } //end if for radImage
                else if (RadImage != "" && ConnectionsError == false)
                {
                    // The download is not yet due but a URL is usable, so the frame is downloaded
                    // and shown without trimming; the folder can grow until the next due download
                    // trims it.
                    try
                    {
                        WebClient wc = new WebClient();
                        Stream stream = wc.OpenRead(RadImage);
                        StreamReader sr = new StreamReader(stream);
                        Image img = Image.FromStream(stream);
                        if (!Directory.Exists(m_imagePath))
                            Directory.CreateDirectory(m_imagePath);

                        new FileIOPermission(FileIOPermissionAccess.Write, m_imagePath);
                        DateTime now = DateTime.Now;
                        String frameName = now.Hour.ToString() + now.Minute.ToString() + now.Millisecond.ToString() + ".jpg";

                        img.Save(m_imagePath + "//" + frameName);

                        imgCtrl.Image = img;

                        imgCtrl.Invalidate();


                        if (imgCtrl.Image != null)
                        {
                            imgCtrlZoom.Image = imgCtrl.Image;
                            imgCtrlZoom.Invalidate();

                            publicPathLR = m_imagePath + "//" + frameName;
                            if (TaskSkin == "LR")
                            {
                                taskbarNotifier.Hide();
                                taskbarNotifier.grid = false;
                                taskbarNotifier.foreCast = false;
                                taskbarNotifier.radLocal = true;
                                taskbarNotifier.radUS = false;
                                taskbarNotifier.nws = false;
                                AllText = "";
                                taskTitle = "";
                                taskHead = "";
                                taskbarNotifier.SetBackgroundBitmapEx(imgCtrl.Image, Color.FromArgb(255, 0, 255), TaskLRp, true);
                            }
                        }


                        printD.Enabled = true;
                        PPreview.Enabled = true;
                        PrintSet.Enabled = true;
                        FindMetar.Enabled = true;
                        // Animate is switched off first, then recomputed from the file count once
                        // the streams are closed.
                        Animate.Enabled = false;

                        wc.Dispose();
                        stream.Close();
                        sr.DiscardBufferedData();
                        sr.Close();
                        if (GetFileCount(m_imagePath, "*.jpg") == true)
                            Animate.Enabled = true;
                        else
                            Animate.Enabled = false;
                    }
                    catch (Exception ex)
                    {
                        // Unlike the due branch, a failure here only logs and leaves the animation
                        // state as it was.
                        LogFile.MetLogStream.MetLog(ex.ToString());
                    }
                }
                else
                {

                    // With no usable URL before the due time, newLocation is set so the next call
                    // does not take the isRefresh path, and the control keeps its current image.
                    newLocation = true;
                    return;
                }
            }
            else
            {
                // Shows the newest saved frame if the folder has any, and otherwise downloads one.
                DateTime[] fileTimes = null;
                int newfileCount = 0;
                string LastFile = "";
                try
                {
                    String[] files = Directory.GetFiles(m_imagePath, "*.jpg");
                    newfileCount = files.Length;
                    if (newfileCount > 0)
                    {
                        fileTimes = new DateTime[files.Length];
                        for (int i = 0; i < files.Length; i++)
                            fileTimes[i] = File.GetLastWriteTime(files[i]);

                        Array.Sort(fileTimes, files);
                        LastFile = files[files.Length - 1];

                        imgCtrl.Image = LoadImageEx(LastFile);
                        imgCtrl.Invalidate();

                        if (imgCtrl.Image != null)
                        {
                            imgCtrlZoom.Image = imgCtrl.Image;
                            imgCtrlZoom.Invalidate();
                            publicPathLR = LastFile;
                        }

                        if (TaskSkin == "LR")
                        {
                            taskbarNotifier.Hide();
                            taskbarNotifier.grid = false;
                            taskbarNotifier.foreCast = false;
                            taskbarNotifier.radLocal = true;
                            taskbarNotifier.radUS = false;
                            taskbarNotifier.nws = false;
                            AllText = "";
                            taskTitle = "";
                            taskHead = "";
                            taskbarNotifier.SetBackgroundBitmapEx(imgCtrl.Image, Color.FromArgb(255, 0, 255), TaskLRp, true);
                        }
                        if (GetFileCount(m_imagePath, "*.jpg") == true)
                            Animate.Enabled = true;
                        else
                            Animate.Enabled = false;
                    }
                    else if (RadImage != "" && ConnectionsError == false)
                    {
                        // Reached only when the folder is empty; the downloaded frame is saved but
                        // not trimmed.
                        try
                        {
                            WebClient wc = new WebClient();
                            Stream stream = wc.OpenRead(RadImage);
                            StreamReader sr = new StreamReader(stream);
                            Image img = Image.FromStream(stream);
                            if (!Directory.Exists(m_imagePath))
                                Directory.CreateDirectory(m_imagePath);

                            new FileIOPermission(FileIOPermissionAccess.Write, m_imagePath);
                            DateTime now = DateTime.Now;
                            String frameName = now.Hour.ToString() + now.Minute.ToString() + now.Millisecond.ToString() + ".jpg";

                            img.Save(m_imagePath + "//" + frameName);

                            imgCtrl.Image = img;

                            imgCtrl.Invalidate();


                            if (imgCtrl.Image != null)
                            {
                                imgCtrlZoom.Image = imgCtrl.Image;
                                imgCtrlZoom.Invalidate();

                                publicPathLR = m_imagePath + "//" + frameName;
                                if (TaskSkin == "LR")
                                {
                                    taskbarNotifier.Hide();
                                    taskbarNotifier.grid = false;
                                    taskbarNotifier.foreCast = false;
                                    taskbarNotifier.radLocal = true;
                                    taskbarNotifier.radUS = false;
                                    taskbarNotifier.nws = false;
                                    AllText = "";
                                    taskTitle = "";
                                    taskHead = "";
                                    taskbarNotifier.SetBackgroundBitmapEx(imgCtrl.Image, Color.FromArgb(255, 0, 255), TaskLRp, true);
                                }
                            }


                            printD.Enabled = true;
                            PPreview.Enabled = true;
                            PrintSet.Enabled = true;
                            FindMetar.Enabled = true;

                            wc.Dispose();
                            stream.Close();
                            sr.DiscardBufferedData();
                            sr.Close();
                        }
                        catch (Exception ex)
                        {
                            if (GetFileCount(m_imagePath, "*.jpg") == true)
                                Animate.Enabled = true;
                            else
                                Animate.Enabled = false;

                            LogFile.MetLogStream.MetLog(ex.ToString());
                        }
                    }

                    // Runs after either branch, so the animation state matches the folder even
                    // after a fresh download.
                    if (GetFileCount(m_imagePath, "*.jpg") == true)
                        Animate.Enabled = true;
                    else
                        Animate.Enabled = false;
                }
                catch (Exception ex)
                {
                    if (GetFileCount(m_imagePath, "*.jpg") == true)
                        Animate.Enabled = true;
                    else
                        Animate.Enabled = false;

                    LogFile.MetLogStream.MetLog(ex.ToString());

                    // When this path's outer catch fires, the error is logged and a new thread is
                    // started at FirstEntryPoint.
                    firstThread = new WorkerThreadClass.WorkerThread();
                    ThreadStart jobForAThread = new ThreadStart(FirstEntryPoint);
                    Thread thread = new Thread(jobForAThread);
                    if (thread.IsAlive)
                    {
                        firstThread.Kill();
                        thread.Start();
                    }
                    else
                    {
                        thread.Start();
                    }
                }
            } //End else if
        }
        /// <summary>
        /// Reports whether path holds more than one match, the point at which a loop has something
        /// to animate; zero or one match returns false.
        /// </summary>
        private bool GetFileCount(string path, string ext)
        {
            string[] files = Directory.GetFiles(path, ext);
            if (files.Length > 1)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Copies the file into a new bitmap and disposes the one read from disk, so the returned
        /// bitmap does not keep the file open.
        /// </summary>
        public static Bitmap LoadBitmap(string fileName)
        {
            Bitmap tmp = new Bitmap(fileName);
            Bitmap bmp = new Bitmap(tmp.Width, tmp.Height);
            Graphics grp = Graphics.FromImage(bmp);
            grp.DrawImage(tmp, 0, 0);
            grp.Dispose();
            tmp.Dispose();
            return bmp;
        }

        /// <summary>
        /// Reads through a FileStream opened read-only. When the file cannot be opened or decoded,
        /// it logs the exception and returns null, so callers must handle a null image.
        /// </summary>
        public static Image LoadImageEx(string fileName)
        {
            Image img = null;
            try
            {
                FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                using (fs)
                {
                    img = Image.FromStream(fs);
                    fs.Flush();
                    fs.Close();
                }
            }
            catch (Exception e)
            {
                LogFile.MetLogStream.MetLog(e.ToString());
            }
            return img;
        }

        /// <summary>
        /// National counterpart of LoadImage, with three differences. The folder is created up
        /// front, and the due threshold is 30 minutes for every radio setting. If the time has not
        /// come, the method only reloads the newest saved frame; if a due download is not possible,
        /// it does nothing.
        /// </summary>
        private void LoadNationalImage()
        {
            bool isRefresh = false;
            if (imgCrtlNation.Image == null && newLocation != true) isRefresh = true;
            //Save File Media Path
            m_imagePathNat = Application.StartupPath;
            m_imagePathNat += "\\data\\US";
            // Creating the folder here lets the reuse paths below list it even before any
            // download.
            if (!Directory.Exists(m_imagePathNat))
                Directory.CreateDirectory(m_imagePathNat);
            int framesToKeep = 0;
            int minutes = 0;
            double intervalMs = 0;
            // All three flags give 1800000 ms (30 minutes), and minutes only feeds framesToKeep:
            // 20-minute frames with LoopTime "12" keep (60 / 20) * 12 + 1 = 37.
            if (radio5a == true)
            {
                minutes = 5;
                intervalMs = 1800000.0;
            }
            if (radio10a == true)
            {
                minutes = 10;
                intervalMs = 1800000.0;
            }
            if (radio20a == true)
            {
                minutes = 20;
                intervalMs = 1800000.0;
            }

            TimeSpan sinceLastImage = ImageInterval(m_imagePathNat, true);
       
            if (isRefresh != true)
            {
                if (sinceLastImage.TotalMilliseconds >= intervalMs && sinceLastImage.TotalMilliseconds > 0)
                {
                    if (NationalURL != "" && ConnectionsError == false)
                    {
                        try
                        {
                            WebClient wc = new WebClient();
                            Stream stream = wc.OpenRead(NationalURL);
                            StreamReader sr = new StreamReader(stream);
                            Image img = Image.FromStream(stream);
                            if (!Directory.Exists(m_imagePathNat))
                                Directory.CreateDirectory(m_imagePathNat);

                            new FileIOPermission(FileIOPermissionAccess.Write, m_imagePathNat);
                            DateTime now = DateTime.Now;
                            String frameName = now.Hour.ToString() + now.Minute.ToString() + now.Millisecond.ToString() + ".jpg";
                            if (sinceLastImage.TotalMilliseconds != 0)
                            {
                                switch (int.Parse(LoopTime))
                                {
                                    case 6:
                                        framesToKeep = (60 / minutes) * 6 + 1;
                                        break;
                                    case 8:
                                        framesToKeep = (60 / minutes) * 8 + 1;
                                        break;
                                    case 12:
                                        framesToKeep = (60 / minutes) * 12 + 1;
                                        break;
                                    case 24:
                                        framesToKeep = (60 / minutes) * 24 + 1;
                                        break;
                                    case 7:
                                    default:
                                        framesToKeep = (60 / minutes) * int.Parse(LoopTime) + 1;
                                        break;
                                }
                                // Saved before the control is updated and before trimming, so the
                                // new frame counts toward the loop length.
                                img.Save(m_imagePathNat + "//" + frameName);

                                imgCrtlNation.Image = img;

                                imgCrtlNation.Invalidate();
                                // publicPathUR records the saved frame's path, and the "UR" skin
                                // sends this frame to the notifier in national-radar mode.
                                publicPathUR = m_imagePathNat + "//" + frameName;
                                if (TaskSkin == "UR")
                                {
                                    taskbarNotifier.Hide();
                                    taskbarNotifier.grid = false;
                                    taskbarNotifier.foreCast = false;
                                    taskbarNotifier.radLocal = false;
                                    taskbarNotifier.radUS = true;
                                    taskbarNotifier.nws = false;
                                    AllText = "";
                                    taskTitle = "";
                                    taskHead = "";
                                    taskbarNotifier.SetBackgroundBitmapEx(imgCrtlNation.Image, Color.FromArgb(255, 0, 255), TaskURp, false);

                                }

                                //Remove Files to Keep 
                                try
                                {
                                    // Uses the same trimming rule as the local loop: exactly
                                    // framesToKeep drops one, and more is cut down to
                                    // framesToKeep.
                                    String[] files = Directory.GetFiles(m_imagePathNat, "*.jpg");
                                    if (files.Length > 0 && files.Length == framesToKeep)
                                    {
                                        NatLoop.Enabled = true;
                                        String DelFiles = FileOld(m_imagePathNat);
                                        if (DelFiles != "")
                                            File.Delete(DelFiles);
                                    } //End IF
                                    else if (files.Length > 0 && files.Length > framesToKeep)
                                    {
                                        NatLoop.Enabled = true;
                                        while (files.Length > framesToKeep)
                                        {
                                            String DelFiles = FileOld(m_imagePathNat);
                                            if (DelFiles != "")
                                            {
                                                File.Delete(DelFiles);
                                                files = Directory.GetFiles(m_imagePathNat, "*.jpg");
                                            }
                                        } //End while
                                    } //End else if

                                    // files holds the listing taken after the save and any
                                    // deletions, so NatLoop turns on only for two or more frames.
                                    if (files.Length > 1)
                                        NatLoop.Enabled = true;
                                    else
                                        NatLoop.Enabled = false;
                                }
                                catch (Exception ex)
                                {
                                    LogFile.MetLogStream.MetLog(ex.ToString());
                                }
                                //End Remove and Keep

                            }

                            wc.Dispose();
                            stream.Close();
                            sr.DiscardBufferedData();
                            sr.Close();
                        }
                        catch (Exception ex)
                        {
                            LogFile.MetLogStream.MetLog(ex.ToString());
                        }
                    } //End if
                } //End if for National
                else
                {
                    // Not due yet: the newest saved frame is reloaded, and its path also goes to
                    // publicPathUR.
                    DateTime[] fileTimes = null;
                    int newfileCount = 0;
                    int fileCount = 0;
                    string LastFile = "";
                    try
                    {
                        String[] files = Directory.GetFiles(m_imagePathNat, "*.jpg");
                        newfileCount = files.Length;
                        if (newfileCount > 0)
                        {
                            fileTimes = new DateTime[files.Length];
                            for (int i = 0; i < files.Length; i++)
                                fileTimes[i] = File.GetLastWriteTime(files[i]);

                            Array.Sort(fileTimes, files);
                            LastFile = files[files.Length - 1];

                            // fileCount stays 0 when the folder is empty, which turns NatLoop off
                            // below.
                            fileCount = files.Length;

                            imgCrtlNation.Image = LoadImageEx(LastFile);
                            imgCrtlNation.Invalidate();
                            publicPathUR = LastFile;

                            if (TaskSkin == "UR")
                            {
                                taskbarNotifier.Hide();
                                taskbarNotifier.grid = false;
                                taskbarNotifier.foreCast = false;
                                taskbarNotifier.radLocal = false;
                                taskbarNotifier.radUS = true;
                                taskbarNotifier.nws = false;
                                AllText = "";
                                taskTitle = "";
                                taskHead = "";
                                taskbarNotifier.SetBackgroundBitmapEx(imgCrtlNation.Image, Color.FromArgb(255, 0, 255), TaskURp, false);
                            }

                        }
                        if (fileCount > 1)
                            NatLoop.Enabled = true;
                        else if (fileCount <= 1)
                            NatLoop.Enabled = false;

                    }
                    catch (Exception ex)
                    {
                        LogFile.MetLogStream.MetLog(ex.ToString());
                    }
                } //End else 
            } //End if 
            else
            {
                DateTime[] fileTimes = null;
                int newfileCount = 0;
                int fileCount = 0;
                string LastFile = "";
                try
                {
                    // Shows the newest saved frame if any exist; the download below is tried only
                    // for an empty folder.
                    String[] files = Directory.GetFiles(m_imagePathNat, "*.jpg");
                    newfileCount = files.Length;
                    if (newfileCount > 0)
                    {
                        fileTimes = new DateTime[files.Length];
                        for (int i = 0; i < files.Length; i++)
                            fileTimes[i] = File.GetLastWriteTime(files[i]);

                        Array.Sort(fileTimes, files);
                        LastFile = files[files.Length - 1];

                        fileCount = files.Length;

                        imgCrtlNation.Image = LoadImageEx(LastFile);
                        imgCrtlNation.Invalidate();
                        publicPathUR = LastFile;

                        if (TaskSkin == "UR")
                        {
                            taskbarNotifier.Hide();
                            taskbarNotifier.grid = false;
                            taskbarNotifier.foreCast = false;
                            taskbarNotifier.radLocal = false;
                            taskbarNotifier.radUS = true;
                            taskbarNotifier.nws = false;
                            AllText = "";
                            taskTitle = "";
                            taskHead = "";
                            taskbarNotifier.SetBackgroundBitmapEx(imgCrtlNation.Image, Color.FromArgb(255, 0, 255), TaskURp, false);
                        }

                    } //End if
                    else if (NationalURL != "" && ConnectionsError == false)
                    {
                        // fileCount is still 0 after this download, so NatLoop stays off after the
                        // first frame.
                        try
                        {
                            WebClient wc = new WebClient();
                            Stream stream = wc.OpenRead(NationalURL);
                            StreamReader sr = new StreamReader(stream);
                            Image img = Image.FromStream(stream);
                            if (!Directory.Exists(m_imagePathNat))
                                Directory.CreateDirectory(m_imagePathNat);

                            new FileIOPermission(FileIOPermissionAccess.Write, m_imagePathNat);
                            DateTime now = DateTime.Now;
                            String frameName = now.Hour.ToString() + now.Minute.ToString() + now.Millisecond.ToString() + ".jpg";

                            img.Save(m_imagePathNat + "//" + frameName);

                            imgCrtlNation.Image = img;

                            imgCrtlNation.Invalidate();
                            publicPathUR = m_imagePathNat + "//" + frameName;
                            if (TaskSkin == "UR")
                            {
                                taskbarNotifier.Hide();
                                taskbarNotifier.grid = false;
                                taskbarNotifier.foreCast = false;
                                taskbarNotifier.radLocal = false;
                                taskbarNotifier.radUS = true;
                                taskbarNotifier.nws = false;
                                AllText = "";
                                taskTitle = "";
                                taskHead = "";
                                taskbarNotifier.SetBackgroundBitmapEx(imgCrtlNation.Image, Color.FromArgb(255, 0, 255), TaskURp, false);
                            }

                            wc.Dispose();
                            stream.Close();
                            sr.DiscardBufferedData();
                            sr.Close();
                        }
                        catch (Exception ex)
                        {
                            LogFile.MetLogStream.MetLog(ex.ToString());
                        }
                    }
                    if (fileCount > 1)
                        NatLoop.Enabled = true;
                    else if (fileCount <= 1)
                        NatLoop.Enabled = false;

                }
                catch (Exception ex)
                {
                    LogFile.MetLogStream.MetLog(ex.ToString());
                }
            } //End else
        }

        /// <summary>
        /// Saves one image from url into data\USAux\ plus dir and keeps only the two newest there.
        /// After the save, a count of 3 loses its oldest frame, and a larger count is cut down to
        /// 2. An empty url does nothing, and the image is disposed at the end because it is never
        /// shown.
        /// </summary>
        private void SaveAuxUS(string url, string dir)
        {
            if (url != "")
            {
                string imagePathNatAux = Application.StartupPath;
                imagePathNatAux += "\\data\\USAux\\" + dir;

                try
                {
                    WebClient wc = new WebClient();
                    Stream stream = wc.OpenRead(url);
                    StreamReader sr = new StreamReader(stream);
                    Image img = Image.FromStream(stream);
                    if (!Directory.Exists(imagePathNatAux))
                        Directory.CreateDirectory(imagePathNatAux);

                    new FileIOPermission(FileIOPermissionAccess.Write, imagePathNatAux);
                    DateTime now = DateTime.Now;
                    String frameName = now.Hour.ToString() + now.Minute.ToString() + now.Millisecond.ToString() + ".jpg";

                    img.Save(imagePathNatAux + "//" + frameName);
                    try
                    {
                        String[] files = Directory.GetFiles(imagePathNatAux, "*.jpg");
                        if (files.Length > 0 && files.Length == 3)
                        {
                            String DelFiles = FileOld(imagePathNatAux);
                            FileInfo DelFileInfo = new FileInfo(DelFiles);
                            if (DelFiles != "")
                                DelFileInfo.Delete();
                        } //End IF
                        else if (files.Length > 0 && files.Length > 3)
                        {
                            // Each deletion lists the folder again, so the loop stops once two
                            // frames remain.
                            while (files.Length > 2)
                            {
                                String DelFiles = FileOld(imagePathNatAux);
                                FileInfo DelFileInfo = new FileInfo(DelFiles);
                                if (DelFiles != "")
                                {
                                    DelFileInfo.Delete();
                                    files = Directory.GetFiles(imagePathNatAux, "*.jpg");
                                }
                            } //End while
                        } //End else if

                    }
                    catch (Exception e) { LogFile.MetLogStream.MetLog(e.ToString()); }

                    wc.Dispose();
                    stream.Close();
                    sr.DiscardBufferedData();
                    sr.Close();
                    img.Dispose();

                }
                catch (Exception e)
                {
                    LogFile.MetLogStream.MetLog(e.ToString());
                }
            } //End if
        }
        /// <summary>
        /// Scans linearly for the smallest last write time, starting from the first listed file. On
        /// ties the earlier entry wins, and an empty folder returns "", which callers test before
        /// deleting.
        /// </summary>
        private string FileOld(string strDir)
        {
            String[] files = Directory.GetFiles(strDir, "*.jpg");
            if (files.Length > 0)
            {

                DateTime oldDate = File.GetLastWriteTime(files[0]);
                string oldFile = files[0];
                foreach (string f in files)
                {
                    DateTime fileTime = File.GetLastWriteTime(f);
                    if (fileTime < oldDate)
                    {
                        oldDate = fileTime;
                        oldFile = f;
                    }
                }
                return oldFile;

            } //End 
            return "";
        }

    }
}
