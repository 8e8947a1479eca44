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
        private void LoadImage()
        {
            bool isRefresh = false;
            if (imgCtrl.Image == null && !newLocation) isRefresh = true;
            //Save File Media Path
            m_imagePath = Application.StartupPath.ToString();
            m_imagePath += "\\data";

            int j = 0;
            int r = 0;
            double f = 0;
            if (radio5a == true)
            {
                r = 5;
                f = 240000.0;
            }
            if (radio10a == true)
            {
                r = 10;
                f = 540000.0;
            }
            if (radio20a == true)
            {
                r = 20;
                f = 1140000.0;
            }

            TimeSpan c = ImageInterval(m_imagePath, true);

            if (isRefresh != true)
            {
                if (c.TotalMilliseconds >= f && c.TotalMilliseconds > 0)
                {
                    if (RadImage != "" && ConnectionsError == false)
                    {
                        string url = RadImage;  //Save File
                        try
                        {
                            WebClient wc = new WebClient();
                            Stream stream = wc.OpenRead(url);
                            StreamReader sr = new StreamReader(stream);
                            Image img = Image.FromStream(stream);
                            if (!Directory.Exists(m_imagePath))
                                Directory.CreateDirectory(m_imagePath);

                            new FileIOPermission(FileIOPermissionAccess.Write, m_imagePath);
                            DateTime jjj = DateTime.Now;
                            String k = jjj.Hour.ToString() + jjj.Minute.ToString() + jjj.Millisecond.ToString() + ".jpg";
                            if (c.TotalMilliseconds != 0)
                            {
                                switch (int.Parse(LoopTime))
                                {
                                    case 6:
                                        j = (60 / r) * 6 + 1;
                                        break;
                                    case 8:
                                        j = (60 / r) * 8 + 1;
                                        break;
                                    case 12:
                                        j = (60 / r) * 12 + 1;
                                        break;
                                    case 24:
                                        j = (60 / r) * 24 + 1;
                                        break;
                                    case 7:
                                    default:
                                        j = (60 / r) * int.Parse(LoopTime) + 1;
                                        break;
                                }
                                img.Save(m_imagePath + "//" + k);

                                imgCtrl.Image = img;

                                imgCtrl.Invalidate();


                                if (imgCtrl.Image != null)
                                {
                                    imgCtrlZoom.Image = imgCtrl.Image;
                                    imgCtrlZoom.Invalidate();
                                    imgCtrlZoom.Invalidate();

                                    publicPathLR = m_imagePath + "//" + k;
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
                                        Image image = imgCtrl.Image;
                                        taskbarNotifier.SetBackgroundBitmapEx(image, Color.FromArgb(255, 0, 255), TaskLRp, true);
                                    }
                                }


                                //Remove Files to Keep 
                                try
                                {
                                    String[] files = Directory.GetFiles(m_imagePath, "*.jpg");
                                    if (files.Length > 0 && files.Length == j)
                                    {
                                        Animate.Enabled = true;
                                        String DelFiles = FileOld(m_imagePath);
                                        if (DelFiles != "")
                                            File.Delete(DelFiles);
                                    } //End IF
                                    else if (files.Length > 0 && files.Length > j)
                                    {
                                        Animate.Enabled = true;
                                        while (files.Length > j)
                                        {
                                            String DelFiles = FileOld(m_imagePath);
                                            if (DelFiles != "")
                                            {
                                                File.Delete(DelFiles);
                                                files = Directory.GetFiles(m_imagePath, "*.jpg");
                                            }
                                        } //End while


                                    } //End else if
                                   

                                    if (GetFileCount(m_imagePath, "*.jpg") == true)
                                        Animate.Enabled = true;
                                    else
                                        Animate.Enabled = false;
                                }
                                catch (Exception f2)
                                {
                                    if (GetFileCount(m_imagePath, "*.jpg") == true)
                                        Animate.Enabled = true;
                                    else
                                        Animate.Enabled = false;

                                    LogFile.MetLogStream.MetLog(f2.ToString());
                                }
                                //End Remove and Keep

                            } //End if 


                            printD.Enabled = true;
                            PPreview.Enabled = true;
                            PrintSet.Enabled = true;
                            FindMetar.Enabled = true;

                            wc.Dispose();
                            stream.Close();
                            sr.DiscardBufferedData();
                            sr.Close();
                        }
                        catch (Exception f2)
                        {
                           if (GetFileCount(m_imagePath, "*.jpg") == true)
                                Animate.Enabled = true;
                            else
                                Animate.Enabled = false;

                            LogFile.MetLogStream.MetLog(f2.ToString());
                        }
                    } //End if 
                    else
                    {
                        DateTime[] NewFiles = null;
                        int newfileCount = 0;
                        string LastFile = "";
                        try
                        {
                            String[] files = Directory.GetFiles(m_imagePath, "*.jpg");
                            newfileCount = files.Length;
                            if (newfileCount > 0)
                            {
                                NewFiles = new DateTime[files.Length];
                                for (int i = 0; i < files.Length; i++)
                                    NewFiles[i] = File.GetLastWriteTime(files[i]);

                                Array.Sort(NewFiles, files);
                                LastFile = files[files.Length - 1];
                                int count = files.Length;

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
                                    Image image = imgCtrl.Image;
                                    taskbarNotifier.SetBackgroundBitmapEx(image, Color.FromArgb(255, 0, 255), TaskLRp, true);

                                }
                            }


                            if (GetFileCount(m_imagePath, "*.jpg") == true)
                                Animate.Enabled = true;
                            else
                                Animate.Enabled = false;

                        }
                        catch (Exception f2)
                        {
                            if (GetFileCount(m_imagePath, "*.jpg") == true)
                                Animate.Enabled = true;
                            else
                                Animate.Enabled = false;

                            LogFile.MetLogStream.MetLog(f2.ToString());
                        }
                    } //End else 
                } //end if for radImage
                else if (RadImage != "" && ConnectionsError == false)
                {
                    string url = RadImage;  //Save File
                    try
                    {
                        WebClient wc = new WebClient();
                        Stream stream = wc.OpenRead(url);
                        StreamReader sr = new StreamReader(stream);
                        Image img = Image.FromStream(stream);
                        if (!Directory.Exists(m_imagePath))
                            Directory.CreateDirectory(m_imagePath);

                        new FileIOPermission(FileIOPermissionAccess.Write, m_imagePath);
                        DateTime jjj = DateTime.Now;
                        String k = jjj.Hour.ToString() + jjj.Minute.ToString() + jjj.Millisecond.ToString() + ".jpg";

                        img.Save(m_imagePath + "//" + k);

                        imgCtrl.Image = img;

                        imgCtrl.Invalidate();


                        if (imgCtrl.Image != null)
                        {
                            imgCtrlZoom.Image = imgCtrl.Image;
                            imgCtrlZoom.Invalidate();

                            publicPathLR = m_imagePath + "//" + k;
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
                                Image image = imgCtrl.Image;
                                taskbarNotifier.SetBackgroundBitmapEx(image, Color.FromArgb(255, 0, 255), TaskLRp, true);
                            }
                        }


                        printD.Enabled = true;
                        PPreview.Enabled = true;
                        PrintSet.Enabled = true;
                        FindMetar.Enabled = true;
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
                    catch (Exception f2)
                    {
                        LogFile.MetLogStream.MetLog(f2.ToString());
                    }
                }
                else
                {

                    newLocation = true;
                    return;
                }
            }
            else
            {
                DateTime[] NewFiles = null;
                int newfileCount = 0;
                string LastFile = "";
                try
                {
                    String[] files = Directory.GetFiles(m_imagePath, "*.jpg");
                    newfileCount = files.Length;
                    if (newfileCount > 0)
                    {
                        NewFiles = new DateTime[files.Length];
                        for (int i = 0; i < files.Length; i++)
                            NewFiles[i] = File.GetLastWriteTime(files[i]);

                        Array.Sort(NewFiles, files);
                        LastFile = files[files.Length - 1];
                        int count = files.Length;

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
                            Image image = imgCtrl.Image;
                            taskbarNotifier.SetBackgroundBitmapEx(image, Color.FromArgb(255, 0, 255), TaskLRp, true);
                        }
                        if (GetFileCount(m_imagePath, "*.jpg") == true)
                            Animate.Enabled = true;
                        else
                            Animate.Enabled = false;
                    }
                    else if (RadImage != "" && ConnectionsError == false)
                    {
                        string url = RadImage;  //Save File
                        try
                        {
                            WebClient wc = new WebClient();
                            Stream stream = wc.OpenRead(url);
                            StreamReader sr = new StreamReader(stream);
                            Image img = Image.FromStream(stream);
                            if (!Directory.Exists(m_imagePath))
                                Directory.CreateDirectory(m_imagePath);

                            new FileIOPermission(FileIOPermissionAccess.Write, m_imagePath);
                            DateTime jjj = DateTime.Now;
                            String k = jjj.Hour.ToString() + jjj.Minute.ToString() + jjj.Millisecond.ToString() + ".jpg";

                            img.Save(m_imagePath + "//" + k);

                            imgCtrl.Image = img;

                            imgCtrl.Invalidate();


                            if (imgCtrl.Image != null)
                            {
                                imgCtrlZoom.Image = imgCtrl.Image;
                                imgCtrlZoom.Invalidate();

                                publicPathLR = m_imagePath + "//" + k;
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
                                    Image image = imgCtrl.Image;
                                    taskbarNotifier.SetBackgroundBitmapEx(image, Color.FromArgb(255, 0, 255), TaskLRp, true);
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
                        catch (Exception f2)
                        {
                            if (GetFileCount(m_imagePath, "*.jpg") == true)
                                Animate.Enabled = true;
                            else
                                Animate.Enabled = false;

                            LogFile.MetLogStream.MetLog(f2.ToString());
                        }
                    }

                    if (GetFileCount(m_imagePath, "*.jpg") == true)
                        Animate.Enabled = true;
                    else
                        Animate.Enabled = false;
                }
                catch (Exception f2)
                {
                    if (GetFileCount(m_imagePath, "*.jpg") == true)
                        Animate.Enabled = true;
                    else
                        Animate.Enabled = false;

                    LogFile.MetLogStream.MetLog(f2.ToString());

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
        private bool GetFileCount(string path, string ext)
        {
            string[] files = Directory.GetFiles(path, ext);
            if (files.Length > 1)
                return true;
            else
                return false;
        }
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

        private void LoadNationalImage()
        {
            bool isRefresh = false;
            if (imgCrtlNation.Image == null && newLocation != true) isRefresh = true;
            //Save File Media Path
            m_imagePathNat = Application.StartupPath.ToString();
            m_imagePathNat += "\\data\\US";
            if (!Directory.Exists(m_imagePathNat))
                Directory.CreateDirectory(m_imagePathNat);
            int j = 0;
            int r = 0;
            double f = 0;
            if (radio5a == true)
            {
                r = 5;
                f = 1800000.0;
            }
            if (radio10a == true)
            {
                r = 10;
                f = 1800000.0;
            }
            if (radio20a == true)
            {
                r = 20;
                f = 1800000.0;
            }

            TimeSpan c = ImageInterval(m_imagePathNat, true);
       
            if (isRefresh != true)
            {
                if (c.TotalMilliseconds >= f && c.TotalMilliseconds > 0)
                {
                    if (NationalURL != "" && ConnectionsError == false)
                    {
                        string url = NationalURL;  //Save File
                        try
                        {
                            WebClient wc = new WebClient();
                            Stream stream = wc.OpenRead(url);
                            StreamReader sr = new StreamReader(stream);
                            Image img = Image.FromStream(stream);
                            if (!Directory.Exists(m_imagePathNat))
                                Directory.CreateDirectory(m_imagePathNat);

                            new FileIOPermission(FileIOPermissionAccess.Write, m_imagePathNat);
                            DateTime jjj = DateTime.Now;
                            String k = jjj.Hour.ToString() + jjj.Minute.ToString() + jjj.Millisecond.ToString() + ".jpg";
                            if (c.TotalMilliseconds != 0)
                            {
                                switch (int.Parse(LoopTime))
                                {
                                    case 6:
                                        j = (60 / r) * 6 + 1;
                                        break;
                                    case 8:
                                        j = (60 / r) * 8 + 1;
                                        break;
                                    case 12:
                                        j = (60 / r) * 12 + 1;
                                        break;
                                    case 24:
                                        j = (60 / r) * 24 + 1;
                                        break;
                                    case 7:
                                    default:
                                        j = (60 / r) * int.Parse(LoopTime) + 1;
                                        break;
                                }
                                img.Save(m_imagePathNat + "//" + k);

                                imgCrtlNation.Image = img;

                                imgCrtlNation.Invalidate();
                                publicPathUR = m_imagePathNat + "//" + k;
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
                                    Image image = imgCrtlNation.Image;
                                    taskbarNotifier.SetBackgroundBitmapEx(image, Color.FromArgb(255, 0, 255), TaskURp, false);

                                }

                                //Remove Files to Keep 
                                try
                                {
                                    String[] files = Directory.GetFiles(m_imagePathNat, "*.jpg");
                                    if (files.Length > 0 && files.Length == j)
                                    {
                                        NatLoop.Enabled = true;
                                        String DelFiles = FileOld(m_imagePathNat);
                                        if (DelFiles != "")
                                            File.Delete(DelFiles);
                                    } //End IF
                                    else if (files.Length > 0 && files.Length > j)
                                    {
                                        NatLoop.Enabled = true;
                                        while (files.Length > j)
                                        {
                                            String DelFiles = FileOld(m_imagePathNat);
                                            if (DelFiles != "")
                                            {
                                                File.Delete(DelFiles);
                                                files = Directory.GetFiles(m_imagePathNat, "*.jpg");
                                            }
                                        } //End while
                                    } //End else if

                                    if (files.Length > 1)
                                        NatLoop.Enabled = true;
                                    else
                                        NatLoop.Enabled = false;
                                }
                                catch (Exception f2)
                                {
                                    LogFile.MetLogStream.MetLog(f2.ToString());
                                }
                                //End Remove and Keep

                            }

                            wc.Dispose();
                            stream.Close();
                            sr.DiscardBufferedData();
                            sr.Close();
                        }
                        catch (Exception f2)
                        {
                            LogFile.MetLogStream.MetLog(f2.ToString());
                        }
                    } //End if
                } //End if for National
                else
                {
                    DateTime[] NewFiles = null;
                    int newfileCount = 0;
                    int fileCount = 0;
                    string LastFile = "";
                    try
                    {
                        String[] files = Directory.GetFiles(m_imagePathNat, "*.jpg");
                        newfileCount = files.Length;
                        if (newfileCount > 0)
                        {
                            NewFiles = new DateTime[files.Length];
                            for (int i = 0; i < files.Length; i++)
                                NewFiles[i] = File.GetLastWriteTime(files[i]);

                            Array.Sort(NewFiles, files);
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
                                Image image = imgCrtlNation.Image;
                                taskbarNotifier.SetBackgroundBitmapEx(image, Color.FromArgb(255, 0, 255), TaskURp, false);
                            }

                        }
                        if (fileCount > 1)
                            NatLoop.Enabled = true;
                        else if (fileCount <= 1)
                            NatLoop.Enabled = false;

                    }
                    catch (Exception f2)
                    {
                        LogFile.MetLogStream.MetLog(f2.ToString());
                    }
                } //End else 
            } //End if 
            else
            {
                DateTime[] NewFiles = null;
                int newfileCount = 0;
                int fileCount = 0;
                string LastFile = "";
                try
                {
                    String[] files = Directory.GetFiles(m_imagePathNat, "*.jpg");
                    newfileCount = files.Length;
                    if (newfileCount > 0)
                    {
                        NewFiles = new DateTime[files.Length];
                        for (int i = 0; i < files.Length; i++)
                            NewFiles[i] = File.GetLastWriteTime(files[i]);

                        Array.Sort(NewFiles, files);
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
                            Image image = imgCrtlNation.Image;
                            taskbarNotifier.SetBackgroundBitmapEx(image, Color.FromArgb(255, 0, 255), TaskURp, false);
                        }

                    } //End if
                    else if (NationalURL != "" && ConnectionsError == false)
                    {
                        string url = NationalURL;  //Save File
                        try
                        {
                            WebClient wc = new WebClient();
                            Stream stream = wc.OpenRead(url);
                            StreamReader sr = new StreamReader(stream);
                            Image img = Image.FromStream(stream);
                            if (!Directory.Exists(m_imagePathNat))
                                Directory.CreateDirectory(m_imagePathNat);

                            new FileIOPermission(FileIOPermissionAccess.Write, m_imagePathNat);
                            DateTime jjj = DateTime.Now;
                            String k = jjj.Hour.ToString() + jjj.Minute.ToString() + jjj.Millisecond.ToString() + ".jpg";

                            img.Save(m_imagePathNat + "//" + k);

                            imgCrtlNation.Image = img;

                            imgCrtlNation.Invalidate();
                            publicPathUR = m_imagePathNat + "//" + k;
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
                                Image image = imgCrtlNation.Image;
                                taskbarNotifier.SetBackgroundBitmapEx(image, Color.FromArgb(255, 0, 255), TaskURp, false);
                            }

                            wc.Dispose();
                            stream.Close();
                            sr.DiscardBufferedData();
                            sr.Close();
                        }
                        catch (Exception f2)
                        {
                            LogFile.MetLogStream.MetLog(f2.ToString());
                        }
                    }
                    if (fileCount > 1)
                        NatLoop.Enabled = true;
                    else if (fileCount <= 1)
                        NatLoop.Enabled = false;

                }
                catch (Exception f2)
                {
                    LogFile.MetLogStream.MetLog(f2.ToString());
                }
            } //End else
        }

        private void SaveAuxUS(string url, string dir)
        {
            if (url != "")
            {
                string urlImage = url;  //Save File
                string m_imagePathNatAux = Application.StartupPath.ToString();
                m_imagePathNatAux += "\\data\\USAux\\" + dir;

                try
                {
                    WebClient wc = new WebClient();
                    Stream stream = wc.OpenRead(urlImage);
                    StreamReader sr = new StreamReader(stream);
                    Image img = Image.FromStream(stream);
                    if (!Directory.Exists(m_imagePathNatAux))
                        Directory.CreateDirectory(m_imagePathNatAux);

                    new FileIOPermission(FileIOPermissionAccess.Write, m_imagePathNatAux);
                    DateTime jjj = DateTime.Now;
                    String k = jjj.Hour.ToString() + jjj.Minute.ToString() + jjj.Millisecond.ToString() + ".jpg";

                    img.Save(m_imagePathNatAux + "//" + k);
                    try
                    {
                        String[] files = Directory.GetFiles(m_imagePathNatAux, "*.jpg");
                        if (files.Length > 0 && files.Length == 3)
                        {
                            String DelFiles = FileOld(m_imagePathNatAux);
                            FileInfo DelFileInfo = new FileInfo(DelFiles);
                            if (DelFiles != "")
                                DelFileInfo.Delete();
                        } //End IF
                        else if (files.Length > 0 && files.Length > 3)
                        {
                            while (files.Length > 2)
                            {
                                String DelFiles = FileOld(m_imagePathNatAux);
                                FileInfo DelFileInfo = new FileInfo(DelFiles);
                                if (DelFiles != "")
                                {
                                    DelFileInfo.Delete();
                                    files = Directory.GetFiles(m_imagePathNatAux, "*.jpg");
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
        private string FileOld(string strDir)
        {
            String[] files = Directory.GetFiles(strDir, "*.jpg");
            if (files.Length > 0)
            {

                DateTime oldDate = File.GetLastWriteTime(files[0]);
                string oldFile = files[0];
                foreach (string f in files)
                {
                    DateTime newFile = File.GetLastWriteTime(f);
                    if (newFile < oldDate)
                    {
                        oldDate = newFile;
                        oldFile = f;
                    }
                }
                return oldFile;

            } //End 
            return "";
        }

    }
}
