/*
 * Gathers process-wide helpers: Win32 INI reading and writing, the web service URL, data and image
 * paths, and a cache of loaded images. ExePath, the URL and the images are computed once and kept
 * in static fields, and all the paths are built from ExePath.
 */
namespace TalsaTo
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;

    public class Utils
    {
        private static string exePath = null;
        private static string webServiceUrl = null;

        /// <summary>
        /// Win32 INI functions with ANSI string marshaling; the reader copies at most size minus
        /// one characters plus a terminator.
        /// </summary>
        [DllImport("kernel32", CharSet=CharSet.Ansi)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
        [DllImport("kernel32", CharSet=CharSet.Ansi)]
        public static extern bool TerminateProcess(IntPtr hProcess, uint exitCode);
        [DllImport("kernel32", CharSet=CharSet.Ansi)]
        public static extern IntPtr GetCurrentProcess();
        [DllImport("kernel32", CharSet=CharSet.Ansi)]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        /// <summary>
        /// dwVolume holds the left channel volume in its low word and the right in its high word,
        /// each 0 to 0xFFFF.
        /// </summary>
        [DllImport("winmm.dll")]
        public static extern int waveOutSetVolume(IntPtr hwo, uint dwVolume);

        public static string LUNA_WEB_SERVICE_URL
        {
            get
            {
                // Read once on first access; a later change to WebService.ini is not seen until
                // the process restarts.
                if (webServiceUrl == null)
                {
                    webServiceUrl = GetWSURL();
                }
                return webServiceUrl;
            }
        }

        public static IFormatProvider US_NUMBER_STYLE
        {
            get
            {
                return new CultureInfo("en-US");
            }
        }

        public static string ExePath
        {
            get
            {
                // Captures the working directory at first access; later changes of the current
                // directory do not move the data or image paths.
                if (exePath == null)
                {
                    exePath = Directory.GetCurrentDirectory();
                }
                return exePath;
            }
        }

        public static void IniWriteValue(string Section, string Key, string Value, string iniPath)
        {
            WritePrivateProfileString(Section, Key, Value, iniPath);
        }

        public static string IniReadValue(string Section, string Key, string IniPath)
        {
            StringBuilder temp = new StringBuilder(255);
            // A missing key or file gives the empty default, and longer values are cut to 254
            // characters by the 255-character buffer.
            GetPrivateProfileString(Section, Key, "", temp, 255, IniPath);
            return temp.ToString();
        }

        public static bool IniReadBoolean(string Section, string Key, string IniPath)
        {
            StringBuilder temp = new StringBuilder(255);
            GetPrivateProfileString(Section, Key, "", temp, 255, IniPath);
            if (temp.ToString() != "")
            {
                // Only an empty value or exactly "0" reads as false, so "false" or "no" reads as
                // true.
                if (temp.ToString() == "0")
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        public static string GetIniPath()
        {
            // Data sits in the parent of ExePath, next to it rather than inside it.
            return (Directory.GetParent(ExePath) + @"\Data\");
        }

        private static string GetWSIniPath()
        {
            // A working directory of C:\Game\Bin gives C:\Game\Data\WebService.ini.
            return (Directory.GetParent(ExePath).FullName + @"\Data\WebService.ini");
        }

        private static string GetWSURL()
        {
            string defaultUrl = "http://203.0.113.10/GameWebService.asmx";
            string url = IniReadValue("WEBSERVICE", "URL", GetWSIniPath());
            // An empty URL, from a missing file, section or key, falls back to the built-in
            // address.
            if (url.Length == 0)
            {
                return defaultUrl;
            }
            return url;
        }

        public static string GetImageFilePath(string libName, string name)
        {
            string imageDir = string.Format(@"{0}\Images\{1}", ExePath, libName);
            return string.Format(@"{0}\{1}", imageDir, name);
        }

        public static Image GetImage(string libName, string name)
        {
            // The cache is keyed by library and file name, so the same name in two libraries gives
            // each its own image. Callers share the cached instance.
            string key = string.Format(@"{0}\{1}", libName, name);
            if (imageBank.ContainsKey(key))
            {
                return imageBank[key];
            }
            string imageDir = string.Format(@"{0}\Images\{1}", ExePath, libName);
            string imagePath = string.Format(@"{0}\{1}", imageDir, name);
            // Only images that load are cached, so a missing file is checked again on each call.
            if (File.Exists(imagePath))
            {
                Image image = Image.FromFile(imagePath.Replace('\\', Path.DirectorySeparatorChar));
                imageBank.Add(key, image);
                return image;
            }
            // string.Format renders the null argument as empty, so this path is the library folder
            // followed by a separator.
            return Image.FromFile(string.Format(@"{0}\{1}", imageDir, null));
        }

        /// <summary>
        /// Entries are never removed, so cached images stay loaded for the life of the process.
        /// </summary>
        private static readonly Dictionary<string, Image> imageBank = new Dictionary<string, Image>();
    }
}
