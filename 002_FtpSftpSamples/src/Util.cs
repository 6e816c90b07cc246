using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace FtpSftpSamples
{
    /// <summary>
    /// The property store: every value is held as text, one Name=Value a line, in one settings
    /// file in the application's folder. The file is read on every call, so what is saved is
    /// what a later run reads back.
    /// </summary>
    public static class Util
    {
        private static readonly string _settingsFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Settings.txt");

        /// <summary>
        /// Stores a value as its text under the given name.
        /// </summary>
        /// <param name="name">The setting's name.</param>
        /// <param name="value">The value; null is stored as empty text.</param>
        public static void SaveProperty(string name, object value)
        {
            Dictionary<string, string> settings = ReadSettings();
            settings[name] = Convert.ToString(value, CultureInfo.InvariantCulture);
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> setting in settings)
            {
                lines.Add(setting.Key + "=" + setting.Value);
            }
            File.WriteAllLines(_settingsFile, lines);
        }

        /// <summary>
        /// Gets the stored text of a setting.
        /// </summary>
        /// <param name="name">The setting's name.</param>
        /// <param name="defaultValue">What is returned when the name was never saved.</param>
        /// <returns>The stored text, or the default.</returns>
        public static object GetProperty(string name, object defaultValue)
        {
            string value;
            if (ReadSettings().TryGetValue(name, out value))
            {
                return value;
            }
            return defaultValue;
        }

        /// <summary>
        /// Gets a setting as a whole number.
        /// </summary>
        /// <param name="name">The setting's name.</param>
        /// <param name="defaultValue">What is returned when the name was never saved.</param>
        /// <returns>The stored number, or the default.</returns>
        public static int GetIntProperty(string name, int defaultValue)
        {
            return Convert.ToInt32(GetProperty(name, defaultValue), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads every stored setting; none when the file does not exist yet.
        /// </summary>
        private static Dictionary<string, string> ReadSettings()
        {
            Dictionary<string, string> settings = new Dictionary<string, string>();
            if (File.Exists(_settingsFile))
            {
                foreach (string line in File.ReadAllLines(_settingsFile))
                {
                    int separator = line.IndexOf('=');
                    settings[line.Substring(0, separator)] = line.Substring(separator + 1);
                }
            }
            return settings;
        }
    }
}
