/*
 * Appends timestamped entries to mwlog.txt in the startup folder, and deletes the file first once
 * it passes 1 MB so the log starts over.
 */
using System;
using System.IO;

namespace LogFile
{
    public class MetLogStream
    {
        public static void MetLog(string txt)
        {
            if (File.Exists(System.Windows.Forms.Application.StartupPath + @"\mwlog.txt") == true)
            {
                FileInfo fi = new FileInfo(System.Windows.Forms.Application.StartupPath + @"\mwlog.txt");
                long FileLength = fi.Length;
                // The limit is 1024*1024 = 1,048,576 bytes, so a file of exactly that size is
                // kept.
                if (FileLength > 1024 * 1024)
                {
                    File.Delete(System.Windows.Forms.Application.StartupPath + @"\mwlog.txt");
                }
            }
            // AppendText creates the file when it is absent or was just deleted.
            using (StreamWriter w = File.AppendText(System.Windows.Forms.Application.StartupPath + @"\mwlog.txt"))
            {
                Log(txt, w);
                w.Close();
            }
        }
        /// <summary>
        /// Writes one entry block (a blank line, the time and date, the message and a dashed
        /// separator), then flushes.
        /// </summary>
        public static void Log(string logMessage, TextWriter w)
        {
            w.Write("\r\nLog Entry : ");
            w.WriteLine("{0} {1}", DateTime.Now.ToLongTimeString(),
                DateTime.Now.ToLongDateString());
            w.WriteLine("  :");
            w.WriteLine("  :{0}", logMessage);
            w.WriteLine("-------------------------------");
            w.Flush();
        }
    }
}
