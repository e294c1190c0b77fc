using System;
using System.IO;
using System.Reflection;

namespace EasyTest
{
    /// <summary>
    /// Facts about the running program: its version, its build date and its data folder.
    /// </summary>
    public static class KeyStorage
    {
        private static Assembly Program
        {
            get
            {
                return Assembly.GetEntryAssembly() ?? typeof(KeyStorage).Assembly;
            }
        }

        public static string _AssemblyVersion
        {
            get
            {
                return Program.GetName().Version.ToString();
            }
        }

        /// <summary>
        /// The build date is the last write time of the program's assembly file.
        /// </summary>
        public static DateTime _AssemblyDate
        {
            get
            {
                return File.GetLastWriteTime(Program.Location);
            }
        }

        /// <summary>
        /// The program's folder under the user's application data, named as TempPath names its
        /// folder. It is not created here.
        /// </summary>
        public static string AppDataPath
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "EasyAudioCopy");
            }
        }
    }
}
