/*
 * Tests the stored GD3 login and the connection check. The connection test runs against a local
 * SOAP server from GD3Server.Program, which reads its accounts from a temporary file.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using EasyTest;
using MetadataProviders;
using Microsoft.Win32;
using Xunit;

namespace EasyTest.Tests
{
    public class GD3Tests
    {
        /// <summary>
        /// This runs before each test and clears the stored login and the EasyAudioCopy key.
        /// </summary>
        public GD3Tests()
        {
            GD3BaseWebservice.StoredGD3Username = "";
            GD3BaseWebservice.StoredGD3Password = "";
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\EasyAudioCopy", false);
        }

        [Fact]
        public void StoredLoginReadsBackWithPasswordEncrypted()
        {
            GD3BaseWebservice.StoredGD3Username = "alice";
            GD3BaseWebservice.StoredGD3Password = "secret";

            Assert.Equal("alice", GD3BaseWebservice.StoredGD3Username);
            Assert.Equal("secret", GD3BaseWebservice.StoredGD3Password);
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\GD3MetadataPlugin"))
            {
                // The password is read raw from its own key. The test requires only that the
                // stored bytes differ from the plain UTF-8 bytes while the getter still returns
                // the plain text.
                byte[] stored = (byte[])key.GetValue("GD3Password");
                Assert.NotEqual(Encoding.UTF8.GetBytes("secret"), stored);
            }
        }

        [Fact]
        public void ConfigurationFollowsWhatIsStored()
        {
            Options.LicenseKey = "KEY";
            GD3BaseWebservice.StoredGD3Username = "alice";
            // A license key with a user name but no password counts as license-code setup. Adding
            // the password switches the setup to credentials.
            Assert.Equal(GD3BaseWebservice.GD3SelectedType.LicenseCode, GD3BaseWebservice.GetConfiguration());

            GD3BaseWebservice.StoredGD3Password = "secret";
            Assert.Equal(GD3BaseWebservice.GD3SelectedType.Credentials, GD3BaseWebservice.GetConfiguration());
        }

        [Fact]
        public void CheckConnectionAsksTheService()
        {
            string accounts = Path.GetTempFileName();
            File.WriteAllLines(accounts, new[] { "alice,secret,25", "bob,pass,0" });
            // The server listens on the port of the client's configured URL, so CheckConnection
            // reaches it unchanged.
            HttpListener server = GD3Server.Program.Start(new Uri(new EasyTest.GD3Web.GD3().Url).Port, accounts);
            try
            {
                // This account has 25 lookups left, so the server answers 200. Wrong logins get
                // one fault and a zero-lookup account gets another, and each maps to its own
                // result.
                Assert.Equal(GD3BaseWebservice.ConnectionResult.OK, GD3BaseWebservice.CheckConnection("alice", "secret"));
                Assert.Equal(GD3BaseWebservice.ConnectionResult.WrongCredentials, GD3BaseWebservice.CheckConnection("alice", "wrong"));
                Assert.Equal(GD3BaseWebservice.ConnectionResult.WrongCredentials, GD3BaseWebservice.CheckConnection("carol", "secret"));
                Assert.Equal(GD3BaseWebservice.ConnectionResult.ExceededLimit, GD3BaseWebservice.CheckConnection("bob", "pass"));
                Assert.Equal(GD3BaseWebservice.ConnectionResult.NoConnectionConfigured, GD3BaseWebservice.CheckConnection("alice", " "));
            }
            finally
            {
                server.Close();
                File.Delete(accounts);
            }
            // Once the listener is closed, nothing answers, and the check reports OtherProblem.
            Assert.Equal(GD3BaseWebservice.ConnectionResult.OtherProblem, GD3BaseWebservice.CheckConnection("alice", "secret"));
        }
    }
}
