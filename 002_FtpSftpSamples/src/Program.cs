using System;
using System.Globalization;
using System.Reflection;

namespace FtpSftpSamples
{
    /// <summary>
    /// Sets LoginInfo going: loads the stored settings, applies the arguments, saves them and
    /// shows what a later load restores.
    /// </summary>
    class Program
    {
        /// <summary>
        /// Loads the settings, sets each Name=Value argument on the LoginInfo property of that
        /// name, saves them, then prints every setting as LoadConfig restores it.
        /// </summary>
        /// <param name="args">Settings as Name=Value, e.g. FtpPort=2121.</param>
        static void Main(string[] args)
        {
            LoginInfo info = LoginInfo.LoadConfig();
            foreach (string arg in args)
            {
                int separator = arg.IndexOf('=');
                PropertyInfo property = typeof(LoginInfo).GetProperty(arg.Substring(0, separator));
                string text = arg.Substring(separator + 1);
                if (property.PropertyType.IsEnum)
                {
                    property.SetValue(info, Enum.Parse(property.PropertyType, text));
                }
                else
                {
                    property.SetValue(info, Convert.ChangeType(text, property.PropertyType, CultureInfo.InvariantCulture));
                }
            }
            info.SaveConfig();

            LoginInfo restored = LoginInfo.LoadConfig();
            foreach (PropertyInfo property in typeof(LoginInfo).GetProperties())
            {
                Console.WriteLine("{0}={1}", property.Name, property.GetValue(restored));
            }
        }
    }
}
