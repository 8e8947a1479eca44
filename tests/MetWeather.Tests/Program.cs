using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace MetWeather.Tests
{
    /// <summary>
    /// Starts MetWeather's own classes as its start does: the settings file in place where
    /// BuildSettingsPath looks, then the forms, reached through their private members.
    /// </summary>
    static class Program
    {
        public static readonly string SettingsFolder =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Jennings", "Metar");

        public static readonly string DataFolder = Path.Combine(Application.StartupPath, "data");
        public static readonly string ServedData = Path.GetFullPath(Path.Combine(Application.StartupPath, "../../../../../stubs/WeatherServer/data"));
        static bool serving;

        /// <summary>
        /// Starts the weather servers' stand-in on a free port and points the program's web
        /// requests at it, as http_proxy does at a start.
        /// </summary>
        public static void ServeWeather()
        {
            if (serving) return;
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            new Thread(() => WeatherServer.Program.Main(new[] { port.ToString(), ServedData })) { IsBackground = true }.Start();
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
            Thread.Sleep(500);
            serving = true;
        }

        /// <summary>A main window started on the default settings, with the data folder emptied.</summary>
        public static Temperature.TemperatureForm Start()
        {
            ServeWeather();
            Application.DoEvents();
            // an earlier window's update thread may still be saving maps for a moment
            for (int tries = 0; Directory.Exists(DataFolder); tries++)
                try { Directory.Delete(DataFolder, true); }
                catch (IOException) when (tries < 40) { Thread.Sleep(250); }
            PutSettings();
            Temperature.TemperatureForm.newLocation = false;
            Temperature.TemperatureForm.ConnectionsError = false;
            Temperature.TemperatureForm.radio20a = false;
            Temperature.TemperatureForm main = new Temperature.TemperatureForm();
            main.Show();
            return main;
        }

        /// <summary>Picks a station in Choose Location (Form2) as a user would, through FindMetar.</summary>
        public static void ChooseLocation(Temperature.TemperatureForm main, string state, string city)
        {
            InDialog<Form2>(main, "FindMetar_Click", dialog =>
            {
                Get<ComboBox>(dialog, "stateBox").SelectedItem = state;
                Get<ListBox>(dialog, "cityList").SelectedItem = city;
                Click(dialog, "OK_Click");
            });
        }

        /// <summary>Clicks a button of the main window and works the dialog it opens.</summary>
        public static void InDialog<T>(Form main, string handler, Action<T> work) where T : Form
        {
            Answering(() => Click(main, handler), dialog => { if (dialog is T) work((T)dialog); });
        }

        /// <summary>Runs the action and works each modal dialog it opens: Mono's message boxes and file dialogs too.</summary>
        public static void Answering(Action action, Action<Form> work)
        {
            Form worked = null;
            using (System.Windows.Forms.Timer picker = new System.Windows.Forms.Timer { Interval = 50 })
            {
                picker.Tick += (s, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                    if (dialog == null || dialog == worked) return;
                    worked = dialog;
                    work(dialog);
                };
                picker.Start();
                action();
            }
        }

        /// <summary>Lets the window run until the condition holds, 30 seconds at the most.</summary>
        public static bool WaitFor(Func<bool> condition)
        {
            for (DateTime end = DateTime.Now.AddSeconds(30); DateTime.Now < end; Thread.Sleep(50))
            {
                Application.DoEvents();
                if (condition()) return true;
            }
            return false;
        }

        /// <summary>The shipped default settings, with some keys set to other values.</summary>
        public static void PutSettings(params string[] keyValues)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(Application.StartupPath, "settings.xml"));
            for (int i = 0; i < keyValues.Length; i += 2)
                doc.SelectSingleNode("//" + keyValues[i]).InnerText = keyValues[i + 1];
            Directory.CreateDirectory(SettingsFolder);
            doc.Save(Path.Combine(SettingsFolder, "settings.xml"));
        }

        public static T Get<T>(object o, string name)
        {
            Type t = o as Type ?? o.GetType();
            for (; t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
                if (f != null) return (T)f.GetValue(o is Type ? null : o);
            }
            throw new MissingFieldException(name);
        }

        public static object Call(object o, string name, params object[] args)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (m != null) return m.Invoke(o, args);
            }
            throw new MissingMethodException(name);
        }

        public static void Click(object form, string handler)
        {
            Call(form, handler, form, EventArgs.Empty);
        }
    }
}
