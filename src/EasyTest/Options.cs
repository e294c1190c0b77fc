using System;
using System.Windows;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;

namespace EasyTest
{
    // This class contains properties that are used to define project settings.
    public class Options
    {
        /// <summary>
        /// Read once when the class is first used, so the version text is fixed for the whole run.
        /// </summary>
        public static string Version = "Easy Audio Copy " + KeyStorage._AssemblyVersion;
        public static DateTime ReleaseDate = KeyStorage._AssemblyDate;

        /// <summary>
        /// These strings are the registry value names. Renaming one leaves the earlier stored value
        /// unread, and the getter falls back to its default.
        /// </summary>
        private static string m_used_language_code = "UsedLanguageCode";                    // string: ISO-Code of the language. Empty to use the native language code, if such a language exists
        private static string m_target_format = "TargetFormats";                            // decimal: the target formats
        private static string m_fixed_focus_value = "WebcamFixedFocusValue";                // decimal: the Webcam focus range is queried only on the time the program is started. After that, the value found is saved to the registry for each Webcam model
        private static string m_jpg_quality = "JPEGQuality";                                // decimal: the JPEG quality    
        private static string m_timeout = "QueryWaitTimeout";                               // decimal: enough time to get waiting queries from AccurateRip and Local Cache
        private static string m_focus_mode = "WebcamFocusMode";                             // enum: the focus mode of the webcam
        private static string m_show_mirrored = "ShowMirrored";                             // bool: show the Webcam images mirrored
        private static string m_no_help = "HideHelpTexts";                                  // bool: do not show help texts
        private static string m_times_cd_help_shown = "TimesCDHelpShown";                   // decimal: how many times the CD help (disable drive control) was shown. Set high after all vendors with CD Drive control have been found
        private static string m_allow_track_selection = "AllowTrackSelection";              // bool: allow track selection (no automated re-rip)
        private static string m_defer_extraction = "DeferExtractionAfterCorrection";        // bool: defer the extraction after the manual track selection
        private static string m_do_not_use_accurate_rip = "DoNotUseAccurateRip";            // bool: do not use the AccurateRip to detect corrupt sectors
        private static string m_bcd_mode = "BCDMode";                                       // bool: use the BCD mode with some drives
        private static string m_offer_image = "OfferImageExtraction";                       // bool: offer the extraction as an image if the quality check has a low confidence
        private static string m_add_to_wmp = "AddToWMP";                                    // bool: add the extracted files to Windows Media Player
        private static string m_add_to_itunes = "AddToITunes";                              // bool: add the extracted files to iTunes
        private static string m_always_image = "AlwaysImageExtraction";                     // bool: do always an image extraction except the stream has a high confidence
        private static string m_accurate_stream = "AccurateStream";                         // int: specifies the drive offset above which the accurate stream is preferred   
        private static string m_cache = "Cache";                                            // int: specifies the drive type which uses an internal cache    
        private static string m_total_count = "TotalCount";                                 // int: specifies the number of the drives read samples without having ones overlapped or missed    
        private static string m_temp_path = "TempPath";                                     // string: temporary files are stored here
        private static string m_target_path_mp3 = "TargetPathMP3";                          // string: compressed MP3 files are stored here
        private static string m_target_path_flac = "TargetPathFlac";                        // string: compressed FLAC files are stored here
        private static string m_target_path_wav = "TargetPathWAV";                          // string: uncompresed WAVE files are stored here
        private static string m_use_underscores = "ReplaceSpacesByUnderscores";             // bool: replace spaces by underscores 
        private static string m_graphics_temp_path = "GUICache";                            // string: graphics files are stored here
        private static string m_flac_options = "FlacEncoderOptions";                        // string: options for the FLAC encoder
        private static string m_full_key = "RegistrationKey";                               // string: full registration key
        private static string m_orig_key = "OrigRegistrationKey";                           // string: original registration key. Needed to search a new read only key after it has expired and the quota time is over
        private static string m_mp3_options = "MP3EncoderOptions";                          // string: options for the MP3 encoder
        private static string m_filename_scheme = "FilenameScheme";                         // string: the filename scheme to use
        private static string m_image_filename_scheme = "CDImageFilenameScheme";            // string: the name for the compressed CD image
        private static string m_first_multi_cd_guid = "MultiCDFirstCDGuid";                 // string: the GUID of the first album of a multi CD album
        private static string m_current_track_number = "MultiCDCurrentTrackNumber";         // int: the track number of the current album of a multi CD album
        private static string m_current_multi_cd_guid = "MultiCDCurrentCDGuid";             // string: the GUID of the current album of a multi CD album
        private static string m_update_available_version = "UpdateVersion";                 // string: found update version
        private static string m_update_ignore_version = "UpdateIgnoreVersion";              // string: ignore this update version
        private static string m_update_url = "UpdateURL";                                   // string: found update URL
        private static string m_update_whats_new = "UpdateWhatsNew";                        // string: found update whats new URL    
        private static string m_update_signature = "UpdateSignature";                       // string: found update signaturen
        private static string m_app_path = "ApplicationPath";                               // string: application path
        private static string m_eject_cd = "EjectCDAfterExtraction";                        // bool: eject the CD after complete extraction
        private static string m_tracks_cue = "CreateCUEOnTrackExtraction";                  // bool: create a CUE sheet on track extraction
        private static string m_utf8_cue = "UseUTF8CUESheets";                              // bool: use UTF-8 encoded CUE sheets
        private static string m_create_playlist = "CreatePlaylist";                         // bool: create a playlist after track extraction

        /// <summary>
        /// The database file is expected beside the running executable, not under InstallPath. A
        /// stored ApplicationPath does not move it.
        /// </summary>
        public static string DatabaseLocation
        { 
            get 
            {
                return Path.Combine(Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName), "EasyMetadata.sdf");
            } 
        }
        // delete the graphic cache, so only the default icons are shown again
        public static void DeleteGraphicCache()
        {	
            RegistryHelper.DeleteRegistryKey(m_graphics_temp_path);
        }
        public static string GraphicCache
        {
            get
            {
                // The default is built on every read, so it follows the current AppDataPath.
                return RegistryHelper.GetRegistryValue(m_graphics_temp_path, Path.Combine(KeyStorage.AppDataPath, "GUICache"));
            }
            set
            {
				RegistryHelper.SetRegistryValue(m_graphics_temp_path, value);
            }
        }
        /// <summary>
        /// Each Delete method removes the stored value, so the matching getter returns its built-in
        /// default again. This is how a setting is reset.
        /// </summary>
        public static void DeleteDeferExtractionAfterCorrection()
        {
            RegistryHelper.DeleteRegistryKey(m_defer_extraction);
        }
        public static bool DeferExtractionAfterCorrection
        {
            get
            {
                return RegistryHelper.GetRegistryValue(m_defer_extraction, false);
            }
            set
            {
				RegistryHelper.SetRegistryValue(m_defer_extraction, value);
            }
        }
        public static void DeleteTempPath()
        {
            RegistryHelper.DeleteRegistryKey(m_temp_path);
        }
        /// <summary>
        /// The default is an EasyAudioCopy folder inside the user's temp path. It is not created
        /// here.
        /// </summary>
        public static string TempPath
        {
            get
            {
                return RegistryHelper.GetRegistryValue(m_temp_path, Path.Combine(Path.GetTempPath(), "EasyAudioCopy"));
            }
            set
            {
				RegistryHelper.SetRegistryValue(m_temp_path, value);
            }
        }
        /// <summary>
        /// Without a stored value, this is the folder of the running executable. Once set, the
        /// stored path is returned even if the program runs from elsewhere.
        /// </summary>
        public static string InstallPath
        {
            get
            {
                return RegistryHelper.GetRegistryValue(m_app_path, Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName));
            }
            set
            {
				RegistryHelper.SetRegistryValue(m_app_path, value);
            }
        }
		/// <summary>
		/// True only when all three target paths start with the My Music folder. Case is ignored by
		/// lowering both sides. With no stored paths, the defaults all lie under My Music, so this
		/// is true.
		/// </summary>
		public static bool OriginalTargetPaths
		{
			get
			{
    			// My Music is looked up on every read, so a moved user folder is taken into
    			// account.
    			string MyMusicPath = Environment.GetFolderPath(System.Environment.SpecialFolder.MyMusic).ToLower();
    			return (TargetPathFlac.ToLower().StartsWith(MyMusicPath) &&
    			        TargetPathMP3.ToLower().StartsWith(MyMusicPath) &&
    			        TargetPathWAV.ToLower().StartsWith(MyMusicPath));
			}
		}
        public static void DeleteTargetPathMP3()
        {
            RegistryHelper.DeleteRegistryKey(m_target_path_mp3);
        }
        /// <summary>
        /// With no stored value, this is &lt;My Music&gt;\MP3. Only the path is returned; the
        /// folder is not created here.
        /// </summary>
        public static string TargetPathMP3
        {
            get
            {
                string MyMusicPath = Environment.GetFolderPath(Environment.SpecialFolder.MyMusic);
                return RegistryHelper.GetRegistryValue(m_target_path_mp3, Path.Combine(MyMusicPath, "MP3"));
            }
            set
            {
				RegistryHelper.SetRegistryValue(m_target_path_mp3, value);
            }
        }
        public static void DeleteTargetPathFlac()
        {
            RegistryHelper.DeleteRegistryKey(m_target_path_flac);
        }
        public static string TargetPathFlac
        {
            get
            {
                string MyMusicPath = Environment.GetFolderPath(Environment.SpecialFolder.MyMusic);
                return RegistryHelper.GetRegistryValue(m_target_path_flac, Path.Combine(MyMusicPath, "Flac"));
            }
            set
            {
				RegistryHelper.SetRegistryValue(m_target_path_flac, value);
            }
        }
        public static void DeleteTargetPathWAV()
        {
            RegistryHelper.DeleteRegistryKey(m_target_path_wav);
        }
        public static string TargetPathWAV
        {
            get
            {
                string MyMusicPath = Environment.GetFolderPath(Environment.SpecialFolder.MyMusic);
                return RegistryHelper.GetRegistryValue(m_target_path_wav, Path.Combine(MyMusicPath, "WAV"));
            }
            set
            {
				RegistryHelper.SetRegistryValue(m_target_path_wav, value);
            }
        }
        /// <summary>
        /// Drive settings are kept per drive under "Drive\&lt;drivename&gt;\&lt;setting&gt;". Two
        /// drives with the same name share one set of values.
        /// </summary>
        public static bool DriveBCDModeExists(string drivename)
        {
            return RegistryHelper.RegistryValueExists(@"Drive\" + drivename + @"\" + m_bcd_mode);
        }
        /// <summary>
        /// Once written, DriveBCDModeExists returns true even when false was stored. This tells a
        /// known false apart from an untested drive.
        /// </summary>
        public static void SetDriveBCDMode(string drivename, bool val)
        {
			RegistryHelper.SetRegistryValue(@"Drive\" + drivename + @"\" + m_bcd_mode, val);
        }
        public static bool GetDriveBCDMode(string drivename)
        {
            return RegistryHelper.GetRegistryValue(@"Drive\" + drivename + @"\" + m_bcd_mode, false);
        }
        public static void SetDriveAccurateStream(string drivename, int count)
        {
			RegistryHelper.SetRegistryValue(@"Drive\" + drivename + @"\" + m_accurate_stream, count);
        }
        /// <summary>
        /// Reads 0 when nothing has been stored for this drive. The same holds for the cache and
        /// total count getters below.
        /// </summary>
        public static int GetDriveAccurateStream(string drivename)
        {
            return RegistryHelper.GetRegistryValue(@"Drive\" + drivename + @"\" + m_accurate_stream, 0);
        }
        public static void SetDriveCache(string drivename, int count)
        {
			RegistryHelper.SetRegistryValue(@"Drive\" + drivename + @"\" + m_cache, count);
        }
        public static int GetDriveCache(string drivename)
        {
            return RegistryHelper.GetRegistryValue(@"Drive\" + drivename + @"\" + m_cache, 0);
        }
        public static void SetTotalCount(string drivename, int count)
        {
			RegistryHelper.SetRegistryValue(@"Drive\" + drivename + @"\" + m_total_count, count);
        }
        public static int GetTotalCount(string drivename)
        {
            return RegistryHelper.GetRegistryValue(@"Drive\" + drivename + @"\" + m_total_count, 0);
        }
        /// <summary>
        /// All webcam settings are kept under a subkey named after WebcamModel. Replacing this
        /// device or changing its model switches every webcam getter to that model's values or
        /// defaults.
        /// </summary>
        public static Webcam WebcamDevice = new Webcam();
        /// <summary>
        /// True once a focus value has been saved for the current model. Callers can then skip
        /// querying the focus range again.
        /// </summary>
        public static bool FixedFocusValueExists
        {
            get
            {
                return RegistryHelper.RegistryValueExists(@"Webcam\" + WebcamDevice.WebcamModel + @"\" + m_fixed_focus_value);
            }
        }
        public static int FixedFocusValue
        {
            get
            {
                // Reads 0 when nothing has been saved for this model.
                return RegistryHelper.GetRegistryValue(@"Webcam\" + WebcamDevice.WebcamModel + @"\" + m_fixed_focus_value, 0);
            }
            set
            {
				RegistryHelper.SetRegistryValue(@"Webcam\" + WebcamDevice.WebcamModel + @"\" + m_fixed_focus_value, value);
            }
        }
		/// <summary>
		/// This counts how often the CD help was shown and starts at 0. No reset method is
		/// provided, so only the setter changes it.
		/// </summary>
		public static int CDHelpShown
		{
			get
			{
				return RegistryHelper.GetRegistryValue(m_times_cd_help_shown, 0);
			}
			set
			{
				RegistryHelper.SetRegistryValue(m_times_cd_help_shown, value);
			}
		}
		// define Offer Image Extraction
		public static void DeleteOfferImageExtraction()
		{
			RegistryHelper.DeleteRegistryKey(m_offer_image);
		}
		public static bool OfferImageExtraction
		{
			get
			{
				return RegistryHelper.GetRegistryValue(m_offer_image, false);
			}
			set
			{
                RegistryHelper.SetRegistryValue(m_offer_image, value);
			}
		}
		// define Eject CD after extraction
		public static void DeleteEjectCDAfterExtraction()
		{
			RegistryHelper.DeleteRegistryKey(m_eject_cd);
		}
		public static bool EjectCDAfterExtraction
		{
			get
			{
				return RegistryHelper.GetRegistryValue(m_eject_cd, false);
			}
			set
			{
                RegistryHelper.SetRegistryValue(m_eject_cd, value);
			}
		}
        // define Create playlist on track extraction
        public static void DeleteCreatePlaylist()
        {
            RegistryHelper.DeleteRegistryKey(m_create_playlist);
        }
        public static bool CreatePlaylist
        {
            get
            {
                return RegistryHelper.GetRegistryValue(m_create_playlist, false);
            }
            set
            {
                RegistryHelper.SetRegistryValue(m_create_playlist, value);
            }
        }
		// define Create CUE on track extraction
		public static void DeleteCreateCUEOnTrackExtraction()
		{
			RegistryHelper.DeleteRegistryKey(m_tracks_cue);
		}
		public static bool CreateCUEOnTrackExtraction
		{
			get
			{
				return RegistryHelper.GetRegistryValue(m_tracks_cue, false);
			}
			set
			{
                RegistryHelper.SetRegistryValue(m_tracks_cue, value);
			}
		}    
		// define Use UTF-8 encoded CUE sheets
		public static void DeleteUseUTF8CUESheets()
		{
			RegistryHelper.DeleteRegistryKey(m_utf8_cue);
		}
		public static bool UseUTF8CUESheets
		{
			get
			{
				return RegistryHelper.GetRegistryValue(m_utf8_cue, false);
			}
			set
			{
                RegistryHelper.SetRegistryValue(m_utf8_cue, value);
			}
		}    
		// define Hide help
		public static void DeleteHideHelpTexts()
		{
			RegistryHelper.DeleteRegistryKey(m_no_help);
		}
		public static bool HideHelpTexts
		{
			get
			{
				return RegistryHelper.GetRegistryValue(m_no_help, false);
			}
			set
			{
                RegistryHelper.SetRegistryValue(m_no_help, value);
			}
		}      
        // define Allow Track Selection
        public static void DeleteAllowTrackSelection()
        {
            RegistryHelper.DeleteRegistryKey(m_allow_track_selection);
        }
        /// <summary>
        /// Unlike most switches here, this one defaults to true.
        /// </summary>
        public static bool AllowTrackSelection
        {
            get
            {
                return RegistryHelper.GetRegistryValue(m_allow_track_selection, true);
            }
            set
            {
                RegistryHelper.SetRegistryValue(m_allow_track_selection, value);
            }
        }
        // always do image extraction
        public static void DeleteAlwaysImageExtraction()
        {
            RegistryHelper.DeleteRegistryKey(m_always_image);
        }
        public static bool AlwaysImageExtraction
        {
            get
            {
                return RegistryHelper.GetRegistryValue(m_always_image, false);
            }
            set
            {
                RegistryHelper.SetRegistryValue(m_always_image, value);
            }
        }
        // define Replace spaces by underscores
        public static void DeleteReplaceSpacesByUnderscores()
        {
            RegistryHelper.DeleteRegistryKey(m_use_underscores);
        }
        public static bool ReplaceSpacesByUnderscores
        {
            get
            {
                return RegistryHelper.GetRegistryValue(m_use_underscores, false);
            }
            set
            {
                RegistryHelper.SetRegistryValue(m_use_underscores, value);
            }
        }
        // JPEG quality
        public static void DeleteJPEGQuality()
        {
            RegistryHelper.DeleteRegistryKey(m_jpg_quality);
        }
        /// <summary>
        /// The default quality is 80 when nothing is stored.
        /// </summary>
        public static int JPEGQuality
        {
            get
            {
                return RegistryHelper.GetRegistryValue(m_jpg_quality, 80);
            }
            set
            {
                RegistryHelper.SetRegistryValue(
                    m_jpg_quality, 				
                    value);
            }
        }
		public static void DeleteWaitTimeout()
		{
			RegistryHelper.DeleteRegistryKey(m_timeout);
		}
		/// <summary>
		/// The default is 19 when nothing is stored. The unit is set by the callers.
		/// </summary>
		public static int WaitTimeout
		{
			get
			{
				return RegistryHelper.GetRegistryValue(m_timeout, 19);
			}
			set
			{
				RegistryHelper.SetRegistryValue(
                    m_timeout, 				
                    value);
			}
		}
        /// <summary>
        /// An empty string means no key is stored. There is no Delete method, so clearing it means
        /// storing a value through this setter.
        /// </summary>
        public static string LicenseKey
        {
            get
            {
                return RegistryHelper.GetRegistryValue(m_full_key, "");
            }
            set
            {
				RegistryHelper.SetRegistryValue(m_full_key, value);
            }
        }
        /// <summary>
        /// Kept apart from LicenseKey, so replacing the full key does not lose this value. It also
        /// reads empty when absent.
        /// </summary>
        public static string OrigLicenseKey
        {
            get
            {
                return RegistryHelper.GetRegistryValue(m_orig_key, "");
            }
            set
            {
				RegistryHelper.SetRegistryValue(m_orig_key, value);
            }
        }
        // define Flac Encoder Options
        public static void DeleteFlacEncoderOptions()
        {
            RegistryHelper.DeleteRegistryKey(m_flac_options);
        }
		/// <summary>
		/// The string is stored as entered and defaults to "-6". It is not checked here.
		/// </summary>
		public static string FlacEncoderOptions
        {
            get	    								
		    {
                return RegistryHelper.GetRegistryValue(m_flac_options, "-6");
	        }
            set
            {
                RegistryHelper.SetRegistryValue(m_flac_options, value);
            }
        }
        // define MP3 Encoder Options
        public static void DeleteMP3EncoderOptions()
        {
            RegistryHelper.DeleteRegistryKey(m_mp3_options);
        }
        /// <summary>
        /// The string is stored as entered and defaults to "-V2". It is not checked here.
        /// </summary>
        public static string MP3EncoderOptions
        {
            get	    								
            {
                return RegistryHelper.GetRegistryValue(m_mp3_options, "-V2");
            }
            set
            {
                RegistryHelper.SetRegistryValue(m_mp3_options, value);
            }
        }
        // define Filename Scheme
        public static void DeleteFilenameScheme()
        {
            RegistryHelper.DeleteRegistryKey(m_filename_scheme);
        }
        /// <summary>
        /// Backslashes in the scheme become folder levels. With the default, track 3 "Song" by
        /// "Band" on "Album" by "Band" becomes Band\Album\3 Song - Band, before the file extension.
        /// </summary>
        public static string FilenameScheme
        {
            get	    								
		    {
                return RegistryHelper.GetRegistryValue(m_filename_scheme, "%albumartist%\\%albumtitle%\\%tracknr% %title% - %artist%");
	        }
            set
            {
                RegistryHelper.SetRegistryValue(m_filename_scheme, value);
            }
        }
        // define CD Image Filename Scheme
        public static void DeleteImageFilenameScheme()
        {
            RegistryHelper.DeleteRegistryKey(m_image_filename_scheme);
        }
        /// <summary>
        /// The default places images in a CDImages subfolder, as "&lt;albumartist&gt; -
        /// &lt;albumtitle&gt;".
        /// </summary>
        public static string ImageFilenameScheme
        {
            get	    								
		    {
                return RegistryHelper.GetRegistryValue(m_image_filename_scheme, @"CDImages\%albumartist% - %albumtitle%");
	        }
            set
            {
                RegistryHelper.SetRegistryValue(m_image_filename_scheme, value);
            }
        }
        /// <summary>
        /// Empty means no multi-CD album is in progress.
        /// </summary>
        public static string FirstMultiCDGUID
        {
            get  								
		    {
                return RegistryHelper.GetRegistryValue(m_first_multi_cd_guid, "");
            }
            set
            {
				RegistryHelper.SetRegistryValue(m_first_multi_cd_guid, value);
            }
        }
        /// <summary>
        /// Starts at 1 when nothing is stored. There is no Delete method, so callers reset it
        /// through the setter.
        /// </summary>
        public static int MultiCDCurrentTracknumber
        {
            get  								
            {
                return RegistryHelper.GetRegistryValue(m_current_track_number, 1);
            }
            set
            {
                RegistryHelper.SetRegistryValue(m_current_track_number, value);
            }
        }
        /// <summary>
        /// All update details read as empty strings when absent. Callers treat empty as no update
        /// found.
        /// </summary>
        public static string UpdateVersion
        {
            get
            {
                return RegistryHelper.GetRegistryValue(m_update_available_version, "");
            }
            set
            {
				RegistryHelper.SetRegistryValue(m_update_available_version, value);
            }
        }
        /// <summary>
        /// Compared by callers with UpdateVersion. The empty default matches no version unless
        /// UpdateVersion is also empty.
        /// </summary>
        public static string UpdateIgnoreVersion
        {
            get
            {
                return RegistryHelper.GetRegistryValue(m_update_ignore_version, "");
            }
            set
            {
				RegistryHelper.SetRegistryValue(m_update_ignore_version, value);
            }
        }
        public static string UpdateURL
        {
            get
            {
                return RegistryHelper.GetRegistryValue(m_update_url, "");
            }
            set
            {
				RegistryHelper.SetRegistryValue(m_update_url, value);
            }
        }
        public static string UpdateWhatsNew
        {
            get
            {
                return RegistryHelper.GetRegistryValue(m_update_whats_new, "");
            }
            set
            {
				RegistryHelper.SetRegistryValue(m_update_whats_new, value);
            }
        }
        public static string UpdateSignature
        {
            get
            {
                return RegistryHelper.GetRegistryValue(m_update_signature, "");
            }
            set
            {
				RegistryHelper.SetRegistryValue(m_update_signature, value);
            }
        }
        /// <summary>
        /// There is no Delete method for this switch. It defaults to false, so AccurateRip is used.
        /// </summary>
        public static bool DoNotUseAccurateRip
        {
            get
            {
                return RegistryHelper.GetRegistryValue(m_do_not_use_accurate_rip, false);
            }
            set
            {
				RegistryHelper.SetRegistryValue(m_do_not_use_accurate_rip, value);
            }
        }
        // define Add to Windows Media Player
        public static void DeleteAddToWMP()
        {
            RegistryHelper.DeleteRegistryKey(m_add_to_wmp);
        }
        /// <summary>
        /// Adding files to Windows Media Player is on by default. Adding them to iTunes is off by
        /// default.
        /// </summary>
        public static bool AddToWMP
        {
            get
            {
                return RegistryHelper.GetRegistryValue(m_add_to_wmp, true);
            }
            set
            {
				RegistryHelper.SetRegistryValue(m_add_to_wmp, value);
            }
        }
        // define Add to iTunes
        public static void DeleteAddToITunes()
        {
            RegistryHelper.DeleteRegistryKey(m_add_to_itunes);
        }
        public static bool AddToITunes
        {
            get
            {
                return RegistryHelper.GetRegistryValue(m_add_to_itunes, false);
            }
            set
            {
				RegistryHelper.SetRegistryValue(m_add_to_itunes, value);
            }
        }
        // define Show Webcam mirrored
        public static void DeleteShowMirrored()
        {
            // Removes the setting for the current model only. Other models keep theirs.
            RegistryHelper.DeleteRegistryKey(@"Webcam\" + WebcamDevice.WebcamModel + @"\" + m_show_mirrored);
        }
        public static bool ShowMirrored
        {
            get
            {
                // Mirrored display is on by default, separately for each webcam model.
                return RegistryHelper.GetRegistryValue(@"Webcam\" + WebcamDevice.WebcamModel + @"\" + m_show_mirrored, true);
            }
            set
            {
				RegistryHelper.SetRegistryValue(@"Webcam\" + WebcamDevice.WebcamModel + @"\" + m_show_mirrored, value);
            }
        }
        // define Webcam focus mode
        public static bool WebcamFocusModeExists
        {
            get
            {
                return RegistryHelper.RegistryValueExists(@"Webcam\" + WebcamDevice.WebcamModel + @"\" + m_focus_mode);
            }
        }
        /// <summary>
        /// The default depends on the current device. A webcam without autofocus falls back to
        /// Focus_Disable, others to Focus_Auto. A stored value always wins over either.
        /// </summary>
        public static WebcamMode WebcamFocusMode
        {
            get
            {
                WebcamMode default_mode = WebcamMode.Focus_Auto;
                if (!WebcamDevice.HasAutofocus)
                    default_mode = WebcamMode.Focus_Disable;

                // The mode is kept as an int. Changing the numeric values of WebcamMode changes
                // the meaning of modes already stored.
                return (WebcamMode)RegistryHelper.GetRegistryValue(@"Webcam\" + WebcamDevice.WebcamModel + @"\" + m_focus_mode, (int)default_mode);
            }
            set
            {
                RegistryHelper.SetRegistryValue(@"Webcam\" + WebcamDevice.WebcamModel + @"\" + m_focus_mode, (int)value);
            }
        }
        public static void DeleteUsedLanguageCode()
        {
            RegistryHelper.DeleteRegistryKey(m_used_language_code);
        }
        /// <summary>
        /// This tells an explicit language choice apart from the fallback to the OS language, since
        /// the getter hides the difference.
        /// </summary>
        public static bool UsedLanguageCodeExists
        {
            get
            {
            	return RegistryHelper.RegistryValueExists(m_used_language_code);
            }
        }
        /// <summary>
        /// With nothing stored, the short name of the native OS language is returned. It is worked
        /// out again on each read. Storing an empty string keeps that empty string and does not
        /// bring back the fallback.
        /// </summary>
        public static string UsedLanguageCode
        {
            get
            {
				// Languages.NativeOSLanguage is read even when a value is stored, because the
				// default argument is evaluated before the lookup.
                return RegistryHelper.GetRegistryValue(m_used_language_code, Languages.NativeOSLanguage._ShortName);
            }
            set
            {
            	RegistryHelper.SetRegistryValue(m_used_language_code, value);
            }
        }
        public static void DeleteTargetFormats()
        {
            RegistryHelper.DeleteRegistryKey(m_target_format);
        }
        /// <summary>
        /// This tells an explicit selection, even an empty one, apart from no selection at all.
        /// Both read back as an empty list.
        /// </summary>
        public static bool TargetFormatsExists
        {
            get
            {
                return RegistryHelper.RegistryValueExists(m_target_format);
            }
        }
        /// <summary>
        /// The formats are stored as one bit mask. Reading returns every enum member whose bits
        /// overlap the stored number. With a stored 5, the members valued 1 and 4 are returned. A
        /// member valued 0 never matches, and with nothing stored the list is empty.
        /// </summary>
        public static List<_CompressionFormats> TargetFormats
        {
            get
            {
                List<_CompressionFormats> retval = new List<_CompressionFormats>();
                // A missing value reads as 0, which gives an empty list rather than a default
                // format.
                int mask = RegistryHelper.GetRegistryValue(m_target_format, 0);
                // The list follows the declaration order of the enum, not the order the formats
                // were saved in.
                foreach (_CompressionFormats format in Enum.GetValues(typeof(_CompressionFormats)))
                {
                    if ((mask & (int)format) != 0)
                        retval.Add(format);
                }

                return retval;
            }
            set
            {
                // Formats are OR-ed together, so a duplicate in the list adds nothing. An empty
                // list stores 0, and that reads back as an empty list. Setting an empty list still
                // writes a value, so TargetFormatsExists then returns true.
                int mask = 0;
                foreach (_CompressionFormats format in value)
                    mask |= (int)format;
                RegistryHelper.SetRegistryValue(m_target_format, mask);
            }
        }
    }
}
