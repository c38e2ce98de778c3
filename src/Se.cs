/// <summary>
/// The game's system sound effects.
/// </summary>
public class Se
{
	public enum TYPE
	{
		SYS_COMMON_BUTTON,
		SYS_BTN_DECIDE,
		SYS_BTN_CANCEL,
		SYS_CAMERA_ZOOM_OUT,
	}
}
