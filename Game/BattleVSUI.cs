/*
 * Shows the challenge screen that compares the local player's stats with a chosen opponent before
 * a PVP battle. The caller must set enemy and returnScene right after instantiating it, because
 * Start reads them to fill both stat columns. Challenging runs once, after a short delay: it
 * spends stamina, saves, detaches the enemy object, hands it to BattleManager and starts the
 * battle, recording the battle time that drives the arena cooldown. Closing instead restores input
 * and plays the exit tween.
 */
using UnityEngine;
using System;

public class BattleVSUI : ModelUI 
{
    public FriendsPortrait avatarPortrait;
    public SysFontLabel avatarName;
    public SpriteText avatarLevel;
    public SpriteText avatarRank;
    public SpriteText avatarWinning;
	public SpriteText avatarWizardPoint;
    public SpriteText avatarHp;
    public SpriteText avatarDmg;
    public SpriteText avatarArmor;
    public SpriteText avatarCritical;
    public SpriteText avatarFireDmg;
    public SpriteText avatarIceDmg;
    public SpriteText avatarThunderDmg;
    public SpriteText avatarFireArmor;
    public SpriteText avatarIceArmor;
    public SpriteText avatarThunderArmor;

    public FriendsPortrait enemyPortrait;
    public SysFontLabel enemyName;
    public SpriteText enemyLevel;
    public SpriteText enemyRank;
    public SpriteText enemyWinning;
	public SpriteText enemyWizardPoint;
    public SpriteText enemyHp;
    public SpriteText enemyDmg;
    public SpriteText enemyArmor;
    public SpriteText enemyCritical;
    public SpriteText enemyFireDmg;
    public SpriteText enemyIceDmg;
    public SpriteText enemyThunderDmg;
    public SpriteText enemyFireArmor;
    public SpriteText enemyIceArmor;
    public SpriteText enemyThunderArmor;
    public UIButton challengeButton;
    public UIButton closeButton;

    private PlayerManager m_PlayerMgr;
    /// <summary>
    /// Guards against a double tap scheduling DoChallenge twice.
    /// </summary>
    private bool m_BattleStart;

    /// <summary>
    /// Must be set before Start runs; Start dereferences it without a null check.
    /// </summary>
    public Player enemy { get; set; }
    public string returnScene { get; set; }    // return to scene after battle
    
	// Use this for initialization
	void Start () 
	{
        m_PlayerMgr = GO.Get<PlayerManager>();

        // input handler
        challengeButton.SetValueChangedDelegate(OnTapChallenge);
        closeButton.SetValueChangedDelegate(OnTapClose);
        // Paired with UnlockInput in OnTapClose; the challenge path doesn't call UnlockInput here.
        LockInput();

        // populate data
        avatarName.SetText(m_PlayerMgr.localPlayer.nickName);
        avatarLevel.Text = m_PlayerMgr.localPlayer.level.ToString();
        avatarRank.Text = m_PlayerMgr.localPlayer.wpRank.ToString() + "th";
        // Win rate is floored and shows 0% with no battles, avoiding a divide by zero: 7 wins out
        // of 9 gives 77.7, shown as 77%.
        avatarWinning.Text = (m_PlayerMgr.localPlayer.totalBattleCount == 0) ? "0%" : Mathf.FloorToInt((float)m_PlayerMgr.localPlayer.victoryBattleCount / (float)m_PlayerMgr.localPlayer.totalBattleCount * 100).ToString() + "%";
		avatarWizardPoint.Text = m_PlayerMgr.localPlayer.wizardPoint.ToString();
        avatarHp.Text = Convert.ToString(Mathf.FloorToInt(m_PlayerMgr.localPlayer.healthTotal));
        avatarDmg.Text = Convert.ToString(Mathf.FloorToInt(m_PlayerMgr.localPlayer.damage));
        avatarArmor.Text = Convert.ToString(Mathf.FloorToInt(m_PlayerMgr.localPlayer.armorTotal));
        // Critical is stored as a fraction, e.g. 0.125 is shown as 12%.
        avatarCritical.Text = Convert.ToString(Mathf.FloorToInt(100f * m_PlayerMgr.localPlayer.critical)) + "%";
        avatarFireDmg.Text = Mathf.FloorToInt(m_PlayerMgr.localPlayer.fireDamage).ToString();
        avatarIceDmg.Text = Mathf.FloorToInt(m_PlayerMgr.localPlayer.iceDamage).ToString();
        avatarThunderDmg.Text = Mathf.FloorToInt(m_PlayerMgr.localPlayer.thunderDamage).ToString();
        avatarFireArmor.Text = Mathf.FloorToInt(m_PlayerMgr.localPlayer.fireArmor).ToString();
        avatarIceArmor.Text = Mathf.FloorToInt(m_PlayerMgr.localPlayer.iceArmor).ToString();
        avatarThunderArmor.Text = Mathf.FloorToInt(m_PlayerMgr.localPlayer.thunderArmor).ToString();
        avatarPortrait.Build(m_PlayerMgr.localPlayer);
        
        enemyPortrait.Build(this.enemy);
        enemyWizardPoint.Text = this.enemy.wizardPoint.ToString();
        enemyHp.Text = Convert.ToString(Mathf.FloorToInt(enemy.healthTotal));
        enemyDmg.Text = Convert.ToString(Mathf.FloorToInt(enemy.damage));
        enemyArmor.Text = Convert.ToString(Mathf.FloorToInt(enemy.armorTotal));
        enemyCritical.Text = Convert.ToString(Mathf.FloorToInt(100f * enemy.critical)) + "%";
        enemyFireDmg.Text = Mathf.FloorToInt(enemy.fireDamage).ToString();
        enemyIceDmg.Text = Mathf.FloorToInt(enemy.iceDamage).ToString();
        enemyThunderDmg.Text = Mathf.FloorToInt(enemy.thunderDamage).ToString();
        enemyFireArmor.Text = Mathf.FloorToInt(enemy.fireArmor).ToString();
        enemyIceArmor.Text = Mathf.FloorToInt(enemy.iceArmor).ToString();
        enemyThunderArmor.Text = Mathf.FloorToInt(enemy.thunderArmor).ToString();

        enemyName.SetText(this.enemy.nickName);
        enemyLevel.Text = this.enemy.level.ToString();
        enemyRank.Text = this.enemy.wpRank.ToString() + "th";
        enemyWinning.Text = (enemy.totalBattleCount == 0) ? "0%" : Mathf.FloorToInt((float)enemy.victoryBattleCount / (float)enemy.totalBattleCount * 100).ToString() + "%";
    } // Start
    
	public void OnTapChallenge(IUIObject uo)
	{
	    if (!m_BattleStart)
        {
            m_BattleStart = true;

            // Invoke finds DoChallenge by name, so it must keep that name; the 0.8 s delay runs
            // before the battle starts.
            Invoke("DoChallenge", 0.8f);
        }
	} // OnTapChallenge
	
	public void DoChallenge()
	{
        // The battle's stamina cost is taken and saved before the battle begins.
        m_PlayerMgr.localPlayer.stamina -= PlayerDefault.kStaminaConsumePerPVPBattle;
        m_PlayerMgr.SavePlayerData();
        GameEventMgr.Fire(GameEventType.GUI_PLAYER_INFO_UPDATE);

        BattlePVPManager.battlingPlayerMc = enemy.magicCode;
        
        // detach enemy data
        this.enemy.transform.parent = null;
        if (this.enemy.pet) this.enemy.pet.transform.parent = null;
        this.enemy.Persist();

        // apply enemy resist to remind challengers
        this.enemy.resist += 0.03f;
        
        // battle manager take over enemy control
        BattleManager.enemy = this.enemy;
        
        // apply item bonus to battle data
        m_PlayerMgr.localPlayer.InitializeAttributes();
        BattleManager.BattleStart(BattleType.PVP, returnScene);

		// Tutorial battles don't start the 600-second arena cooldown read by BattlePVPGUI.
		if (GO.Get<Tutorial>() == null)
		{
			PersonalInfoMgr.lastPVPBattleTime = Utility.GetCurrentFileTime();
		}
	} // DoChallenge
	
    private void OnTapClose(IUIObject uo)
    {
        UnlockInput();
        // The screen is dismissed only by the Move_Out tween; nothing is destroyed here.
        Utility.FireTweenEvent(this.gameObject, "Move_Out");
    } // OnTapClose
}
