using UnityEngine;
using WWData;

/// <summary>
/// The new player's screen: tapping a gender creates the local player with the starting values,
/// saves it and goes home.
/// </summary>
public class CreatePlayerUI : MonoBehaviour
{
    public UIButton maleButton;
    public UIButton femaleButton;
    public int petId;

    void Start()
    {
        maleButton.SetValueChangedDelegate(delegate(IUIObject o) { Create(PlayerGender.Male); });
        femaleButton.SetValueChangedDelegate(delegate(IUIObject o) { Create(PlayerGender.Female); });
        GameEventMgr.Fire(GameEventType.PLAY_BGM);
    }

    void Create(PlayerGender gender)
    {
        PlayerUnitedData data = new PlayerUnitedData();
        data.magicCode = string.Empty;
        data.gender = gender;
        data.level = 1;
        data.currentPet = petId;
        data.showHat = true;
        data.energy = PlayerDefault.kMaxEnergy;
        data.stamina = PlayerDefault.kMaxStamina;
        data.huntChance = PlayerDefault.kMaxHuntChance;

        PlayerManager pm = GO.Get<PlayerManager>();
        pm.CreateLocalPlayer(data);
        pm.SavePlayerData();
        Home.Enter(string.Empty);
    }
}
