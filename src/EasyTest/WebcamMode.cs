namespace EasyTest
{
    /// <summary>
    /// The focus mode of the webcam. Options stores it as an int per webcam model.
    /// </summary>
    public enum WebcamMode
    {
        Focus_Auto,
        Focus_Disable
    }
}
