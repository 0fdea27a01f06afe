/// <summary>
/// Holds the scene names the game loads and compares against. GameMain picks its startup scene from
/// them, and SoundManager matches Application.loadedLevelName against them to choose music, so each
/// value must equal the scene's real name exactly or those comparisons silently fail.
/// </summary>
public static class GameScene
{	
	public static readonly string kTitle 	= "Initial";
	public static readonly string kHome 	= "Home";
	public static readonly string kMirrorWorld = "MirrorWorld";
	public static readonly string kMap 		= "Map";
	public static readonly string kMapArea  = "Map_Sub";
	public static readonly string kBattleScene = "BattleScene";
	public static readonly string kCreatePlayer = "UI_CreatePlayer";
	public static readonly string kEquipment = "UI_Equipment";
	public static readonly string kMagicBook = "UI_MagicBook";
    public static readonly string kItem = "UI_Item";
    public static readonly string kFriend = "UI_Friends";
    public static readonly string kPurchase = "UI_DollarPurchase";
    public static readonly string kPetUI = "UI_Pet";
    public static readonly string kLeaderBoards = "UI_LeaderBoards";
    public static readonly string kPrologue = "Prologue";
}
