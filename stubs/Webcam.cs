// Stand-in for the webcam device, which is not rebuilt here: no camera is opened. It only names
// the model and tells whether it has autofocus, so Options keeps its per-model webcam settings.
namespace EasyTest
{
    public class Webcam
    {
        public string WebcamModel { get; set; } = "Webcam";

        public bool HasAutofocus { get; set; } = true;
    }
}
