using UnityEngine;
using Xunit;

public class PluginTests
{
    // Screens count on a button's value-changed delegate running once a tap, on the tap and not
    // the press, and never while the button is disabled (a used treasure slot, a locked area).
    [Fact]
    public void ButtonInvokesOnItsTapOnlyWhileEnabled()
    {
        EnginePlayer.Reset();
        UIButton button = new GameObject("Button").AddComponent<UIButton>();
        int invoked = 0;
        button.SetValueChangedDelegate(delegate(IUIObject obj) { invoked++; });

        button.OnInput(new POINTER_INFO { evt = POINTER_INFO.INPUT_EVENT.PRESS });
        Assert.Equal(0, invoked);
        Assert.True(UIManager.instance.Tap(button));
        Assert.Equal(1, invoked);

        button.SetControlState(UIButton.CONTROL_STATE.DISABLED);
        UIManager.instance.Tap(button);
        Assert.Equal(1, invoked);
        EnginePlayer.Reset();
    }
}
