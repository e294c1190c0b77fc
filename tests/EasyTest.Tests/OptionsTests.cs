/*
 * Checks that Options stores each setting in the registry, reads it back, and gives its default
 * again once the setting is deleted. It also covers the target-format bit mask and the settings
 * kept per drive and per webcam model. Every test starts by deleting
 * HKEY_CURRENT_USER\Software\EasyAudioCopy. The assembly attribute turns off parallel runs because
 * the tests in this file and in GD3Tests share that key and the static Options state.
 */
using System.Collections.Generic;
using EasyTest;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EasyTest.Tests
{
    public class OptionsTests
    {
        public OptionsTests()
        {
            // xUnit creates a new instance for every test, so this runs before each one. The false
            // argument lets the call pass when the key is already missing.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\EasyAudioCopy", false);
        }

        [Fact]
        public void WhatOKSavesReadsBack()
        {
            // These are the same setter calls a window makes on OK. Each value read back must
            // equal what was set.
            Options.FilenameScheme = @"%artist%\%title%";
            Options.AddToWMP = false;
            Options.JPEGQuality = 55;
            Options.TargetFormats = new List<_CompressionFormats> { _CompressionFormats.Format_MP3, _CompressionFormats.Format_WAV };

            Assert.Equal(@"%artist%\%title%", Options.FilenameScheme);
            Assert.False(Options.AddToWMP);
            Assert.Equal(55, Options.JPEGQuality);
            Assert.Equal(new List<_CompressionFormats> { _CompressionFormats.Format_MP3, _CompressionFormats.Format_WAV }, Options.TargetFormats);
        }

        // Every option that the windows save, in the order of their Delete calls.
        private static object[] ReadAll()
        {
            // TargetFormats is joined into one string so that this entry compares by content, both
            // in the loop that expects a change and in the final equality check.
            return new object[]
            {
                Options.UsedLanguageCode, Options.AlwaysImageExtraction, Options.OfferImageExtraction,
                Options.AllowTrackSelection, Options.HideHelpTexts, Options.EjectCDAfterExtraction,
                Options.DeferExtractionAfterCorrection, Options.AddToITunes, Options.AddToWMP,
                Options.WaitTimeout, Options.JPEGQuality, Options.ImageFilenameScheme, Options.FilenameScheme,
                Options.ReplaceSpacesByUnderscores, string.Join(",", Options.TargetFormats), Options.TargetPathMP3,
                Options.TargetPathFlac, Options.TargetPathWAV, Options.MP3EncoderOptions, Options.FlacEncoderOptions,
                Options.CreateCUEOnTrackExtraction, Options.UseUTF8CUESheets, Options.CreatePlaylist,
                Options.ShowMirrored, Options.TempPath, Options.GraphicCache
            };
        }

        // The Delete calls of "Reset all settings", as both windows make them.
        private static void ResetAllSettings()
        {
            Options.DeleteUsedLanguageCode();
            Options.DeleteAlwaysImageExtraction();
            Options.DeleteOfferImageExtraction();
            Options.DeleteAllowTrackSelection();
            Options.DeleteHideHelpTexts();
            Options.DeleteEjectCDAfterExtraction();
            Options.DeleteDeferExtractionAfterCorrection();
            Options.DeleteAddToITunes();
            Options.DeleteAddToWMP();
            Options.DeleteWaitTimeout();
            Options.DeleteJPEGQuality();
            Options.DeleteImageFilenameScheme();
            Options.DeleteFilenameScheme();
            Options.DeleteReplaceSpacesByUnderscores();
            Options.DeleteTargetFormats();
            Options.DeleteTargetPathMP3();
            Options.DeleteTargetPathFlac();
            Options.DeleteTargetPathWAV();
            Options.DeleteMP3EncoderOptions();
            Options.DeleteFlacEncoderOptions();
            Options.DeleteCreateCUEOnTrackExtraction();
            Options.DeleteUseUTF8CUESheets();
            Options.DeleteCreatePlaylist();
            Options.DeleteShowMirrored();
            Options.DeleteTempPath();
            Options.DeleteGraphicCache();
        }

        [Fact]
        public void ResetAllSettingsBringsEveryDefaultBack()
        {
            // Nothing is stored yet, as on a new profile: resetting then changes nothing.
            ResetAllSettings();
            // With nothing stored, every getter returns its default. These become the values that
            // the second reset must bring back.
            object[] defaults = ReadAll();

            // Each value here must differ from its default, which the loop below checks. If one
            // matched its default, the reset check would prove nothing for that option.
            Options.UsedLanguageCode = "xx";
            Options.AlwaysImageExtraction = true;
            Options.OfferImageExtraction = true;
            Options.AllowTrackSelection = false;
            Options.HideHelpTexts = true;
            Options.EjectCDAfterExtraction = true;
            Options.DeferExtractionAfterCorrection = true;
            Options.AddToITunes = true;
            Options.AddToWMP = false;
            Options.WaitTimeout = 5;
            Options.JPEGQuality = 50;
            Options.ImageFilenameScheme = "image";
            Options.FilenameScheme = "track";
            Options.ReplaceSpacesByUnderscores = true;
            Options.TargetFormats = new List<_CompressionFormats> { _CompressionFormats.Format_Flac };
            Options.TargetPathMP3 = "mp3";
            Options.TargetPathFlac = "flac";
            Options.TargetPathWAV = "wav";
            Options.MP3EncoderOptions = "-V0";
            Options.FlacEncoderOptions = "-8";
            Options.CreateCUEOnTrackExtraction = true;
            Options.UseUTF8CUESheets = true;
            Options.CreatePlaylist = true;
            Options.ShowMirrored = false;
            Options.TempPath = "temp";
            Options.GraphicCache = "cache";
            object[] changed = ReadAll();
            for (int i = 0; i < defaults.Length; i++)
                Assert.NotEqual(defaults[i], changed[i]);

            // Deleting removes each stored value, so the getters fall back to the same defaults
            // that were read on the empty profile.
            ResetAllSettings();

            Assert.Equal(defaults, ReadAll());
            // A deleted value counts as not stored, and not merely as equal to its default.
            Assert.False(Options.UsedLanguageCodeExists);
        }

        [Fact]
        public void TargetFormatsAreOneBitMask()
        {
            // The raw mask 5 is 1 + 4, so it reads back as MP3 then WAV. The list follows the
            // enum's bit order.
            RegistryHelper.SetRegistryValue("TargetFormats", 5);
            Assert.Equal(new List<_CompressionFormats> { _CompressionFormats.Format_MP3, _CompressionFormats.Format_WAV }, Options.TargetFormats);

            // WAV, Flac and WAV give 4 | 2 = 6. The repeated WAV sets a bit that is already set,
            // so it adds nothing.
            Options.TargetFormats = new List<_CompressionFormats> { _CompressionFormats.Format_WAV, _CompressionFormats.Format_Flac, _CompressionFormats.Format_WAV };
            Assert.Equal(6, RegistryHelper.GetRegistryValue("TargetFormats", 0));

            // An empty list is still stored, as mask 0. It therefore exists and reads back as
            // empty rather than as the default.
            Options.TargetFormats = new List<_CompressionFormats>();
            Assert.True(Options.TargetFormatsExists);
            Assert.Empty(Options.TargetFormats);
        }

        [Fact]
        public void DriveSettingsAreKeptPerDrive()
        {
            // Each drive's values live under Drive\<drive>, so a setting stored for DriveA leaves
            // DriveB with nothing stored and its getters at their defaults.
            Assert.False(Options.DriveBCDModeExists("DriveA"));
            Options.SetDriveBCDMode("DriveA", false);
            Options.SetDriveCache("DriveA", 3);

            Assert.True(Options.DriveBCDModeExists("DriveA"));
            Assert.Equal(3, Options.GetDriveCache("DriveA"));
            Assert.False(Options.DriveBCDModeExists("DriveB"));
            Assert.Equal(0, Options.GetDriveCache("DriveB"));
            // RegistryHelper splits the name at its last backslash, so the cache lands as value
            // Cache under subkey Drive\DriveA.
            using (RegistryKey drive = Registry.CurrentUser.OpenSubKey(@"Software\EasyAudioCopy\Drive\DriveA"))
                Assert.Equal(3, drive.GetValue("Cache"));
        }

        [Fact]
        public void WebcamSettingsAreKeptPerModel()
        {
            // WebcamDevice is static state that later tests also see, so the device is saved here
            // and restored in the finally block.
            Webcam device = Options.WebcamDevice;
            try
            {
                Options.WebcamDevice = new Webcam { WebcamModel = "CamA" };
                Options.ShowMirrored = false;
                Options.WebcamFocusMode = WebcamMode.Focus_Disable;

                // Nothing is stored for CamB, so ShowMirrored shows its default true. With no
                // stored focus mode, the mode follows HasAutofocus: Focus_Disable without
                // autofocus and Focus_Auto with it.
                Options.WebcamDevice = new Webcam { WebcamModel = "CamB", HasAutofocus = false };
                Assert.True(Options.ShowMirrored);
                Assert.False(Options.WebcamFocusModeExists);
                Assert.Equal(WebcamMode.Focus_Disable, Options.WebcamFocusMode);
                Options.WebcamDevice.HasAutofocus = true;
                Assert.Equal(WebcamMode.Focus_Auto, Options.WebcamFocusMode);

                // Switching back to CamA restores its stored values, which shows that they were
                // kept under CamA's own key.
                Options.WebcamDevice = new Webcam { WebcamModel = "CamA" };
                Assert.False(Options.ShowMirrored);
                Assert.Equal(WebcamMode.Focus_Disable, Options.WebcamFocusMode);
                // The false mirror setting is stored as the DWORD 0 under Webcam\CamA.
                using (RegistryKey cam = Registry.CurrentUser.OpenSubKey(@"Software\EasyAudioCopy\Webcam\CamA"))
                    Assert.Equal(0, cam.GetValue("ShowMirrored"));
            }
            finally
            {
                // Restoring the device keeps later tests from reading the model set in this test.
                Options.WebcamDevice = device;
            }
        }

        [Fact]
        public void LanguagesHoldEnglish()
        {
            // GetLanguages always adds English from the neutral resources, whatever culture
            // folders exist beside the program.
            Assert.Equal("English", LanguageDetection.GetLanguages()["en"]);
        }
    }
}
