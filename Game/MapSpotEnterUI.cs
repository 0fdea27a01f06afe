/*
 * Shows the options for entering a map spot and carries out whichever one the player taps:
 * entering the spot, a quick clear, an explore lottery or a pet hunt. Start wires each row button
 * that is assigned, fills the difficulty labels from the spot's first monster, and locks input
 * unless a Tutorial exists. Each action first pays its cost (energy, or a hunt chance), saves and
 * fires a player-info update, then destroys this panel through OnTapClose. Explore and hunt grant
 * their rewards later, in completion delegates on the objects they spawn, and a failed energy
 * payment leads to the shared out-of-energy dialog.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using WWData;


#region MonoBehaviours

public class MapSpotEnterUI : ModelUI {

    /// <summary>
    /// Every row is optional; Start wires a button only for the rows that are assigned, and each
    /// row's energy and rewards fields supply that option's cost and payout.
    /// </summary>
    public MapSpotEnterRowUI newAreaRowUI;
    public MapSpotEnterRowUI quickCleaRowUI;
    public MapSpotEnterRowUI conquerRowUI;
    public MapSpotEnterRowUI exporeRowUI;
    public MapSpotEnterRowUI huntRowUI;

    public UIButton closeButton;

    public GameObject exploreObject;
    public GameObject huntObject;
    public GameObject magnifierObject;
    public GameObject payToEnableWipeoutObject;

    /// <summary>
    /// suitLevelLabel and difficutLabels are read only when newAreaRowUI is assigned.
    /// </summary>
    public SpriteText suitLevelLabel;
    public SpriteText[] difficutLabels;

    private PlayerManager m_PlayerMgr;


    /// <summary>
    /// The spot the panel was opened from; the hunt magnifier is parented under its transform.
    /// </summary>
    public MapSpot fromSpot {
        get;
        set;
    }

    /// <summary>
    /// Must be set before Start runs, because Start reads spot.monsters[0] when the new-area row
    /// exists.
    /// </summary>
    public MapSpot spot {
        get;
        set;
    }

    public MapManager mapMgr {
        get;
        set;
    }
	
    void Start () {
        m_PlayerMgr = GO.Get<PlayerManager>();

        if (newAreaRowUI != null) {
            newAreaRowUI.button.SetValueChangedDelegate(OnTapNewAreaRow);
            // This indexing throws if the spot has no monsters.
            suitLevelLabel.Text = spot.monsters[0].level.ToString();

            int difficultIndex = 0;
            // Example: a monster at level 12 against a player at level 10 gives leveldif 2, so
            // index 2; a level 8 monster gives -2, so index 0.
            int leveldif = spot.monsters[0].level - m_PlayerMgr.localPlayer.level;
            if (leveldif <= -2) {
                difficultIndex = 0;
            } else if (leveldif <= 0) {
                difficultIndex = 1;
            } else if (leveldif <= 2) {
                difficultIndex = 2;
            } else {
                difficultIndex = 3;
            }

            // Only the label at difficultIndex stays visible; if the array has fewer than four
            // labels, a high index leaves all of them hidden.
            for (int i = 0; i < difficutLabels.Length; i++) {
                difficutLabels[i].Hide(i != difficultIndex);
            }
        }

        if (conquerRowUI != null) {
            conquerRowUI.button.SetValueChangedDelegate(OnTapConquerAreaRow);
        }

        if (quickCleaRowUI != null) {
            quickCleaRowUI.button.SetValueChangedDelegate(OnTapQuickClearRow);
        }

        if (exporeRowUI != null) {
            exporeRowUI.button.SetValueChangedDelegate(OnTapExploreRow);
        }
        
        if (huntRowUI != null) {
            // In the last area the hunt row is switched off entirely rather than left without a
            // handler.
            if (MapManager.currentArea != PlayerDefault.kLastArea) {
                huntRowUI.button.SetValueChangedDelegate(OnTapHuntRow);
            } else {
            	huntRowUI.gameObject.SetActiveRecursively(false);
            }
        }

        closeButton.SetValueChangedDelegate(OnTapClose);

        // OnTapClose runs the same Tutorial test before unlocking, so the lock and unlock stay
        // paired.
        if (GO.Get<Tutorial>() == null) {
            LockInput();
        }
    }

    public void OnTapNewAreaRow(IUIObject uo) {
        EnterSpot(newAreaRowUI.energy);
    }

    public void OnTapQuickClearRow(IUIObject uo) {
        // Once unlocked, quick clear runs straight away; otherwise a paid-unlock prompt is shown
        // first.
        if (PersonalInfoMgr.quickClearEnabled) {
            QuickClear(quickCleaRowUI.energy);
        } else {
            MessageBoxCallback callback = (ok) => {
                if (ok) {
                    // The crystals are taken only after the player confirms, and a successful
                    // payment unlocks quick clear and runs it at once.
                    if (m_PlayerMgr.localPlayer.PayMoney(Item.Currency.CRYSTAL, PlayerDefault.kUnlockQuickClearCrystal)) {
                        PersonalInfoMgr.quickClearEnabled = true;
                        QuickClear(quickCleaRowUI.energy);
                    } else {
                        GO.Get<GlobalUI>().ShowMoneyNotEnough("LOC_MSG_NO_ENOUGH_CRYSTAL");
                    }
                }
            };
            // The prompt is spawned from a prefab and calls back later, so nothing after this line
            // waits for the answer.
            GameObject msgObj = Instantiate(payToEnableWipeoutObject) as GameObject;

            NotEnoughMsgBox msgbox = msgObj.GetComponent<NotEnoughMsgBox>();
            msgbox.messageLabel.SetKey("LOC_MSG_UNLOCK_WIPE_OUT");
            msgbox.messageLabel2.SetKey("LOC_MSG_SKIP_BATTLE");
            msgbox.countLabel.Text = PlayerDefault.kUnlockQuickClearCrystal.ToString();
            msgbox.callback = callback;
        }
    }

    public void OnTapConquerAreaRow(IUIObject uo) {
        EnterSpot(conquerRowUI.energy);
    }

    /// <summary>
    /// Pays the energy, then totals EXP and gold from the spot's monsters without a battle, grants
    /// them, and closes the panel.
    /// </summary>
    void QuickClear(int energyRequired) {
        if (m_PlayerMgr.localPlayer.PayEnergy(energyRequired)) {
            // do battle quickly

            List<MapUnit> spotInfo = spot.BuildSpotInfo();

            // Because of this filter, the foreach cast to MapMonster holds for every element.
            List<MapUnit> monsters = spotInfo.FindAll((u) => u is MapMonster);

            int expRewards = 0;
            int goldRewards = 0;

            foreach (MapMonster m in monsters) {
                Monster monster = GO.Get<MonsterDatabase>().GetById(m.id);
                expRewards += BattleRewards.GetPVEExpReward(m.level, monster.rank, true, m.boss);
                goldRewards += BattleRewards.GetPVEGoldReward(m.level, true, m.boss);
            }

            List<RewardItem> rewards = new List<RewardItem>();
            rewards.Add(new RewardItem { type = RewardItem.Type.EXP, count = expRewards });
            rewards.Add(new RewardItem { type = RewardItem.Type.Gold, count = goldRewards });

            GlobalUI gUI = GO.Get<GlobalUI>();
            // The level-up check runs when the reward box is dismissed, after RewardPlayer has
            // already applied the rewards.
            gUI.ShowRewardMsgBox("LOC_MSG_WIPE_OUT_REWARDS", rewards, false, (ret) => {
                gUI.CheckLevelUp();
            });
            Rewards.RewardPlayer(rewards);
            // Unity defers Destroy to the end of the frame, so the event fire below still runs.
            OnTapClose(null);
            GameEventMgr.Fire(GameEventType.GUI_PLAYER_INFO_UPDATE);
        } else {
            HandleEnergyNotEnough();
        }
    }

    void EnterSpot(int energyRequired) {
        
        if (m_PlayerMgr.localPlayer.PayEnergy(energyRequired)) {
            // Saving here records the energy deduction before the map manager switches to the
            // spot.
            m_PlayerMgr.SavePlayerData();

            mapMgr.EnterSpot(spot);
            OnTapClose(null);
        } else {
            HandleEnergyNotEnough();
        }
    }

    void HandleEnergyNotEnough() {
        // Result 1 tries an energy potion, result 2 loads the mirror world, and any other result
        // does nothing.
        GO.Get<GlobalUI>().ShowMsgBox2("LOC_MSG_OUTOFENERGY", "LOC_MSG_BUTTON_USE_ENERGY_POTION", "LOC_MSG_GO_MIRROR_ARENA", (result) => {
            if (result == 1) {
                if (m_PlayerMgr.localPlayer.GetSpecialItemCount(SpecialItem.Type.Energy) > 0) {
                    // The potion sets energy to the maximum rather than adding to it.
                    m_PlayerMgr.localPlayer.energy = PlayerDefault.kMaxEnergy;
                    m_PlayerMgr.localPlayer.UseSpecialItem(SpecialItem.Type.Energy, 1);
                    m_PlayerMgr.SavePlayerData();
                    GameEventMgr.Fire(GameEventType.GUI_PLAYER_INFO_UPDATE);

                    GO.Get<GlobalUI>().ShowMsgBox("LOC_MSG_ITEM_ENERGYRECOVER_USED", "LOC_MSG_OK", null);
                } else {
                    GO.Get<GlobalUI>().ShowMsgBox("LOC_MSG_NO_ENERGY_BOTTLE", "LOC_MSG_OK", null);
                }
            }

            if (result == 2) {
                LoadingThread.LoadLevelSync(GameScene.kMirrorWorld);
            }
        });
    }

    void OnTapExploreRow(IUIObject uo) {
        GlobalUI gUI = GO.Get<GlobalUI>();
        
        if (m_PlayerMgr.localPlayer.PayEnergy(exporeRowUI.energy)) {
            m_PlayerMgr.SavePlayerData();
            GameEventMgr.Fire(GameEventType.GUI_PLAYER_INFO_UPDATE);

            GameObject go = Instantiate(exploreObject) as GameObject;
            LotteryUI lu = go.GetComponent<LotteryUI>();
            lu.spot = spot;
            // The rewards are granted only when the lottery finishes, well after this panel has
            // been destroyed.
            lu.completeDelegate = () => {
                GO.Get<SoundManager>().FadeIn();
                Rewards.RewardPlayer(exporeRowUI.rewards);
                gUI.ShowRewardMsgBox("LOC_MSG_QUEST_REWARD", exporeRowUI.rewards, false, (ret) => {
                    gUI.CheckLevelUp();
                });

                GameEventMgr.Fire(GameEventType.GUI_PLAYER_INFO_UPDATE);
            };
            OnTapClose(null);
            mapMgr.FadeIn();
            GO.Get<SoundManager>().FadeOutHalf();
        } else {
            HandleEnergyNotEnough();
        }
    }

    /// <summary>
    /// Costs one hunt chance instead of energy; the magnifier's founded flag picks one of two
    /// completion paths.
    /// </summary>
    void OnTapHuntRow(IUIObject uo) {
        GlobalUI gUI = GO.Get<GlobalUI>();
        if (m_PlayerMgr.localPlayer.huntChance > 0) {
            m_PlayerMgr.localPlayer.huntChance--;
            m_PlayerMgr.SavePlayerData();
            GameEventMgr.Fire(GameEventType.GUI_PLAYER_INFO_UPDATE);

            OnTapClose(null);
            // This global input lock is released only in one of the completion delegates below.
            UIManager.instance.LockInput();

            GameObject go = Instantiate(magnifierObject) as GameObject;
            MapMagnifierUI mgfUI = go.GetComponentInChildren<MapMagnifierUI>();
            mgfUI.founded = Utility.ProbabilityTest(0.8f);

            // Resetting the local transform after parenting puts the magnifier exactly on
            // fromSpot.
            go.transform.parent = fromSpot.transform;
            Utility.ResetLocalTransform(go.transform);

            if (mgfUI.founded) {
                // Found: the capture scene is spawned, and the rewards are granted and the
                // magnifier destroyed when capture completes.
                mgfUI.completeDelegate = () => {
                    GameObject huntGo = Instantiate(huntObject) as GameObject;
                    MapCapturePet huntUI = huntGo.GetComponent<MapCapturePet>();
                    huntUI.spot = spot;
                    huntUI.completeDelegate = () => {
                        GO.Get<SoundManager>().FadeIn();
                        Rewards.RewardPlayer(huntRowUI.rewards);
                        gUI.ShowRewardMsgBox("LOC_MSG_QUEST_REWARD", huntRowUI.rewards, false, (ret) => {
                            gUI.CheckLevelUp();
                        });

                        GameEventMgr.Fire(GameEventType.GUI_PLAYER_INFO_UPDATE);
                        
                        Destroy(go);
                    };
                    UIManager.instance.UnlockInput();
                    mapMgr.FadeIn();
                    GO.Get<SoundManager>().FadeOutHalf();
                };
            } else {
                // Not found: the same hunt rewards are granted straight away, and input is
                // unlocked.
                mgfUI.completeDelegate = () => {
                    Rewards.RewardPlayer(huntRowUI.rewards);
                    gUI.ShowRewardMsgBox("LOC_MSG_QUEST_REWARD", huntRowUI.rewards, false, (ret) => {
                        gUI.CheckLevelUp();
                    });

                    GameEventMgr.Fire(GameEventType.GUI_PLAYER_INFO_UPDATE);

                    UIManager.instance.UnlockInput();
                    Destroy(go);
                };
            }
        } else {
            GO.Get<GlobalUI>().ShowMsgBox("LOC_MSG_PET_CAPTURE_CHANCE", "LOC_MSG_OK", null);
        }
    }

    /// <summary>
    /// Also called with null from each action after it has paid its cost.
    /// </summary>
    void OnTapClose(IUIObject uo) {
        if (GO.Get<Tutorial>() == null) {
            UnlockInput();
        }
        Destroy(gameObject);
    }
}

#endregion
