/// <summary>
/// Seven page kinds, numbered 0 (menu) to 6 (BlankPage) by declaration order.
/// </summary>
public enum AdsPageType
{
	menu,
	upgradeOrLevelSelection,
	lf,
	lc,
	prelf,
	ingame,
	BlankPage
}
