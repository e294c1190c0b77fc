using System;
using Microsoft.Win32;

namespace EasyTest
{
    /// <summary>
    /// Keeps the settings under HKEY_CURRENT_USER\Software\EasyAudioCopy. In a name with
    /// backslashes, such as "Drive\&lt;drive&gt;\BCDMode", the parts before the last backslash are
    /// subkeys and the last part is the value name. Bools and ints are stored as DWORDs.
    /// </summary>
    public static class RegistryHelper
    {
        private const string m_root = @"Software\EasyAudioCopy";

        /// <summary>
        /// Opens the key that holds the named value and leaves only the value name in name. Without
        /// create, a missing key gives null.
        /// </summary>
        private static RegistryKey OpenKey(ref string name, bool create)
        {
            string path = m_root;
            int split = name.LastIndexOf('\\');
            if (split >= 0)
            {
                path += @"\" + name.Substring(0, split);
                name = name.Substring(split + 1);
            }
            return create ? Registry.CurrentUser.CreateSubKey(path) : Registry.CurrentUser.OpenSubKey(path, true);
        }

        private static object GetValue(string name)
        {
            using (RegistryKey key = OpenKey(ref name, false))
            {
                return key == null ? null : key.GetValue(name);
            }
        }

        private static void SetValue(string name, object value, RegistryValueKind kind)
        {
            using (RegistryKey key = OpenKey(ref name, true))
            {
                key.SetValue(name, value, kind);
            }
        }

        public static string GetRegistryValue(string name, string defaultValue)
        {
            object value = GetValue(name);
            return value == null ? defaultValue : value.ToString();
        }

        public static bool GetRegistryValue(string name, bool defaultValue)
        {
            object value = GetValue(name);
            return value == null ? defaultValue : Convert.ToInt32(value) != 0;
        }

        public static int GetRegistryValue(string name, int defaultValue)
        {
            object value = GetValue(name);
            return value == null ? defaultValue : Convert.ToInt32(value);
        }

        public static void SetRegistryValue(string name, string value)
        {
            SetValue(name, value, RegistryValueKind.String);
        }

        public static void SetRegistryValue(string name, bool value)
        {
            SetValue(name, value ? 1 : 0, RegistryValueKind.DWord);
        }

        public static void SetRegistryValue(string name, int value)
        {
            SetValue(name, value, RegistryValueKind.DWord);
        }

        /// <summary>
        /// Removes the stored value, so its getter gives the default again. Nothing stored is fine.
        /// </summary>
        public static void DeleteRegistryKey(string name)
        {
            using (RegistryKey key = OpenKey(ref name, false))
            {
                if (key != null)
                    key.DeleteValue(name, false);
            }
        }

        public static bool RegistryValueExists(string name)
        {
            return GetValue(name) != null;
        }
    }
}
