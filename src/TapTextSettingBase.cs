/// <summary>
/// Holds one message entry: id, roomNumber, text, se and continuation flag.
/// </summary>
public class TapTextSettingBase
{
	public string id;

	public int roomNumber;

	public string text;

	public string se;

	public bool continuation;
}
