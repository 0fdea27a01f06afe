/*
 * Drives the title screen: it shows the client version and a loading label, then, once
 * GameLaunched is called, initializes Mobage and runs a mandatory login. Only a successful login
 * swaps the loading label for the touch-to-play label and buttons. Login errors, a user cancel or
 * no network each show a retry box that calls MobageLogin again after a short delay.
 */
using UnityEngine;

public class TitleUI : MonoBehaviour
{
	public SpriteText	loadingLabel;
	public SpriteText	versionLabel;
	public SpriteText	touchToPlayLabel;
	public GameObject	settingsBoxObj;
	public UIButton[]	guiButtons;

	void Start () 
	{
		// Splits a three-digit version number into its digits. For example, 123 gives major 1,
		// minor 2 and micro 3, shown as "v1.2.3".
		int major = GameInfo.kClientVersion / 100;
		int minor = (GameInfo.kClientVersion - major * 100) / 10;
		int micro = GameInfo.kClientVersion - major * 100 - minor * 10;
		versionLabel.Text = string.Format("v{0}.{1}.{2}", major, minor, micro);

		GameEventMgr.Fire(GameEventType.PLAY_BGM);

		// Starts in the loading state: the loading label is visible, and the touch-to-play label
		// and all buttons are hidden until login succeeds.
		ShowContinue(false);

		if(PersonalInfoMgr.soundOff)
		{
			AudioListener.volume = 0;
		}
	}

	void ShowContinue(bool visible)
	{
		loadingLabel.Hide(visible);
		touchToPlayLabel.Hide(!visible);

		foreach(UIButton btn in guiButtons)
		{
			btn.Hide(!visible);
		}
	}

	public void GameLaunched()
	{
		MobageInit();
		MobageLogin();
	}

	private void MobageInit()
	{
		// When the user logs out, the login is run again with a callback that ignores its result.
		Mobage.Auth.UserLogout += delegate(Mobage.Auth.UserLogoutNotification notification) 
		{
			Mobage.SocialService.executeLogin((status, mobageError) => 
			{
				return;
			});
		};

		Mobage.Mobage.initializeMobageWithStandardParameters(
			GameInfo.kMobageServerEnvironment,
			"YOUR_MOBAGE_PRODUCT_ID",
			GameInfo.kClientVersion.ToString(),
			"YOUR_MOBAGE_CONSUMER_KEY",
			"YOUR_MOBAGE_CONSUMER_SECRET"
		);
	}

	private void MobageLogin()
	{
		if(PlayerNetwork.CheckNetworkReachable())
		{
			System.Collections.Generic.List<string> keys = new System.Collections.Generic.List<string>();
			System.Collections.Generic.List<string> values= new System.Collections.Generic.List<string>();
			
			keys.Add("LOGIN_OPTIONALITY");
			values.Add("mandatory");
			
			Mobage.SocialService.executeLoginWithParams(keys, values, (status, error) => 
			{
				switch(status)
				{
				case Mobage.CancelableAPIStatus.ERROR:
					GO.Get<GlobalUI>().ShowMsgBoxWithoutClose("LOC_MSG_LOGIN_MOBAGE_FAILED", "LOC_MSG_BUTTON_RETRY", (ok) => 
					{
						// Invoke calls the method by name, so renaming MobageLogin breaks every
						// retry path.
						Invoke("MobageLogin", 0.1f);
					}, true);
					break;
				case Mobage.CancelableAPIStatus.USER_CANCELED:
					GO.Get<GlobalUI>().ShowMsgBoxWithoutClose("LOC_MSG_LOGIN_MOBAGE", "LOC_MSG_BUTTON_RETRY", (ok) => 
					{
						Invoke("MobageLogin", 0.1f);
					}, true);
					break;
				case Mobage.CancelableAPIStatus.SUCCESS:
					{
						ShowContinue(true);
					}

					break;
				}
				return;
			});
		}
		else
		{
			GO.Get<GlobalUI>().ShowMsgBoxWithoutClose("LOC_MSG_NETWORK_DISCONNECT", "LOC_MSG_BUTTON_RETRY", (ok) => 
			{
				Invoke("MobageLogin", 0.1f);
			}, true);
		}
	}

	private void OnTapSettings()
	{
		Instantiate(settingsBoxObj);
	}

	private void OnTapFacebook()
	{
		WWPlugin.OpenUrl(GameInfo.kFacebookUrl);
	}

	private void OnTapTwitter()
	{
		WWPlugin.OpenUrl(GameInfo.kTwitterUrl);
	}

}
