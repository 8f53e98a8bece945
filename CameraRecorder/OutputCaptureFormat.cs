namespace CameraRecorder
{
	// Output format of a saved capture
	public enum OutputCaptureFormat
	{
		Jpeg
	}
}
