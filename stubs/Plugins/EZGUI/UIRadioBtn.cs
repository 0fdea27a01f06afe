// Stand-in for EZ GUI's UIRadioBtn: a control whose taps go to its input delegate.
using UnityEngine;

public class UIRadioBtn : AutoSpriteControlBase
{
}
