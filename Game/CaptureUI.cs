/*
 * Shows the chance of catching the current enemy monster and rolls that chance when the capture
 * button is pressed. Show slides the panel in or out and tracks this in showing. On success the
 * button handler adds the monster as a pet, and it reports the outcome through captureCallback.
 */
using UnityEngine;
using System;

public class CaptureUI : MonoBehaviour {
    public UIButton normalCaptureBtn;   // 普通抓捕
    public SpriteText capturePercent;   // 抓捕概率
    public SpriteText toolTip;

	public bool showing { get; set; }

	public CaptureCallback captureCallback { get; set; }

	void Start() {
		showing = false;
        // captureCallback must be assigned before the button can be pressed, since the handler
        // calls it without a null check.
        normalCaptureBtn.SetValueChangedDelegate(OnNormalCapture);
    }

    public void Show(bool visible) {
        // always not exist in the experience world
         if (MapManager.currentArea == PlayerDefault.kLastArea) {
             return;
         }
         
		if (visible) {
            // The catch value is scaled by 100 and floored, so 0.376 is shown as 37%.
            capturePercent.Text = Convert.ToString(Mathf.FloorToInt(PetMgr.CatchPercent(BattleManager.enemy as MonsterBehaviour) * 100f)) + "%";
            showing = true;
			Utility.FireTweenEvent(gameObject, "MoveIn");
            // The tooltip appears only the first time the panel is shown; the saved flag keeps it
            // hidden afterwards.
            if (!PersistValue.GetBool("SHOW_CAPTURE_TOOLTIP")) {
                toolTip.Hide(false);
                PersistValue.SetBool("SHOW_CAPTURE_TOOLTIP", true);
            } else {
                toolTip.Hide(true);
            }
		} else {
            showing = false;
			Utility.FireTweenEvent(gameObject, "MoveOut");
        }
    }

    private void OnNormalCapture(IUIObject uo) {
        MonsterBehaviour monster = BattleManager.enemy as MonsterBehaviour;
        // The roll uses the same value the panel shows, so the displayed odds match the outcome.
        if (Utility.ProbabilityTest(PetMgr.CatchPercent(monster))) {
            PetMgr.AddPet(monster.id);
            captureCallback(true);
        } else {
            captureCallback(false);
        }
    }
}
