/*
 * Merges kSynthesizeGemCount identical gems into the gem named by their upgradeId. Slots call
 * PluginGem and UnpluginGem, which track a count, the shared gem type and the dropped icons, and
 * show the synthesize button once four gems are in. Synthesizing locks input and plays each slot's
 * animation. After two seconds it destroys the icons, empties the slots, adds the upgraded gem to
 * the inventory, and shows a color effect with the new gem. Five seconds later a success box
 * appears and input is unlocked.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class GemSynthesizeUI : MonoBehaviour
{
    static readonly int kSynthesizeGemCount = 4;

    public GemSlotUI[] slots;
    public UIButton synthesizeBtn;
    public UIButton closeBtn;
	public UIButton helpButton;

	public GemInventoryUI gemInventory;

	public UIButton synthesizeEffect;
    public GameObject successEffectPurple;
    public GameObject successEffectBlue;
    public GameObject successEffectRed;
    public GameObject successEffectWhite;
	public GameObject failedEffect;
	public Transform newGemPos;

    public GameObject messageObject;
    public string tutorialRes;

    /// <summary>
    /// The gem type shared by all slotted gems; null when no gem is slotted.
    /// </summary>
    Gem m_CurrentGem;
    int m_GemCount ;
    List<GameObject> m_GemObjects = new List<GameObject>();

    /// <summary>
    /// Rejects, with a message, a gem whose upgradeId is -1 and a gem whose id differs from those
    /// already slotted; the first accepted gem sets the type. Example: the fourth accepted copy
    /// raises m_GemCount to 4 and reveals the button and effect.
    /// </summary>
    public bool PluginGem(Gem gem, GameObject gemObject)
    {
        if (gem.upgradeId == -1)
        {
            GameObject obj = Instantiate(messageObject) as GameObject;
            obj.GetComponent<LocalLabel>().SetKey("LOC_MSG_GEM_HIGHEST_LEVEL");
            return false;
        }

        if (m_CurrentGem != null && gem.id != m_CurrentGem.id)
        {
            GameObject obj = Instantiate(messageObject) as GameObject;
            obj.GetComponent<LocalLabel>().SetKey("LOC_MSG_GEM_DIFFERENT");
            return false;
        }

        m_CurrentGem = gem;
        m_GemCount++;
        m_GemObjects.Add(gemObject);

        if (m_GemCount == kSynthesizeGemCount)
        {
            synthesizeBtn.gameObject.SetActiveRecursively(true);
			synthesizeEffect.Hide(false);
        }

        return true;
    }

    /// <summary>
    /// The argument is not used. The count drops by one, the type is cleared at zero, and the
    /// button is hidden below four.
    /// </summary>
    public void UnpluginGem(Gem gem)
    {
        m_GemCount--;

        if (m_GemCount <= 0)
        {
            m_CurrentGem = null;
        }

        if (m_GemCount < kSynthesizeGemCount)
        {
            synthesizeBtn.gameObject.SetActiveRecursively(false);
			synthesizeEffect.Hide(true);
        }
    }

    void Start()
    {
        PlayerManager pm = GO.Get<PlayerManager>();

        synthesizeBtn.SetValueChangedDelegate(OnTapSynthesize);
        helpButton.SetValueChangedDelegate(OnTapHelp);
        closeBtn.SetValueChangedDelegate(OnTapBack);

        if (pm.localPlayer.gems.Count > 0)
        {
            if (!PersistValue.GetBool("SHOW_SYNTHESIZE_GEM_TUTORIAL"))
            {
                PersistValue.SetBool("SHOW_SYNTHESIZE_GEM_TUTORIAL", true);

                GameObject o = Instantiate(Resources.Load(tutorialRes, typeof(GameObject))) as GameObject;
                o.transform.Find("UI_Button_Trigger").GetComponent<UIButton>().SetValueChangedDelegate(delegate(IUIObject uo)
                {
                    Destroy(o);
                });
            }
        }
    }

	void OnTapHelp(IUIObject uo)
	{
		GO.Get<GlobalUI>().ShowHelpMsgBox("LOC_MSG_HELP_GEM");
	}

    void OnTapSynthesize(IUIObject uo)
    {
        // Input stays locked through both coroutines, about seven seconds, until NewGemSpawn
        // unlocks it.
        UIManager.instance.LockInput();
        foreach (var item in slots)
        {
            item.gameObject.animation.Play();
        }

        StartCoroutine(SynthesizeDone());
    }

    IEnumerator SynthesizeDone()
    {
        yield return new WaitForSeconds(2);

        // Icons are destroyed before the slots are emptied; each slot's UnplugGem then clears its
        // own references.
        foreach (var item in m_GemObjects)
        {
            Destroy(item);
        }

        synthesizeBtn.gameObject.SetActiveRecursively(false);
		synthesizeEffect.Hide(true);
        m_GemObjects.Clear();
        foreach (var item in slots)
        {
            item.UnplugGem();
        }

        GemDatabase db = GO.Get<GemDatabase>();
        // m_CurrentGem is still set here and is reset only at the end, after the upgrade has been
        // looked up.
        Gem upgradeGem = db.GetById(m_CurrentGem.upgradeId);

		gemInventory.AddGem(upgradeGem);

        // A color other than the four checked leaves effect null.
        System.Object effect = null;
        if(upgradeGem.color == Gem.Color.Blue)
        {
            effect = Instantiate(successEffectBlue);
        }
        if (upgradeGem.color == Gem.Color.Purple)
        {
            effect = Instantiate(successEffectPurple);
        }
        if (upgradeGem.color == Gem.Color.Red)
        {
            effect = Instantiate(successEffectRed);
        }
        if (upgradeGem.color == Gem.Color.White)
        {
            effect = Instantiate(successEffectWhite);
        }

		GameObject gemObject = Instantiate(Resources.Load(upgradeGem.icon, typeof(GameObject))) as GameObject;
		gemObject.transform.parent = newGemPos;
		Utility.ResetLocalTransform(gemObject.transform);

        StartCoroutine(NewGemSpawn(effect, gemObject));

        // Resetting the count and type last readies the screen for another merge.
        m_GemCount = 0;
        m_CurrentGem = null;
    }

    IEnumerator NewGemSpawn(System.Object effectObject, System.Object gemObject)
    {
        yield return new WaitForSeconds(5);

        GameObject.Destroy(effectObject as GameObject);
        GameObject.Destroy(gemObject as GameObject);

        GO.Get<GlobalUI>().ShowMsgBox("LOC_MSG_GEM_MERGE_SUCCESS", "LOC_MSG_OK", null);
        UIManager.instance.UnlockInput();
    }

    void OnTapBack(IUIObject uo)
    {
        PlayerManager pm = GO.Get<PlayerManager>();

        // SendMessage reaches the private ReturnGemToPlayer on each child slot; the data is then
        // saved and the home scene entered.
        GemSlotUI[] slotUIs = this.GetComponentsInChildren<GemSlotUI>();
        foreach (var item in slotUIs)
        {
            item.SendMessage("ReturnGemToPlayer", pm.localPlayer);
        }
        pm.SavePlayerData();
        Home.Enter(string.Empty);
    }
}
