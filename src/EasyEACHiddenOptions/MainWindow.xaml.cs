/*
 * A WPF settings window that copies every stored option from EasyTest.Options into its matching
 * control, lets the user edit them, and writes them back only when OK is pressed. The constructor
 * sets the title from the installed executable's version, fills the language list, restores each
 * value, and calls two click handlers to match which checkboxes can be edited. It then attaches
 * rich tooltips, and many labels and buttons reuse the tooltip of the control beside them. Browse
 * buttons share GetFolder, which edits a string through ref. Cancel closes without writing
 * anything; Reset deletes each stored option, opens a fresh instance that reloads the values, and
 * closes this one.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using EasyTest;

namespace EasyEACHiddenOptions
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            // This must run first, because every named control used below is created by
            // InitializeComponent.
            InitializeComponent();

            // Any failure here, such as a missing executable or one that cannot be loaded, is
            // swallowed, so the Title keeps the value set by InitializeComponent.
            try
            {
                string ExePath = Path.Combine(EasyTest.Options.InstallPath, "EasyAudioCopy.exe");
                // The executable is loaded as an assembly only to get a resolved file location for
                // the version lookup on the next line.
                Assembly assem = Assembly.LoadFile(ExePath);
                // FileVersionInfo reads the Win32 version resource of the file, and its
                // FileVersion string is appended in parentheses after the localized window title.
                FileVersionInfo info = FileVersionInfo.GetVersionInfo(assem.Location);
                Title = EasyEACHiddenOptions.Resources.Tool.WindowTitle + " (Easy Audio Copy " + info.FileVersion + ")";
            }
            catch { }


            // Set up language list
            Dictionary<string, string> Languages = LanguageDetection.GetLanguages();
            // Only the dictionary values (display names) go into the combo box, in the
            // dictionary's enumeration order. The keys are the codes stored in UsedLanguageCode,
            // and OKButton_Click maps the selected name back to its key.
            foreach (KeyValuePair<string, string> Language in Languages)
            {
                this.Languages.Items.Add(Language.Value);
            }
            try
            {
                // The indexer throws if the stored code is not a key (or is null), and the catch
                // then leaves nothing selected. With no selection, OK leaves UsedLanguageCode
                // unchanged.
                this.Languages.SelectedItem = Languages[EasyTest.Options.UsedLanguageCode];
            }
            catch { }
            // Restore AlwaysImageExtraction
            this.AlwaysImage.IsChecked = EasyTest.Options.AlwaysImageExtraction;
            // Restore OfferImageExtraction
            this.OfferImage.IsChecked = EasyTest.Options.OfferImageExtraction;
            // Restore DisableTrackSelection
            this.DisableTrackSelection.IsChecked = !(EasyTest.Options.AllowTrackSelection);
            // Restore HideHelpTexts
            this.HideHelpTexts.IsChecked = EasyTest.Options.HideHelpTexts;
            // Restore EjectCDAfterExtraction
            this.EjectCDAfterExtraction.IsChecked = EasyTest.Options.EjectCDAfterExtraction;
            // Restore DeferExtractionAfterCorrection
            this.DeferExtraction.IsChecked = EasyTest.Options.DeferExtractionAfterCorrection;
            // Restore AddToITunes
            this.AddToITunes.IsChecked = EasyTest.Options.AddToITunes;
            // Restore AddToWMP
            this.AddToWMP.IsChecked = EasyTest.Options.AddToWMP;
            // Restore WaitTimeout
            this.InternetTimeout.Text = "" + EasyTest.Options.WaitTimeout;
            // Restore JPEGQuality
            this.JPEGQuality.Text = "" + EasyTest.Options.JPEGQuality;
            // Restore ImageFilenameScheme;
            this.ImageScheme.Text = EasyTest.Options.ImageFilenameScheme;
            // Restore FilenameScheme
            this.FilenameScheme.Text = EasyTest.Options.FilenameScheme;
            // Restore ReplaceSpacesByUnderscores
            this.ReplaceSpaceUnderscore.IsChecked = EasyTest.Options.ReplaceSpacesByUnderscores;
            // Restore TargetFormats
            this.ExtractToMP3.IsChecked = EasyTest.Options.TargetFormats.Contains(_CompressionFormats.Format_MP3);
            // Each format is tested on its own, so any combination of the three boxes, including
            // none, can come from the stored list.
            this.ExtractToFlac.IsChecked = EasyTest.Options.TargetFormats.Contains(_CompressionFormats.Format_Flac);
            this.ExtractToWAV.IsChecked = EasyTest.Options.TargetFormats.Contains(_CompressionFormats.Format_WAV);
            // Restore TargetPathMP3
            this.MP3TargetPath.Text = EasyTest.Options.TargetPathMP3;
            // Restore TargetPathFlac
            this.FlacTargetPath.Text = EasyTest.Options.TargetPathFlac;
            // Restore TargetPathWAV
            this.WAVTargetPath.Text = EasyTest.Options.TargetPathWAV;
            // Restore MP3EncoderOptions
            this.MP3EncodingOptions.Text = EasyTest.Options.MP3EncoderOptions;
            // Restore FlacEncoderOptions
            this.FlacEncodingOptions.Text = EasyTest.Options.FlacEncoderOptions;
            // Restore CreateCUEOnTrackExtraction
            this.CreateTrackCUE.IsChecked =  EasyTest.Options.CreateCUEOnTrackExtraction;
            // Restore UseUTF8CUESheets
            this.CUEUTF8.IsChecked = EasyTest.Options.UseUTF8CUESheets;
            // Restore CreateM3U8
            this.CreateM3U8.IsChecked = EasyTest.Options.CreatePlaylist;
            // Restore ShowMirrored
            this.WebcamMirrored.IsChecked = EasyTest.Options.ShowMirrored;
            // Restore TempPath
            this.AudioFilesTempPath.Text = EasyTest.Options.TempPath;
            // Restore GraphicCache
            this.GUICacheFolder.Text = EasyTest.Options.GraphicCache;

            // Fake click on DisableTrackSelection (to enable/disable the DeferExtraction checkbox accordingly)
            this.DisableTrackSelection_Click(null, new RoutedEventArgs());
            // Fake click on OfferImage (to enable/disable the AlwaysImage checkbox accordingly)
            this.OfferImage_Click(null, new RoutedEventArgs());

            // Add Tool tips
            this.AddToolTip(this.Languages, EasyEACHiddenOptions.Resources.Tool.UsedLanguageDesc, EasyEACHiddenOptions.Resources.Tool.UsedLanguageHelp);
            // The AddToolTip calls must come before the lines that copy a control's ToolTip to its
            // label, because those lines read the value these calls assign.
            this.AddToolTip(this.AlwaysImage, EasyEACHiddenOptions.Resources.Tool.AlwaysImageDesc, EasyEACHiddenOptions.Resources.Tool.AlwaysImageHelp);
            this.AddToolTip(this.OfferImage, EasyEACHiddenOptions.Resources.Tool.OfferImageDesc, EasyEACHiddenOptions.Resources.Tool.OfferImageHelp);
            this.AddToolTip(this.DisableTrackSelection, EasyEACHiddenOptions.Resources.Tool.DisableTrackSelectionDesc, EasyEACHiddenOptions.Resources.Tool.DisableTrackSelectionHelp);
            this.AddToolTip(this.HideHelpTexts, EasyEACHiddenOptions.Resources.Tool.HideHelpTextsDesc, EasyEACHiddenOptions.Resources.Tool.HideHelpTextsHelp);
            this.AddToolTip(this.EjectCDAfterExtraction, EasyEACHiddenOptions.Resources.Tool.EjectAfterExtractionDesc, EasyEACHiddenOptions.Resources.Tool.EjectAfterExtractionHelp);
            this.AddToolTip(this.DeferExtraction, EasyEACHiddenOptions.Resources.Tool.DeferExtractionDesc, EasyEACHiddenOptions.Resources.Tool.DeferExtractionHelp);
            this.AddToolTip(this.AddToITunes, EasyEACHiddenOptions.Resources.Tool.AddITunesDesc, EasyEACHiddenOptions.Resources.Tool.AddITunesHelp);
            this.AddToolTip(this.AddToWMP, EasyEACHiddenOptions.Resources.Tool.AddWMPDesc, EasyEACHiddenOptions.Resources.Tool.AddWMPHelp);
            this.AddToolTip(this.InternetTimeout, EasyEACHiddenOptions.Resources.Tool.QueryTimeoutDesc, EasyEACHiddenOptions.Resources.Tool.QueryTimeoutHelp);
            this.AddToolTip(this.JPEGQuality, EasyEACHiddenOptions.Resources.Tool.JPGQualityLevelDesc, EasyEACHiddenOptions.Resources.Tool.JPGQualityLevelHelp);
            // The same panel object is assigned to the label, so hovering the caption shows the
            // same help as the text box.
            this.LabelJPGQuality.ToolTip = this.JPEGQuality.ToolTip;
            this.LabelTimeout.ToolTip = this.InternetTimeout.ToolTip;
            this.LabelLanguage.ToolTip = this.Languages.ToolTip;
            // LabelSeconds and LabelPercent sit next to the timeout and quality boxes, so they
            // reuse those boxes' tooltips.
            this.LabelSeconds.ToolTip = this.InternetTimeout.ToolTip;
            this.LabelPercent.ToolTip = this.JPEGQuality.ToolTip;
            // For these three options, the Name resource becomes the bold title and the Desc
            // resource becomes the body text, unlike the Desc/Help pairs used elsewhere.
            this.AddToolTip(this.CreateTrackCUE, EasyEACHiddenOptions.Resources.Tool.CreateTrackCUEName, EasyEACHiddenOptions.Resources.Tool.CreateTrackCUEDesc);
            this.AddToolTip(this.CUEUTF8, EasyEACHiddenOptions.Resources.Tool.CUEUTF8Name, EasyEACHiddenOptions.Resources.Tool.CUEUTF8Desc);
            this.AddToolTip(this.CreateM3U8, EasyEACHiddenOptions.Resources.Tool.CreateM3U8Name, EasyEACHiddenOptions.Resources.Tool.CreateM3U8Desc);
            this.AddToolTip(this.ImageScheme, EasyEACHiddenOptions.Resources.Tool.ImageSchemeDesc, EasyEACHiddenOptions.Resources.Tool.ImageSchemeHelp);
            this.AddToolTip(this.FilenameScheme, EasyEACHiddenOptions.Resources.Tool.FilenameSchemeDesc, EasyEACHiddenOptions.Resources.Tool.FilenameSchemeHelp);
            this.AddToolTip(this.ReplaceSpaceUnderscore, EasyEACHiddenOptions.Resources.Tool.ReplaceSpacesDesc, EasyEACHiddenOptions.Resources.Tool.ReplaceSpacesHelp);
            // The scheme labels take their tooltips from the text boxes set up just above.
            this.LabelImageScheme.ToolTip = this.ImageScheme.ToolTip;
            this.LabelFilenameScheme.ToolTip = this.FilenameScheme.ToolTip;
            this.AddToolTip(this.ExtractToMP3, EasyEACHiddenOptions.Resources.Tool.ExtractMP3Desc, EasyEACHiddenOptions.Resources.Tool.ExtractMP3Help);
            this.AddToolTip(this.ExtractToFlac, EasyEACHiddenOptions.Resources.Tool.ExtractFlacDesc, EasyEACHiddenOptions.Resources.Tool.ExtractFlacHelp);
            this.AddToolTip(this.ExtractToWAV, EasyEACHiddenOptions.Resources.Tool.ExtractWAVDesc, EasyEACHiddenOptions.Resources.Tool.ExtractWAVHelp);
            this.AddToolTip(this.MP3TargetPath, EasyEACHiddenOptions.Resources.Tool.PathMP3Desc, EasyEACHiddenOptions.Resources.Tool.PathMP3Help);
            this.AddToolTip(this.FlacTargetPath, EasyEACHiddenOptions.Resources.Tool.PathFlacDesc, EasyEACHiddenOptions.Resources.Tool.PathFlacHelp);
            this.AddToolTip(this.WAVTargetPath, EasyEACHiddenOptions.Resources.Tool.PathWAVDesc, EasyEACHiddenOptions.Resources.Tool.PathWAVHelp);
            // Each path's label and Browse button share the text box's tooltip, so all three
            // elements in a row explain the same setting.
            this.MP3TargetPathLabel.ToolTip = this.MP3TargetPath.ToolTip;
            this.MP3TargetPathBrowse.ToolTip = this.MP3TargetPath.ToolTip;
            this.FlacTargetPathLabel.ToolTip = this.FlacTargetPath.ToolTip;
            this.FlacTargetPathBrowse.ToolTip = this.FlacTargetPath.ToolTip;
            this.WAVTargetPathLabel.ToolTip = this.WAVTargetPath.ToolTip;
            this.WAVTargetPathBrowse.ToolTip = this.WAVTargetPath.ToolTip;
            // The LAME and FLAC encoder option boxes get tooltips here, and their labels copy them
            // just below.
            this.AddToolTip(this.MP3EncodingOptions, EasyEACHiddenOptions.Resources.Tool.LAMEOptionsDesc, EasyEACHiddenOptions.Resources.Tool.LAMEOptionsHelp);
            this.AddToolTip(this.FlacEncodingOptions, EasyEACHiddenOptions.Resources.Tool.FlacOptionsDesc, EasyEACHiddenOptions.Resources.Tool.FlacOptionsHelp);
            this.MP3EncodingOptionsLabel.ToolTip = this.MP3EncodingOptions.ToolTip;
            this.FlacEncodingOptionsLabel.ToolTip = this.FlacEncodingOptions.ToolTip;
            this.AddToolTip(this.WebcamMirrored, EasyEACHiddenOptions.Resources.Tool.VideoMirroredDesc, EasyEACHiddenOptions.Resources.Tool.VideoMirroredHelp);
            this.AddToolTip(this.AudioFilesTempPath, EasyEACHiddenOptions.Resources.Tool.AudioTempDesc, EasyEACHiddenOptions.Resources.Tool.AudioTempHelp);
            this.AddToolTip(this.GUICacheFolder, EasyEACHiddenOptions.Resources.Tool.GUICacheDesc, EasyEACHiddenOptions.Resources.Tool.GUICacheHelp);
            // The folder labels and buttons copy the tooltips of the two path boxes assigned on
            // the previous lines.
            this.LabelAudioTemp.ToolTip = this.AudioFilesTempPath.ToolTip;
            this.ButtonAudioTemp.ToolTip = this.AudioFilesTempPath.ToolTip;
            this.LabelGUICache.ToolTip = this.GUICacheFolder.ToolTip;
            this.ButtonGUICache.ToolTip = this.GUICacheFolder.ToolTip;
            // The reset button gets its own tooltip and shares it with no other element.
            this.AddToolTip(this.ResetAllOptions, EasyEACHiddenOptions.Resources.Tool.ResetAllSettingsDesc, EasyEACHiddenOptions.Resources.Tool.ResetAllSettingsHelp);
        }

        /// <summary>
        /// Builds the tooltip as a panel with a bold title above the wrapped body text, rather than
        /// a plain string, so a short caption and longer help can be shown together.
        /// </summary>
        private void AddToolTip(FrameworkElement elem, string title, string text)
        {
            StackPanel ttp_panel = new StackPanel();
            // A fixed width of 640 makes long help text wrap into a readable column instead of
            // stretching the popup across the screen.
            ttp_panel.Width = 640;
            TextBlock ttp_title = new TextBlock();
            ttp_title.FontWeight = FontWeights.Bold;
            ttp_title.Text = title;
            TextBlock ttp_text = new TextBlock();
            ttp_text.TextWrapping = TextWrapping.Wrap;
            ttp_text.Text = text;
            ttp_panel.Children.Add(ttp_title);
            ttp_panel.Children.Add(ttp_text);
            elem.ToolTip = ttp_panel;
            // The show duration is in milliseconds, so 20000 keeps the tooltip open for 20
            // seconds, long enough to read the longer help texts.
            ToolTipService.SetShowDuration(elem, 20000);
        }

        #region Event Handling
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Opens a WinForms folder picker that starts at the current value and replaces orig only
        /// when the user confirms. Cancel or closing the dialog leaves the text as it was.
        /// </summary>
        private void GetFolder(ref string orig)
        {
            FolderBrowserDialog Selector = new FolderBrowserDialog();
            Selector.ShowNewFolderButton = true;
            // Setting RootFolder to MyComputer makes the tree start at the computer level, so
            // every drive can be browsed.
            Selector.RootFolder = Environment.SpecialFolder.MyComputer;
            Selector.Description = "Please select folder";
            // Preselects the folder currently in the text box, so the dialog opens where the
            // setting already points.
            Selector.SelectedPath = orig;
            if (Selector.ShowDialog() == System.Windows.Forms.DialogResult.OK) orig = Selector.SelectedPath;
        }

        private void GUICache_Click(object sender, RoutedEventArgs e)
        {
            // A WPF property cannot be passed by ref, so the text is copied to a local, edited by
            // GetFolder and written back. The same pattern repeats in each Browse handler.
            string orig = GUICacheFolder.Text;
            GetFolder(ref orig);
            GUICacheFolder.Text = orig;
        }

        private void AudioButton_Click(object sender, RoutedEventArgs e)
        {
            // Same copy, edit and write-back pattern, here for the temporary audio folder.
            string orig = AudioFilesTempPath.Text;
            GetFolder(ref orig);
            AudioFilesTempPath.Text = orig;
        }

        /// <summary>
        /// The constructor also calls this handler with a null sender after restoring the checkbox,
        /// so it must not use sender.
        /// </summary>
        private void DisableTrackSelection_Click(object sender, RoutedEventArgs e)
        {
            // DeferExtraction can be edited only while track selection is disabled. A disabled box
            // keeps its check state, and OK still saves that state. IsChecked.Value assumes the
            // box holds true or false, not null.
            DeferExtraction.IsEnabled = DisableTrackSelection.IsChecked.Value;
        }

        private void BrowseMP3Path_Click(object sender, RoutedEventArgs e)
        {
            // Uses the shared pattern; the folder chosen for MP3 output is written into the text
            // box that OK saves to TargetPathMP3.
            string orig = MP3TargetPath.Text;
            GetFolder(ref orig);
            MP3TargetPath.Text = orig;
        }

        private void BrowseFlacPath_Click(object sender, RoutedEventArgs e)
        {
            // Uses the shared pattern for the FLAC output folder, saved to TargetPathFlac by OK.
            string orig = FlacTargetPath.Text;
            GetFolder(ref orig);
            FlacTargetPath.Text = orig;
        }

        private void BrowseWAVPath_Click(object sender, RoutedEventArgs e)
        {
            // Uses the shared pattern for the WAV output folder, saved to TargetPathWAV by OK.
            string orig = WAVTargetPath.Text;
            GetFolder(ref orig);
            WAVTargetPath.Text = orig;
        }

        /// <summary>
        /// Copies every control back into EasyTest.Options in the same order the constructor
        /// restored them. Nothing is written before this point, which is what lets Cancel discard
        /// the edits.
        /// </summary>
        private void OKButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Save language
            Dictionary<string, string> Languages = LanguageDetection.GetLanguages();
            // Linear search from the selected display name back to its code. If two codes share
            // one name, the last match wins. If nothing is selected, the cast gives null, nothing
            // matches, and the stored code stays as it was.
            foreach (KeyValuePair<string, string> Language in Languages)
            {
                if ((string)this.Languages.SelectedItem == Language.Value)
                {
                    EasyTest.Options.UsedLanguageCode = Language.Key;
                }
            }
            // Save AlwaysImageExtraction
            EasyTest.Options.AlwaysImageExtraction = AlwaysImage.IsChecked.Value;
            // Save OfferImageExtraction
            EasyTest.Options.OfferImageExtraction = OfferImage.IsChecked.Value;
            // Save DisableTrackSelection
            EasyTest.Options.AllowTrackSelection = !(DisableTrackSelection.IsChecked.Value);
            // Save HideHelpTexts
            EasyTest.Options.HideHelpTexts = HideHelpTexts.IsChecked.Value;
            // Save EjectCDAfterExtraction
            EasyTest.Options.EjectCDAfterExtraction = EjectCDAfterExtraction.IsChecked.Value;
            // Save DeferExtractionAfterCorrection
            EasyTest.Options.DeferExtractionAfterCorrection = DeferExtraction.IsChecked.Value;
            // Save AddToITunes
            EasyTest.Options.AddToITunes = AddToITunes.IsChecked.Value;
            // Save AddToWMP
            EasyTest.Options.AddToWMP = AddToWMP.IsChecked.Value;
            // Save Timeout
            int tmp;
            // Text that does not parse, such as "abc" or an empty box, leaves the stored timeout
            // unchanged. Any integer TryParse accepts, such as "30" or "-5", is stored as is, and
            // the same holds for JPEG quality below, which reuses tmp.
            if (int.TryParse(InternetTimeout.Text, out tmp)) EasyTest.Options.WaitTimeout = tmp;
            // Save JPEGQuality
            if (int.TryParse(JPEGQuality.Text, out tmp)) EasyTest.Options.JPEGQuality = tmp;
            // Save ImageScheme
            EasyTest.Options.ImageFilenameScheme = ImageScheme.Text;
            // Save FilenameScheme
            EasyTest.Options.FilenameScheme = FilenameScheme.Text;
            // Save ReplaceSpacesByUnderscores
            EasyTest.Options.ReplaceSpacesByUnderscores = ReplaceSpaceUnderscore.IsChecked.Value;
            // Save TargetFormats
            List<_CompressionFormats> TargetFormats = new List<_CompressionFormats>();
            // A fresh list is built in the fixed order MP3, FLAC, WAV from the checked boxes. If
            // none is checked, an empty list replaces the stored formats.
            if (ExtractToMP3.IsChecked.Value) TargetFormats.Add(_CompressionFormats.Format_MP3);
            if (ExtractToFlac.IsChecked.Value) TargetFormats.Add(_CompressionFormats.Format_Flac);
            if (ExtractToWAV.IsChecked.Value) TargetFormats.Add(_CompressionFormats.Format_WAV);
            // The whole list is assigned at once rather than edited in place, so unchecked formats
            // are removed from the stored setting.
            EasyTest.Options.TargetFormats = TargetFormats;
            // Save TargetPathMP3
            EasyTest.Options.TargetPathMP3 = MP3TargetPath.Text;
            // Save TargetPathFlac
            EasyTest.Options.TargetPathFlac = FlacTargetPath.Text;
            // Save TargetPathWAV
            EasyTest.Options.TargetPathWAV = WAVTargetPath.Text;
            // Save MP3EncoderOptions
            EasyTest.Options.MP3EncoderOptions = MP3EncodingOptions.Text;
            // Save FlacEncoderOptions
            EasyTest.Options.FlacEncoderOptions = FlacEncodingOptions.Text;
            // Save CreateCUEOnTrackExtraction
            EasyTest.Options.CreateCUEOnTrackExtraction = CreateTrackCUE.IsChecked.Value;
            // Save UseUTF8CUESheets
            EasyTest.Options.UseUTF8CUESheets = CUEUTF8.IsChecked.Value;
            // Save CreateM3U8
            EasyTest.Options.CreatePlaylist = CreateM3U8.IsChecked.Value;
            // Save ShowMirrored
            EasyTest.Options.ShowMirrored = WebcamMirrored.IsChecked.Value;
            // Save TempPath
            EasyTest.Options.TempPath = AudioFilesTempPath.Text;
            // Save GraphicCache
            EasyTest.Options.GraphicCache = GUICacheFolder.Text;

            // Exit
            this.Close();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Nothing has been saved yet, so closing means cancel
            this.Close();
        }

        /// <summary>
        /// Like DisableTrackSelection_Click, this is also called from the constructor with a null
        /// sender to set the initial enabled state.
        /// </summary>
        private void OfferImage_Click(object sender, RoutedEventArgs e)
        {
            // AlwaysImage can be edited only while OfferImage is checked, but its check state is
            // kept and saved by OK even while it is disabled.
            this.AlwaysImage.IsEnabled = this.OfferImage.IsChecked.Value;
        }

        private void ResetAllOptions_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // A Yes/No box, so only an explicit Yes deletes anything. Any other answer leaves all
            // options and this window unchanged.
            MessageBoxResult Answer = System.Windows.MessageBox.Show(EasyEACHiddenOptions.Resources.Tool.ResetAllDialogText, EasyEACHiddenOptions.Resources.Tool.ResetAllDialogTitle, MessageBoxButton.YesNo);
            if (Answer == MessageBoxResult.Yes)
            {
                // Reset all settings
                EasyTest.Options.DeleteUsedLanguageCode();
                // Each option the window restores has a matching Delete call in this block. A new
                // option added to the constructor and OK needs one here too, or Reset will leave
                // it untouched.
                EasyTest.Options.DeleteAlwaysImageExtraction();
                EasyTest.Options.DeleteOfferImageExtraction();
                EasyTest.Options.DeleteAllowTrackSelection();
                EasyTest.Options.DeleteHideHelpTexts();
                EasyTest.Options.DeleteEjectCDAfterExtraction();
                EasyTest.Options.DeleteDeferExtractionAfterCorrection();
                EasyTest.Options.DeleteAddToITunes();
                EasyTest.Options.DeleteAddToWMP();
                EasyTest.Options.DeleteWaitTimeout();
                EasyTest.Options.DeleteJPEGQuality();
                EasyTest.Options.DeleteImageFilenameScheme();
                EasyTest.Options.DeleteFilenameScheme();
                EasyTest.Options.DeleteReplaceSpacesByUnderscores();
                EasyTest.Options.DeleteTargetFormats();
                EasyTest.Options.DeleteTargetPathMP3();
                EasyTest.Options.DeleteTargetPathFlac();
                EasyTest.Options.DeleteTargetPathWAV();
                EasyTest.Options.DeleteMP3EncoderOptions();
                EasyTest.Options.DeleteFlacEncoderOptions();
                EasyTest.Options.DeleteCreateCUEOnTrackExtraction();
                EasyTest.Options.DeleteUseUTF8CUESheets();
                EasyTest.Options.DeleteCreatePlaylist();
                EasyTest.Options.DeleteShowMirrored();
                EasyTest.Options.DeleteTempPath();
                EasyTest.Options.DeleteGraphicCache();

                // Re-open this window with defaults loaded
                MainWindow win = new MainWindow();
                // The new instance runs the constructor again, so its controls show whatever
                // Options returns after the deletions. Unsaved edits in this window are dropped
                // when it closes next.
                win.Show();
                // Exit this window
                this.Close();
            }
        }
        #endregion
    }
}
