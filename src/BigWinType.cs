/// <summary>
/// Tiers of win overlay; FiveOfAKind has its own sprite and sound.
/// </summary>
public enum BigWinType
{
	BigWin,
	MegaWin,
	EpicWin,
	FiveOfAKind
}
