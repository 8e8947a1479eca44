using System;
using System.IO;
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
