/// <summary>
/// A CommonMsgBox variant that adds one SpriteText label field, magicCodeLb.
/// </summary>
public class ShowMagicCodeUI : CommonMsgBox
{
	public SpriteText magicCodeLb;
}
