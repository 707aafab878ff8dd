/// <summary>
/// One toast: a completed mission, or an unlocked character with its index.
/// </summary>
public class LocalNoti
{
	public bool IsMission { get; set; }
	public MissonConfig.Character Character { get; set; }
	public string Message { get; set; }
	public int CharacterIndex { get; set; }
}
