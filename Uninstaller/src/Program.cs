/*
 * Removes files left by the main program when run with the /s argument. It fills the static paths
 * from the common application data folder and the executable's own folder. Remove then deletes the
 * log file and the data folder beside the executable. Without that argument it only shows a
 * message and exits.
 */
using System;
using System.IO;
using System.Collections;

namespace Uninstaller
{
	class Program
	{
        public static string pathSettings;
        public static string pathAppLog;
        public static string pathAppRadar;

		[STAThread]
		static void Main(string[] args)
		{
			ArrayList list = new ArrayList(args);
            // The argument must equal /s exactly, including case, because ArrayList.Contains
            // compares whole strings with Equals.
            if (list.Contains(@"/s"))
            {
                pathSettings = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
                pathSettings += @"\Jennings";
                pathAppLog = System.Windows.Forms.Application.StartupPath + @"\mwlog.txt";
                pathAppRadar = System.Windows.Forms.Application.StartupPath;
                pathAppRadar += @"\data";

                Remove();
            }
            else //exit without doing anything
            {
                System.Windows.Forms.MessageBox.Show("unmaw.exe is a utility program used only during\r\nthe uninstallation of MetWeather. Click OK to exit.");
                System.Windows.Forms.Application.Exit();
            }
		}

        /// <summary>
        /// Each deletion is in its own try block, so a failed log delete does not stop the folder
        /// delete, and errors are printed to the console. The data folder is deleted recursively,
        /// with all its contents.
        /// </summary>
        public static void Remove()
        {
            //delete the log file
            try
            {
                if (File.Exists(pathAppLog))
                {
                    Console.WriteLine("Removing Logs: " + pathAppLog);
                    File.Delete(pathAppLog);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }

            //delete the data directory
            try
            {
                if (Directory.Exists(pathAppRadar))
                {
                    Console.WriteLine("Removing Imagery: " + pathAppRadar);
                    Directory.Delete(pathAppRadar, true);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }

            System.Windows.Forms.Application.Exit();

        }
	}
}
