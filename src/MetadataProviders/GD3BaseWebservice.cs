/*
 * Stores a GD3 username and an encrypted password under the current user's registry, and checks
 * credentials against the GD3 web service. The password property encrypts text with one shared
 * static Rijndael instance, set up once by the static constructor, and decrypts it again when
 * read. The username is stored as plain text. GetConfiguration combines both stored values with
 * the license options to choose how lookups authenticate. CheckConnection turns a
 * remaining-lookups call into a ConnectionResult. Registry failures are swallowed, so readers get
 * empty strings instead of exceptions.
 */
#region Using Directives

using System;
using System.IO;
using Microsoft.Win32;
using System.Security.Cryptography;

#endregion

namespace MetadataProviders
{
    public static class GD3BaseWebservice
    {
        public enum ConnectionResult
        {
            OK=0,
            NoConnectionConfigured,
            WrongCredentials,
            BadLicenseCode,
            ExceededLimit,
            OtherProblem
        }

        public enum GD3SelectedType
        {
            Credentials=0,
            LicenseCode=1,
            NoGD3=2
        }
        
        #region Registry Manipulation
        private static RijndaelManaged m_encryption = null;
        private static byte[] m_encryption_key = null;
        private static byte[] m_iv = null;
        private const string regsubkey = @"Software\GD3MetadataPlugin\";

        /// <summary>
        /// Runs once before any member is used, so both password accessors share one algorithm. Its
        /// 32-byte key matches the 256-bit KeySize, and its 16-byte IV matches the default 128-bit
        /// block size.
        /// </summary>
        static GD3BaseWebservice()
        {
            // Placeholder key material (32 bytes)
            m_encryption_key = new byte[32];

            // Placeholder initialization vector (16 bytes)
            m_iv = new byte[16];

            //Setup up the encryption method
            m_encryption = new RijndaelManaged();
            m_encryption.KeySize = 256;
            m_encryption.Key = m_encryption_key;
            m_encryption.IV = m_iv;
        }
            
        /// <summary>
        /// Reads and writes the GD3Password registry value as encrypted bytes. A missing subkey, a
        /// missing value, or bytes that fail to decrypt all end in the catch and yield an empty
        /// string.
        /// </summary>
        public static string StoredGD3Password
        {
            get
            {
                try
                {
                    using (RegistryKey key = Registry.CurrentUser.OpenSubKey(regsubkey ,true))
                    {
                        MemoryStream ms = new MemoryStream((byte[])key.GetValue("GD3Password"));

                        ICryptoTransform decryptor = m_encryption.CreateDecryptor();

                        using (StreamReader reader = new StreamReader(new CryptoStream(ms, decryptor, CryptoStreamMode.Read)))
                            return reader.ReadToEnd();
                    }
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set
            {
                try
                {
                    MemoryStream ms = new MemoryStream();

                    ICryptoTransform encryptor = m_encryption.CreateEncryptor();

                    CryptoStream cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write);

                    using (StreamWriter w = new StreamWriter(cs))
                    {
                        w.Write(value);
                        w.Flush();
                        // Pads and writes the last block into ms. ToArray still works after
                        // disposing the writer closes the underlying streams.
                        cs.FlushFinalBlock();
                    }

                    // Reached only when encryption succeeded, so a failed encryption leaves any
                    // earlier stored value in place.
                    using (RegistryKey key = Registry.CurrentUser.CreateSubKey(regsubkey))
                        key.SetValue("GD3Password", ms.ToArray());
                }
                catch (Exception)
                {
                }
            }
        }

        public static string StoredGD3Username
        {
            get
            {
                try
                {
                    // OpenSubKey returns null when the subkey is missing. The resulting exception,
                    // or a non-string value failing the cast, is caught below.
                    using (RegistryKey key = Registry.CurrentUser.OpenSubKey(regsubkey))
                        return (string)key.GetValue("GD3Username", "");
                }
                catch
                {
                    return "";
                }
            }
            set
            {
                try
                {
                    using (RegistryKey key = Registry.CurrentUser.CreateSubKey(regsubkey))
                        key.SetValue("GD3Username", value);
                }
                catch
                {
                }
            }
        }
        #endregion

        #region HandlingGD3Functions

        /// <summary>
        /// Stored credentials win only when both are non-blank. For example, a saved username with
        /// a blank password falls through to the license check. With no license key either, the
        /// result is still Credentials.
        /// </summary>
        public static GD3SelectedType GetConfiguration()
        {
            string gd3Pwd = StoredGD3Password;
            string gd3User = StoredGD3Username;
            string sLicense = EasyTest.Options.LicenseKey;
            string sOLic = EasyTest.Options.OrigLicenseKey;

            if (!string.IsNullOrWhiteSpace(gd3Pwd) && !string.IsNullOrWhiteSpace(gd3User))
                return GD3SelectedType.Credentials;

            if (!string.IsNullOrWhiteSpace(sLicense))
                return GD3SelectedType.LicenseCode;

            return GD3SelectedType.Credentials;

        }

        /// <summary>
        /// Returns NoConnectionConfigured without contacting the service when either argument is
        /// blank.
        /// </summary>
        public static ConnectionResult CheckConnection(string eacUser, string eacPassword)
        {
            EasyTest.GD3Web.GD3 ws = new EasyTest.GD3Web.GD3();
            EasyTest.GD3Web.AuthHeader authHeader = new EasyTest.GD3Web.AuthHeader();

            if (!String.IsNullOrWhiteSpace(eacPassword) && !String.IsNullOrWhiteSpace(eacUser))
            {
                authHeader.Password = eacPassword;
                authHeader.Username = eacUser;
                authHeader.ProductCode = "EACCDRipper";
            }
            else
            {
                return ConnectionResult.NoConnectionConfigured;
            }

            ws.AuthHeaderValue = authHeader;

            try
            {
                int remainingLookups = ws.GetNumberOfLookupsRemaining();

                // A count of zero or less leaves the try normally and ends as OtherProblem.
                if (remainingLookups > 0)
                    return ConnectionResult.OK;
            }
            catch (Exception ex)
            {
                // Classifies failures by case-sensitive substrings of the exception message. An
                // error matching none of them also becomes OtherProblem.
                if (ex.Message.Contains("username") || ex.Message.Contains("password"))
                    return ConnectionResult.WrongCredentials;

                if (ex.Message.Contains("Exceeded"))
                    return ConnectionResult.ExceededLimit;
            }

            return ConnectionResult.OtherProblem;
        }
        
        #endregion
    }
}
