/*
 * Runs a settings window that copies each stored Options value into its control when built, and
 * writes the controls back into Options only when OK is clicked. Cancel closes without writing,
 * and Reset deletes the stored options and opens a new instance of this window, which reads them
 * again. A second group of handlers manages the GD3 web service section: Window_Loaded loads the
 * stored mode and credentials, and the radio button handlers route through EnableGD3Fields to
 * switch which inputs are usable. Folder text boxes are checked against the file system on each
 * text change, which shows or hides a warning label beside them.
 */
using EasyTest.Resources;
using MetadataProviders;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

using System.Windows.Forms;
using System.Windows.Input;

namespace EasyTest
{
    public partial class MainWindow : Window
    {
        #region functions

        #region constructor

        /// <summary>
        /// Fills every control from Options and attaches the tooltips. InitializeComponent has to
        /// run first because it creates the named controls that the rest of the constructor writes
        /// to.
        /// </summary>
        public MainWindow()
        {
            this.InitializeComponent();
            // Reads the version from EasyAudioCopy.exe under Options.InstallPath and appends it to
            // the window title. Any failure, such as a missing file or a file that can't be loaded
            // as an assembly, is swallowed, and the title keeps whatever value it had before.
            try
            {
                FileVersionInfo info = FileVersionInfo.GetVersionInfo(Assembly.LoadFile(Path.Combine(Options.InstallPath, "EasyAudioCopy.exe")).Location);
                this.Title = Tool.WindowTitle + $" (Easy Audio Copy {info.FileVersion})";
            }
            catch { }

            // The dictionary is keyed by language code and holds the display name as its value.
            // The combo box only ever gets the display names, so OKButton_Click has to map the
            // selection back to a code by comparing values.
            Dictionary<string, string> langs = LanguageDetection.GetLanguages();
            foreach (KeyValuePair<string, string> kvp in langs)
            {
                this.Languages.Items.Add(kvp.Value);
            }
            // The indexer throws if the stored code is not a key in the dictionary. That exception
            // is swallowed, so the combo box is left with no selection. In that case
            // OKButton_Click finds no match and leaves UsedLanguageCode unchanged.
            try
            {
                Languages.SelectedItem = langs[Options.UsedLanguageCode];
            }
            catch { }
            this.AlwaysImage.IsChecked = Options.AlwaysImageExtraction;
            this.OfferImage.IsChecked = Options.OfferImageExtraction;
            // The checkbox shows the inverse of the stored option. OKButton_Click negates it again
            // when saving.
            this.DisableTrackSelection.IsChecked = !Options.AllowTrackSelection;
            this.HideHelpTexts.IsChecked = Options.HideHelpTexts;
            this.EjectCDAfterExtraction.IsChecked = Options.EjectCDAfterExtraction;
            this.DeferExtraction.IsChecked = Options.DeferExtractionAfterCorrection;
            this.AddToITunes.IsChecked = Options.AddToITunes;
            this.AddToWMP.IsChecked = Options.AddToWMP;
            // Both numbers are shown as plain text and parsed back with int.TryParse on OK.
            this.InternetTimeout.Text = Options.WaitTimeout.ToString();
            this.JPEGQuality.Text = Options.JPEGQuality.ToString();
            this.ImageScheme.Text = Options.ImageFilenameScheme;
            this.FilenameScheme.Text = Options.FilenameScheme;
            this.ReplaceSpaceUnderscore.IsChecked = Options.ReplaceSpacesByUnderscores;
            // Each format checkbox is ticked when its format is present in the stored
            // TargetFormats list. A list with none of the three formats leaves all three boxes
            // clear.
            this.ExtractToMP3.IsChecked = Options.TargetFormats.Contains(_CompressionFormats.Format_MP3);
            this.ExtractToFlac.IsChecked = Options.TargetFormats.Contains(_CompressionFormats.Format_Flac);
            this.ExtractToWAV.IsChecked = Options.TargetFormats.Contains(_CompressionFormats.Format_WAV);
            this.MP3TargetPath.Text = Options.TargetPathMP3;
            this.FlacTargetPath.Text = Options.TargetPathFlac;
            this.WAVTargetPath.Text = Options.TargetPathWAV;
            this.MP3EncodingOptions.Text = Options.MP3EncoderOptions;
            this.FlacEncodingOptions.Text = Options.FlacEncoderOptions;
            this.CreateTrackCUE.IsChecked = Options.CreateCUEOnTrackExtraction;
            this.CUEUTF8.IsChecked = Options.UseUTF8CUESheets;
            this.CreateM3U8.IsChecked = Options.CreatePlaylist;
            this.WebcamMirrored.IsChecked = Options.ShowMirrored;
            this.AudioFilesTempPath.Text = Options.TempPath;
            this.GUICacheFolder.Text = Options.GraphicCache;

            // Calls the two click handlers directly so that the dependent controls start with
            // enable states that match the loaded values. The handlers only read the checkboxes
            // and never use the sender, so passing null is harmless.
            DisableTrackSelection_Click(null, new RoutedEventArgs());
            OfferImage_Click(null, new RoutedEventArgs());

            // Initialize Tool tip texts with descriptions from the localization resource files
            AddToolTip(Languages, Tool.UsedLanguageDesc, Tool.UsedLanguageHelp);
            AddToolTip(AlwaysImage, Tool.AlwaysImageDesc, Tool.AlwaysImageHelp);
            AddToolTip(OfferImage, Tool.OfferImageDesc, Tool.OfferImageHelp);
            AddToolTip(DisableTrackSelection, Tool.DisableTrackSelectionDesc, Tool.DisableTrackSelectionHelp);
            AddToolTip(HideHelpTexts, Tool.HideHelpTextsDesc, Tool.HideHelpTextsHelp);
            AddToolTip(EjectCDAfterExtraction, Tool.EjectAfterExtractionDesc, Tool.EjectAfterExtractionHelp);
            AddToolTip(DeferExtraction, Tool.DeferExtractionDesc, Tool.DeferExtractionHelp);
            AddToolTip(AddToITunes, Tool.AddITunesDesc, Tool.AddITunesHelp);
            AddToolTip(AddToWMP, Tool.AddWMPDesc, Tool.AddWMPHelp);
            AddToolTip(InternetTimeout, Tool.QueryTimeoutDesc, Tool.QueryTimeoutHelp);
            AddToolTip(JPEGQuality, Tool.JPGQualityLevelDesc, Tool.JPGQualityLevelHelp);
            // The labels reuse the control's tooltip object, so hovering over either the label or
            // the control shows the same help.
            this.LabelJPGQuality.ToolTip = JPEGQuality.ToolTip;
            this.LabelTimeout.ToolTip = InternetTimeout.ToolTip;
            this.LabelLanguage.ToolTip = Languages.ToolTip;
            this.LabelSeconds.ToolTip = InternetTimeout.ToolTip;
            this.LabelPercent.ToolTip = JPEGQuality.ToolTip;

            // For these three controls the Name resource is used as the bold title and the Desc
            // resource as the body text.
            AddToolTip(CreateTrackCUE, Tool.CreateTrackCUEName, Tool.CreateTrackCUEDesc);
            AddToolTip(CUEUTF8, Tool.CUEUTF8Name, Tool.CUEUTF8Desc);
            AddToolTip(CreateM3U8, Tool.CreateM3U8Name, Tool.CreateM3U8Desc);
            AddToolTip(ImageScheme, Tool.ImageSchemeDesc, Tool.ImageSchemeHelp);
            AddToolTip(FilenameScheme, Tool.FilenameSchemeDesc, Tool.FilenameSchemeHelp);
            AddToolTip(ReplaceSpaceUnderscore, Tool.ReplaceSpacesDesc, Tool.ReplaceSpacesHelp);
            this.LabelImageScheme.ToolTip = ImageScheme.ToolTip;
            this.LabelFilenameScheme.ToolTip = FilenameScheme.ToolTip;

            AddToolTip(ExtractToMP3, Tool.ExtractMP3Desc, Tool.ExtractMP3Help);
            AddToolTip(ExtractToFlac, Tool.ExtractFlacDesc, Tool.ExtractFlacHelp);
            AddToolTip(ExtractToWAV, Tool.ExtractWAVDesc, Tool.ExtractWAVHelp);
            AddToolTip(MP3TargetPath, Tool.PathMP3Desc, Tool.PathMP3Help);
            AddToolTip(FlacTargetPath, Tool.PathFlacDesc, Tool.PathFlacHelp);
            AddToolTip(WAVTargetPath, Tool.PathWAVDesc, Tool.PathWAVHelp);
            this.MP3TargetPathLabel.ToolTip = MP3TargetPath.ToolTip;
            this.MP3TargetPathBrowse.ToolTip = MP3TargetPath.ToolTip;
            this.FlacTargetPathLabel.ToolTip = FlacTargetPath.ToolTip;
            this.FlacTargetPathBrowse.ToolTip = FlacTargetPath.ToolTip;
            this.WAVTargetPathLabel.ToolTip = WAVTargetPath.ToolTip;
            this.WAVTargetPathBrowse.ToolTip = WAVTargetPath.ToolTip;

            AddToolTip(MP3EncodingOptions, Tool.LAMEOptionsDesc, Tool.LAMEOptionsHelp);
            AddToolTip(FlacEncodingOptions, Tool.FlacOptionsDesc, Tool.FlacOptionsHelp);
            this.MP3EncodingOptionsLabel.ToolTip = MP3EncodingOptions.ToolTip;
            this.FlacEncodingOptionsLabel.ToolTip = FlacEncodingOptions.ToolTip;

            AddToolTip(WebcamMirrored, Tool.VideoMirroredDesc, Tool.VideoMirroredHelp);

            AddToolTip(AudioFilesTempPath, Tool.AudioTempDesc, Tool.AudioTempHelp);
            AddToolTip(GUICacheFolder, Tool.GUICacheDesc, Tool.GUICacheHelp);
            this.LabelAudioTemp.ToolTip = AudioFilesTempPath.ToolTip;
            this.ButtonAudioTemp.ToolTip = AudioFilesTempPath.ToolTip;
            this.LabelGUICache.ToolTip = GUICacheFolder.ToolTip;
            this.ButtonGUICache.ToolTip = GUICacheFolder.ToolTip;

            AddToolTip(ResetAllOptions, Tool.ResetAllSettingsDesc, Tool.ResetAllSettingsHelp);
        }

        #endregion
        #region helper function
        /// <summary>
        /// Builds the tooltip as a StackPanel 640 units wide, with the title as a bold line above
        /// the wrapped help text. The show duration is set to 20000 ms, which keeps long help texts
        /// visible for 20 seconds.
        /// </summary>
        private void AddToolTip(FrameworkElement elem, string title, string text)
        {
            StackPanel spanel = new StackPanel();
            spanel.Width = 640;
            System.Windows.Controls.TextBlock header = new System.Windows.Controls.TextBlock();
            header.FontWeight = System.Windows.FontWeights.Bold;
            header.Text = title;
            System.Windows.Controls.TextBlock content = new System.Windows.Controls.TextBlock();
            content.TextWrapping = System.Windows.TextWrapping.Wrap;
            content.Text = text;
            spanel.Children.Add(header);
            spanel.Children.Add(content);
            elem.ToolTip = spanel;
            ToolTipService.SetShowDuration(elem, 20000);
        }

        #endregion

        #region events
        /// <summary>
        /// Reads the stored GD3 mode and fills in the username, password and license fields. The
        /// text is assigned before a radio button is checked, so the Checked handler, which runs
        /// EnableGD3Fields, already sees the filled username and password when it decides whether
        /// the status button is enabled.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            MetadataProviders.GD3BaseWebservice.GD3SelectedType type = GD3BaseWebservice.GetConfiguration();

            GD3Pass.Text = GD3BaseWebservice.StoredGD3Password;
            GD3User.Text = GD3BaseWebservice.StoredGD3Username;
            GD3License.Text = Options.OrigLicenseKey;

            switch (type)
            {
                case GD3BaseWebservice.GD3SelectedType.Credentials:
                    GD3Password.IsChecked = true;
                    break;
                case GD3BaseWebservice.GD3SelectedType.LicenseCode:
                    EasyLicense.IsChecked = true;
                    break;
                // Any stored type other than the two listed falls back to credential mode.
                default:
                    GD3Password.IsChecked = true;
                    break;
            }
        }

        /// <summary>
        /// Directory.Exists returns false for an empty or malformed path. So a blank text box also
        /// shows the warning label.
        /// </summary>
        private void CheckPath(string path, System.Windows.Controls.Label error)
        {
            error.Visibility = Directory.Exists(path) ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// Shows a folder picker that starts at the current text. The ref string is overwritten
        /// only when the dialog returns OK and the chosen folder exists. Cancelling leaves the
        /// caller's original value in place.
        /// </summary>
        private void GetFolder(ref string orig)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.ShowNewFolderButton = true;
            dlg.RootFolder = System.Environment.SpecialFolder.MyComputer;
            dlg.Description = "Please select folder";
            dlg.SelectedPath = orig;
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (Directory.Exists(dlg.SelectedPath))
                    orig = dlg.SelectedPath;
            }
        }

        /// <summary>
        /// All five browse handlers follow the same pattern: read the box, let GetFolder possibly
        /// replace the value, then write it back. Writing the text back also raises the box's
        /// TextChanged, which refreshes the warning label.
        /// </summary>
        private void GUICache_Click(object sender, RoutedEventArgs e)
        {
            string orig = this.GUICacheFolder.Text;
            GetFolder(ref orig);
            this.GUICacheFolder.Text = orig;
        }

        private void AudioButton_Click(object sender, RoutedEventArgs e)
        {
            string orig = this.AudioFilesTempPath.Text;
            GetFolder(ref orig);
            this.AudioFilesTempPath.Text = orig;
        }

        /// <summary>
        /// DeferExtraction can only be changed while track selection is disabled.
        /// </summary>
        private void DisableTrackSelection_Click(object sender, RoutedEventArgs e)
        {
            this.DeferExtraction.IsEnabled = this.DisableTrackSelection.IsChecked.Value;
        }

        private void BrowseMP3Path_Click(object sender, RoutedEventArgs e)
        {
            string orig = this.MP3TargetPath.Text;
            GetFolder(ref orig);
            this.MP3TargetPath.Text = orig;
        }

        private void BrowseFlacPath_Click(object sender, RoutedEventArgs e)
        {
            string orig = this.FlacTargetPath.Text;
            GetFolder(ref orig);
            this.FlacTargetPath.Text = orig;
        }

        private void BrowseWAVPath_Click(object sender, RoutedEventArgs e)
        {
            string orig = this.WAVTargetPath.Text;
            GetFolder(ref orig);
            this.WAVTargetPath.Text = orig;
        }

        /// <summary>
        /// Copies every control value back into Options and then closes the window. Nothing is
        /// written before this point, so all edits made in the window take effect only here.
        /// </summary>
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // Finds the code whose display name matches the selection. If nothing is selected, no
            // entry matches and the stored code stays as it was.
            foreach (KeyValuePair<string, string> kvp in LanguageDetection.GetLanguages())
            {
                if ((string)Languages.SelectedItem == kvp.Value)
                {
                    Options.UsedLanguageCode = kvp.Key;
                }
            }
            Options.AlwaysImageExtraction = this.AlwaysImage.IsChecked.Value;
            Options.OfferImageExtraction = this.OfferImage.IsChecked.Value;
            Options.AllowTrackSelection = !this.DisableTrackSelection.IsChecked.Value;
            Options.HideHelpTexts = this.HideHelpTexts.IsChecked.Value;
            Options.EjectCDAfterExtraction = this.EjectCDAfterExtraction.IsChecked.Value;
            Options.DeferExtractionAfterCorrection = this.DeferExtraction.IsChecked.Value;
            Options.AddToITunes = this.AddToITunes.IsChecked.Value;
            Options.AddToWMP = this.AddToWMP.IsChecked.Value;
            int curInt;
            // A value that fails to parse, such as "abc", is skipped, and the previous WaitTimeout
            // or JPEGQuality is kept.
            if (int.TryParse(this.InternetTimeout.Text, out curInt))
            {
                Options.WaitTimeout = curInt;
            }
            if (int.TryParse(this.JPEGQuality.Text, out curInt))
            {
                Options.JPEGQuality = curInt;
            }

            // Only the fields for the GD3 mode currently selected are saved. In credential mode
            // the license key is left untouched, and in license mode the stored username and
            // password are left untouched. When neither radio button is checked, neither set is
            // saved.
            if (this.GD3Password.IsChecked.GetValueOrDefault())
            {
                GD3BaseWebservice.StoredGD3Password = this.GD3Pass.Text;
                GD3BaseWebservice.StoredGD3Username = this.GD3User.Text;
            }
            if (this.EasyLicense.IsChecked.GetValueOrDefault())
            {
                // The license text is written to both OrigLicenseKey and LicenseKey. Window_Loaded
                // reads the key back from OrigLicenseKey.
                Options.OrigLicenseKey = this.GD3License.Text;
                Options.LicenseKey = this.GD3License.Text;
            }

            Options.ImageFilenameScheme = this.ImageScheme.Text;
            Options.FilenameScheme = this.FilenameScheme.Text;
            Options.ReplaceSpacesByUnderscores = this.ReplaceSpaceUnderscore.IsChecked.Value;

            // The list is rebuilt from scratch in the fixed order MP3, Flac, WAV. For example,
            // ticking only WAV and MP3 stores the list [MP3, WAV]. With nothing ticked, an empty
            // list is stored.
            List<_CompressionFormats> formats = new List<_CompressionFormats>();
            if (this.ExtractToMP3.IsChecked.Value == true)
            {
                formats.Add(_CompressionFormats.Format_MP3);
            }
            if (this.ExtractToFlac.IsChecked.Value == true)
            {
                formats.Add(_CompressionFormats.Format_Flac);
            }
            if (this.ExtractToWAV.IsChecked.Value == true)
            {
                formats.Add(_CompressionFormats.Format_WAV);
            }
            Options.TargetFormats = formats;
            Options.TargetPathMP3 = this.MP3TargetPath.Text;
            Options.TargetPathFlac = this.FlacTargetPath.Text;
            Options.TargetPathWAV = this.WAVTargetPath.Text;
            Options.MP3EncoderOptions = this.MP3EncodingOptions.Text;
            Options.FlacEncoderOptions = this.FlacEncodingOptions.Text;
            Options.CreateCUEOnTrackExtraction = this.CreateTrackCUE.IsChecked.Value;
            Options.UseUTF8CUESheets = this.CUEUTF8.IsChecked.Value;
            Options.CreatePlaylist = this.CreateM3U8.IsChecked.Value;
            Options.ShowMirrored = this.WebcamMirrored.IsChecked.Value;
            Options.TempPath = this.AudioFilesTempPath.Text;
            Options.GraphicCache = this.GUICacheFolder.Text;
            this.Close();
        }

        /// <summary>
        /// Closes without copying anything, so all edits made in the window are discarded.
        /// </summary>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// AlwaysImage is enabled only while OfferImage is checked.
        /// </summary>
        private void OfferImage_Click(object sender, RoutedEventArgs e)
        {
            this.AlwaysImage.IsEnabled = this.OfferImage.IsChecked.Value;
        }

        /// <summary>
        /// After the user confirms, deletes each stored option listed here. It then opens a new
        /// MainWindow, whose constructor reads Options again and so shows the values as they are
        /// after the deletions. The new window is shown before this one closes. The GD3 credentials
        /// and the license key are not among the deleted options.
        /// </summary>
        private void ResetAllOptions_Click(object sender, RoutedEventArgs e)
        {
            if (System.Windows.MessageBox.Show(Tool.ResetAllDialogText, Tool.ResetAllDialogTitle, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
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
                MainWindow mw = new MainWindow();
                mw.Show();
                this.Close();
            }
        }

        /// <summary>
        /// Each path handler pairs one text box with its own warning label. The label is visible
        /// whenever the typed folder does not exist.
        /// </summary>
        private void MP3TargetPath_TextChanged(object sender, TextChangedEventArgs e)
        {
            CheckPath(this.MP3TargetPath.Text, this.MP3TargetPathNotExists);
        }

        private void FlacTargetPath_TextChanged(object sender, TextChangedEventArgs e)
        {
            CheckPath(this.FlacTargetPath.Text, this.FlacTargetPathNotExists);
        }

        private void WAVTargetPath_TextChanged(object sender, TextChangedEventArgs e)
        {
            CheckPath(this.WAVTargetPath.Text, this.WavTargetPathNotExists);
        }

        private void GUICacheFolder_TextChanged(object sender, TextChangedEventArgs e)
        {
            CheckPath(this.GUICacheFolder.Text, this.GuiCachePathNotExists);
        }

        private void AudioTempPath_TextChanged(object sender, TextChangedEventArgs e)
        {
            CheckPath(this.AudioFilesTempPath.Text, this.AudioTempPathNotExists);
        }

        /// <summary>
        /// UseShellExecute = true hands the link's URI to the shell, which opens it with the
        /// system's default handler. Without it, Process.Start would try to run the URI as an
        /// executable file.
        /// </summary>
        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo()
            {
                FileName = e.Uri.ToString(),
                UseShellExecute = true
            };
            Process.Start(startInfo);
        }

        /// <summary>
        /// Stands for the three GD3 radio choices that are passed to EnableGD3Fields.
        /// </summary>
        private enum GDType
        {
            Credentials,
            LicenseCode,
            NoGD3
        }

        /// <summary>
        /// Enables the username and password inputs only for Credentials. Every other value,
        /// including NoGD3, enables the license inputs instead. For example, NoGD3 leaves the
        /// license box editable and the credential boxes disabled.
        /// </summary>
        private void EnableGD3Fields(GDType actualType)
        {
            bool use_cred = actualType == GDType.Credentials;
            GD3User.IsEnabled = use_cred;
            GD3Pass.IsEnabled = use_cred;
            GD3UserLabel.IsEnabled = use_cred;
            GD3PassLabel.IsEnabled = use_cred;
            GD3LicenseLabel.IsEnabled = !use_cred;
            GD3License.IsEnabled = !use_cred;
            // Whether the status button is enabled depends on the GD3Password radio button's
            // actual state, not on actualType. It needs non-blank username and password text and
            // the credential radio button checked.
            if (string.IsNullOrWhiteSpace(GD3User.Text) || string.IsNullOrWhiteSpace(GD3Pass.Text) || GD3Password.IsChecked != true)
            {
                CheckGD3Status.IsEnabled = false;
                // Clears any earlier check result once the button becomes unusable, so a stale
                // message is not left on screen.
                CheckGD3StatusResult.Content = "";
            }
            else
            {
                CheckGD3Status.IsEnabled = true;
            }
        }

        private void GD3Password_Checked(object sender, RoutedEventArgs e)
        {
            EnableGD3Fields(GDType.Credentials);
        }

        private void EasyLicense_Checked(object sender, RoutedEventArgs e)
        {
            EnableGD3Fields(GDType.LicenseCode);
        }

        private void NoGD3_Checked(object sender, RoutedEventArgs e)
        {
            EnableGD3Fields(GDType.NoGD3);
        }

        /// <summary>
        /// Tests the username and password as currently typed in the boxes, not the stored ones, so
        /// values that have not been saved yet can be checked. Outside credential mode the result
        /// label is left empty.
        /// </summary>
        private void CheckGD3Status_Click(object sender, RoutedEventArgs e)
        {
            CheckGD3StatusResult.Content = "";
            GD3BaseWebservice.ConnectionResult result = GD3BaseWebservice.ConnectionResult.NoConnectionConfigured;
            if (GD3Password.IsChecked == true)
            {
                result = GD3BaseWebservice.CheckConnection(this.GD3User.Text, this.GD3Pass.Text);
                // The label shows the prefix followed by one localized message chosen by the
                // result. Any unlisted result falls into the default branch, which uses the
                // generic problem text.
                CheckGD3StatusResult.Content = Tool.GD3StatusPrefix;
                switch (result)
                {
                    case GD3BaseWebservice.ConnectionResult.OK:
                        CheckGD3StatusResult.Content += Tool.GD3StatusOK;
                        break;
                    case GD3BaseWebservice.ConnectionResult.NoConnectionConfigured:
                        CheckGD3StatusResult.Content += Tool.GD3NoConnectionConfigured;
                        break;
                    case GD3BaseWebservice.ConnectionResult.WrongCredentials:
                        CheckGD3StatusResult.Content += Tool.GD3WrongCredentials;
                        break;
                    case GD3BaseWebservice.ConnectionResult.ExceededLimit:
                        CheckGD3StatusResult.Content += Tool.GD3ExceededLimit;
                        break;
                    case GD3BaseWebservice.ConnectionResult.BadLicenseCode:
                        CheckGD3StatusResult.Content += Tool.GD3BadLicenseCode;
                        break;
                    default:
                        CheckGD3StatusResult.Content += Tool.GD3OtherProblem;
                        break;
                }
            }

        }

        /// <summary>
        /// Typing a username re-runs the enable logic, so the status button becomes usable as soon
        /// as both the username and password boxes are non-blank.
        /// </summary>
        private void GD3User_TextChanged(object sender, TextChangedEventArgs e)
        {
            EnableGD3Fields(GDType.Credentials);
        }

        /// <summary>
        /// Text input in the license box re-runs the enable logic in license mode, which also
        /// clears any earlier status result.
        /// </summary>
        private void GD3License_TextInput(object sender, TextCompositionEventArgs e)
        {
            EnableGD3Fields(GDType.LicenseCode);
        }
        #endregion

        #endregion
    }
}
