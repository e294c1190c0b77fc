using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace EasyTest
{
    public class LanguageIdentifier
    {
        /// <summary>
        /// The two-letter ISO code of the language.
        /// </summary>
        public string _ShortName;

        public LanguageIdentifier(CultureInfo culture)
        {
            _ShortName = culture.TwoLetterISOLanguageName;
        }
    }

    public static class Languages
    {
        /// <summary>
        /// The UI language of the operating system.
        /// </summary>
        public static LanguageIdentifier NativeOSLanguage
        {
            get
            {
                return new LanguageIdentifier(CultureInfo.InstalledUICulture);
            }
        }
    }

    public static class LanguageDetection
    {
        /// <summary>
        /// Maps the two-letter code of each language the program's resources exist in to its
        /// display name. English is the neutral resources built into the program; every other
        /// language is a culture folder beside the program that holds the program's satellite
        /// resource assembly.
        /// </summary>
        public static Dictionary<string, string> GetLanguages()
        {
            Dictionary<string, string> languages = new Dictionary<string, string>();
            CultureInfo english = new CultureInfo("en");
            languages[english.TwoLetterISOLanguageName] = english.NativeName;

            string satellite = (Assembly.GetEntryAssembly() ?? typeof(LanguageDetection).Assembly).GetName().Name + ".resources.dll";
            foreach (string folder in Directory.GetDirectories(AppDomain.CurrentDomain.BaseDirectory))
            {
                if (!File.Exists(Path.Combine(folder, satellite)))
                    continue;
                try
                {
                    CultureInfo culture = new CultureInfo(Path.GetFileName(folder));
                    languages[culture.TwoLetterISOLanguageName] = culture.NativeName;
                }
                catch (CultureNotFoundException)
                {
                    // A folder that is not named after a culture holds no translation.
                }
            }
            return languages;
        }
    }
}
