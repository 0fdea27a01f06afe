/*
 * Row widget for entering a map spot, filling its energy and chance labels and reward slots from
 * values set before Start runs.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Map spot enter row UI.
/// </summary>
public class MapSpotEnterRowUI : MonoBehaviour {
	public UIButton button;
	public SpriteText energyLabel;
	public SpriteText chancesLabel;
	public RewardItemUI[] rewardUIs;

	public int energy
	{
		get; set;
	}
	
	public int chance
	{
		get; set;
	}
	
	public List<RewardItem> rewards
	{
		get; set;
	}

	void Start()
	{
		if(rewards != null && rewards.Count > 0 && rewardUIs.Length > 0)
		{
			Rewards.Present(new List<RewardItemUI>(rewardUIs), rewards);
		}	

		if(energyLabel != null)
		{
			energyLabel.Text = energy.ToString();
		}		

		if(chancesLabel != null)
		{
			chancesLabel.Text = chance.ToString();
		}				
	}

	public void AddReward(RewardItem item)
	{
		// The list is created lazily, so rewards stays null until the first AddReward call or
		// direct assignment.
		if(rewards == null)
		{
			rewards = new List<RewardItem>();
		}
		rewards.Add(item);
	}
}
