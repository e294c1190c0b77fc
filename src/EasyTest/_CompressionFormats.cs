namespace EasyTest
{
    /// <summary>
    /// The target formats. Each is one bit of the mask that Options.TargetFormats stores.
    /// </summary>
    public enum _CompressionFormats
    {
        Format_MP3 = 1,
        Format_Flac = 2,
        Format_WAV = 4
    }
}
