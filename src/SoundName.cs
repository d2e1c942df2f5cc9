/// <summary>
/// Named indices into the AudioSources on the Sounds object, as SoundControl.Play takes them.
/// </summary>
public static class SoundName
{
	public const int CLANG = 10;
	public const int MINECANCEL = 19;
	public const int SUPERMISSILE = 21;
}
