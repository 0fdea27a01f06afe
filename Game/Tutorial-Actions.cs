/*
 * Supplies PlayMaker state actions that drive the tutorial by acting on game objects the way a
 * player's tap or gesture would. Most actions find their target through GO.Get or a scene search
 * in OnEnter, act on it, and call Finish at once. Waiting actions instead register a handler with
 * GameEventMgr in OnEnter, call Finish when the matching event arrives, and remove the handler in
 * OnExit. Their handlers return true so other handlers still see the event. DrawSpellFake swaps
 * the draw panel's spell matcher for its own on entry and puts the old one back on exit.
 */
using System.Collections;
using UnityEngine;
using HutongGames.PlayMaker;
using Hashtable = System.Collections.Hashtable;

	[ActionCategory("Wizard World Tutorial")]
	public class GUIInput : FsmStateAction
	{
		/// <summary>
		/// True locks tutorial input on entry and false unlocks it; Reset makes locking the
		/// default.
		/// </summary>
		public bool lockInput;
		
		public override void Reset()
		{
            lockInput = true;
		}
		
		public override void OnEnter()
		{
            Tutorial tutorial = GO.Get<Tutorial>();
            
            if (this.lockInput)
            {
                tutorial.LockInput(); 
            } 
            else
            {
                tutorial.UnlockInput(); 
            }
			
			Finish();
		}
	}

    [ActionCategory("Wizard World Tutorial")]
    public class ClickSpellIcon : FsmStateAction
    {
        [RequiredField]
        public int spellId;
        
        public override void Reset()
        {
            spellId = 0;
        }
        
        public override void OnEnter()
        {
            SpellUIManager ui = GO.Get<SpellUIManager>();
            // Finds the icon with the matching spell id. If none matches, no info is shown, but
            // the action still finishes.
            foreach (SpellUI spellUI in GameObject.FindObjectsOfType(typeof(SpellUI)))
            {
                if (spellUI.spellId == spellId)
                {
                    ui.ShowSpellInfo(spellUI);
                    break;
                }
            }
            Finish();
        }
    }
    
    [ActionCategory("Wizard World Tutorial")]
    public class ClickLearnSpell : FsmStateAction
    {
        
        public override void Reset()
        {
        }
        
        public override void OnEnter()
        {
            GameEventMgr.RegisterHandler(OnEvent);
            
            SpellUIManager ui = GO.Get<SpellUIManager>();
            // Triggers learning as if the button were pressed. The action finishes only when
            // LEARN_SPELL_SUCCESS is delivered, which is at least one frame later because events
            // are queued.
            ui.OnLearnSpell(null);
        }
        
        public override void OnExit()
        {
            GameEventMgr.RemoveHandler(OnEvent);
        }

        private bool OnEvent(GameEvent evt)
        {
            if (evt.type == GameEventType.LEARN_SPELL_SUCCESS)
            {
                Finish();
            }
            return true;
        }
    } 
    
    [ActionCategory("Wizard World Tutorial")]
    public class ClickMapSpot: FsmStateAction
    { 
        [RequiredField]
        public string spotName;
        
        public override void Reset()
        {
            spotName = null;
        }
        
        public override void OnEnter()
        {
            foreach (MapSpot spot in GameObject.FindObjectsOfType(typeof(MapSpot)))
            {
                if (spot.name == spotName)
                {
                    // Spots are matched by GameObject name, and only the first spot with that name
                    // is tapped.
                    spot.OnTapSpot(null);
                    break;
                }
            }
            
            Finish();
        }     
    }
 
    [ActionCategory("Wizard World Tutorial")]
    public class ClickSubMapArea : FsmStateAction
    {
        [RequiredField]
        public int area;
        
        public override void Reset()
        {
            area = 0;
        }
        
        public override void OnEnter()
        {
            // The area is stored before the load call, so it is already set while the level loads.
            MapManager.currentArea = area;
            LoadingThread.LoadLevelSync(GameScene.kMapArea); 
            Finish();
        }        
    }   
    
    [ActionCategory("Wizard World Tutorial")]
    public class WaitForLevelLoaded: FsmStateAction
    {        
        [RequiredField]
        public string levelName;
        
        public override void Reset()
        {
            levelName = string.Empty;
        }

        public override void OnEnter()
        {
            GameEventMgr.RegisterHandler(OnEvent);
        }

        public override void OnExit()
        {
            GameEventMgr.RemoveHandler(OnEvent);
        }

        private bool OnEvent(GameEvent evt)
        { 
            if (evt.type == GameEventType.LEVEL_DID_LOAD)
            {
                // The event's levelName parameter is compared as a string with the configured
                // name, and loads of other levels are ignored.
                if (evt.param["levelName"].ToString() == levelName)
                {
                    Finish();
                }
            }
            return true;
        } 
    } 
    
    [ActionCategory("Wizard World Tutorial")]
    public class MakePlayerUnResistable : FsmStateAction
    {
        [RequiredField]
        public BattleUnitType target;
        
        public override void Reset()
        {
            target = BattleUnitType.AVATAR;
        }
        
        public override void OnEnter()
        {
            // AVATAR targets the local player and its pet; any other value targets
            // BattleManager.enemy and its pet.
            if (target == BattleUnitType.AVATAR)
            {
                PlayerManager pm = GO.Get<PlayerManager>();
                pm.localPlayer.resist = 0;
                pm.localPlayer.critical = 0;
                if (pm.localPlayer.pet != null)
                {
                    // Only the pet's resist is cleared; its critical stays as it is.
                    pm.localPlayer.pet.resist = 0;
                }
            }
            else
            {
				BattleManager.enemy.resist = 0;
				BattleManager.enemy.critical = 0;

				if (BattleManager.enemy.pet != null)
                {
					BattleManager.enemy.pet.resist = 0;
                }
            }
	        
            Finish();
        } 
    }
    
    [ActionCategory("Wizard World Tutorial")]
    public class DrawSpellFake : FsmStateAction
    {
        const string kPresent = "FingerMove_Present";
        
        [RequiredField]
        public string spellMove;
        /// <summary>
        /// Added to the Avatar_Round FSM's Avatar_Current_Spell_Bonus when the expected move is
        /// drawn. For example, 0.5 raises a bonus of 1.0 to 1.5.
        /// </summary>
        public float spellBonus;
        
        /// <summary>
        /// The panel's matcher from before this action took over. It is restored in OnExit and is
        /// also called on a correct draw, so normal spell handling still runs.
        /// </summary>
        private SpellMatcher m_OldSpellMatcher;

        public override void Reset()
        {
            spellMove = string.Empty;
        }
        
        public override void OnEnter()
        {
            // Unlocks every touchable so the gesture can be drawn even if input was locked
            // earlier.
            Touchable.UnlockAll();

            SpellDrawPanel panel = GO.Get<SpellDrawPanel>();
            m_OldSpellMatcher = panel.spellMatchHandler;
            panel.spellMatchHandler = new SpellMatcher(SpellMatchHandler);

            return;
        }
        
        public override void OnExit()
        {
            
            SpellDrawPanel panel = GO.Get<SpellDrawPanel>();
            panel.spellMatchHandler = m_OldSpellMatcher;
            
            Touchable.UnlockAll();
        }
        
        private void SpellMatchHandler(string result, float rating)
        {
            // Draws other than spellMove are swallowed. The old matcher is not called, and the
            // action keeps waiting.
            if (result == spellMove)
            {
                m_OldSpellMatcher(result, rating);

                GameObject fsmPipeline = GameObject.Find("Script_Magic");

                PlayMakerFSM[] fsms = fsmPipeline.GetComponents<PlayMakerFSM>();
                PlayMakerFSM magicFSM = null;
                // Takes the first FSM named Avatar_Round on the Script_Magic object.
                foreach (PlayMakerFSM fsm in fsms)
                {
                    if (fsm.FsmName == "Avatar_Round")
                    {
                        magicFSM = fsm;
                        break;
                    }
                }
                Dbg.Assert(magicFSM != null);

                FsmFloat spellBonusFsm = magicFSM.FsmVariables.GetFsmFloat("Avatar_Current_Spell_Bonus");
                spellBonusFsm.Value += spellBonus;

                Finish();
            }
        }
    }
    
    [ActionCategory("Wizard World Tutorial")]
    public class CreateOfficer : FsmStateAction
    {
        public override void Reset()
        { }
        
        public override void OnEnter()
        {
            Tutorial1 tut = GO.Get<Tutorial1>();
            tut.CreateBattleDirector();
            Finish();
        }
    }
    
    [ActionCategory("Wizard World Tutorial")]
    public class WaitForPlayerTurn : FsmStateAction
    {
        [RequiredField]
        public BattleUnitType target;
        
        public override void Reset()
        {
            target = BattleUnitType.AVATAR;
        }
        
        public override void OnEnter()
        {
            GameEventMgr.RegisterHandler(OnEvent);
        }
        
        public override void OnExit()
        {
            GameEventMgr.RemoveHandler(OnEvent);
        }
        
        private bool OnEvent(GameEvent evt)
        {
            if (evt.type == GameEventType.TURN_START)
            {
                // Finishes when the event's player flag is true and the target is AVATAR, or when
                // the flag is false and the target is anything else.
                bool player = (bool)evt.param["player"];
                if (player == (target == BattleUnitType.AVATAR))
                {
                    Finish();
                }
            }
            return true;
        }
    }
    
    [ActionCategory("Wizard World Tutorial")]
    public class ShowDialog : FsmStateAction
    {
        [RequiredField]
        public string stringKey;
        
        public override void Reset()
        {
            stringKey = string.Empty;
        }
        
        public override void OnEnter()
        {
            Tutorial tut = GO.Get<Tutorial>();
            Language lang = GO.Get<Language>();
            // The key is set before LocalizeLabel so the label is translated from the new key, and
            // then the dialog is shown.
            tut.dialogText.stringKey = stringKey;
            lang.LocalizeLabel(tut.dialogText);
            tut.SetVisible(true);
            Finish();
        }
    }  
    
    [ActionCategory("Wizard World")]
    public class WaitForBattleStart : FsmStateAction
    {
        
        public override void Reset()
        {
        }
        
        public override void OnEnter()
        {
            GameEventMgr.RegisterHandler(OnEvent);
        }
        
        public override void OnExit()
        {
            GameEventMgr.RemoveHandler(OnEvent);
        }
        
        private bool OnEvent(GameEvent evt)
        {
            if (evt.type == GameEventType.BATTLE_START)
            {
                Finish();
            }
            return true;
        }
    }
    
    [ActionCategory("Wizard World")]
    public class iTweenPlay : FsmStateAction
    {
        [RequiredField]
        public FsmOwnerDefault gameObject;       //tween目标对象
        public FsmBool playAll;
        public FsmString animName;
        
        public override void Reset()
        {
            gameObject = null;                    //初始化tween目标对象为null
            playAll = null;
            animName = null;
        }
        
        public override void OnEnter()
        {
            // UseOwner tweens the FSM's own GameObject; otherwise the object assigned in the field
            // is used.
            GameObject owner = gameObject.OwnerOption == OwnerDefaultOption.UseOwner ? Owner : gameObject.GameObject.Value;
            // playAll chooses between firing every tween event on the object and firing only the
            // one named by animName.
            if (playAll.Value)
            {
                Utility.FireAllTweenEvent(owner, false);
            }
            else
            {
                Utility.FireTweenEvent(owner, animName.Value);
            }
            Finish();
        }
    }
