using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 玩家卡牌.
/// </summary>
public class PlayerCard : MonoBehaviour
{
	/// <summary>
	/// 卡牌数量(按技能数量).
	/// </summary>
	public static readonly int[,] kCardsCount = new int[,] {
		{ 6, 4 },
		{ 12, 5 },
		{ 30, 6 },
		};
	/// <summary>
	/// 卡牌使用加成(按卡牌数量).
	/// </summary>
	public static readonly float[] kBonusByCardCount = new float[] {
		0.0f,
		0.0f,
		0.2f,
		0.5f,
		1.0f,
		2.0f,
		5.0f,
		10.0f
		};

	/// <summary>
	/// 卡牌位置列表.
	/// </summary>
	public Transform[] cardPositions;

	/// <summary>
	/// 玩家卡牌集合.
	/// </summary>
	public List<Card> playerCards = new List<Card>();

	/// <summary>
	/// 电脑卡牌集合.
	/// </summary>
	public List<Card> aiCards = new List<Card>();

	/// <summary>
	/// 卡牌栏位集合.
	/// </summary>
	private List<Card> m_CardSlots;

	/// <summary>
	/// 初始化控件.
	/// </summary>
	public void Start()
	{
		// One entry per screen position; null marks a free slot.
		m_CardSlots = new List<Card>(this.cardPositions.Length);

		for (int i = this.cardPositions.Length; i > 0; i--)
		{
			m_CardSlots.Add(null);
		}
	}

	/// <summary>
	/// 刷新卡牌.
	/// </summary>
	public void ReloadCards(Creature player)
	{
		var cards = player.type == CreatureType.PLAYER ? playerCards : aiCards;

		int totalNum = GetTotalCardsCount(player);

		// Only tops the hand up to the total; cards already held are kept.
		if (totalNum > 0 && cards.Count < totalNum)
		{
			for (int i = totalNum - cards.Count; i > 0; i--)
			{
				PlayerSpell spell = RandomOneSpell(player);

				Card card = new Card(spell);
				cards.Add(card);

				if (player.type == CreatureType.PLAYER)
				{
					card.icon = (GameObject)GameObject.Instantiate(spell.spell.icon);
					// If every slot is taken, the card is still held but its icon is not placed in
					// a slot.
					PushCardToSlot(card);
				}
			}
		}
	}

	/// <summary>
	/// 是否持有一个技能卡牌.
	/// </summary>
	/// <returns><c>true</c>, if one spell card was have, <c>false</c> otherwise.</returns>
	/// <param name="playerType">Player type.</param>
	/// <param name="spell">Spell.</param>
	public bool HaveSpellCard(CreatureType playerType, Spell spell)
	{
		var cards = playerType == CreatureType.PLAYER ? playerCards : aiCards;

		return cards.FindAll(c => c.spell.spell == spell).Count > 0;
	}

	/// <summary>
	/// 移除所有卡牌.
	/// </summary>
	public void RemoveAllCards()
	{
		foreach (var card in playerCards)
		{
			Destroy(card.icon);
			PopCardFromSlot(card);
		}

		playerCards.Clear();
		aiCards.Clear();
	}

	/// <summary>
	/// 消耗一个卡牌.
	/// </summary>
	/// <param name="playerType">Player type.</param>
	/// <param name="spell">Spell.</param>
	public float ConsumeCard(CreatureType playerType, Spell spell)
	{
		var cards = playerType == CreatureType.PLAYER ? playerCards : aiCards;

		// FindAll returns a separate list, so removing from the hand inside the loop below does
		// not disturb the iteration.
		var findCards = cards.FindAll(c => c.spell.spell == spell);

		// Index by how many matching cards are held. For example, three matching cards give 0.5,
		// and zero or one give no bonus. A hand holds at most six cards, so the index stays within
		// the table.
		var bonus = kBonusByCardCount[findCards.Count];

		foreach (var card in findCards)
		{
			if (playerType == CreatureType.PLAYER)
			{
				Destroy(card.icon);
				PopCardFromSlot(card);
			}

			cards.Remove(card);
		}

		return bonus;
	}

	/// <summary>
	/// 加入卡牌至图标栏位.
	/// </summary>
	private void PushCardToSlot(Card card)
	{
		for (int i = 0; i < m_CardSlots.Count; i++)
		{
			if (m_CardSlots[i] == null)
			{
				m_CardSlots[i] = card;
				Utility.CopyTransform(cardPositions[i], card.icon.transform);
				return;
			}
		}
	}

	/// <summary>
	/// 从图标栏位弹出一个图标.
	/// </summary>
	private void PopCardFromSlot(Card card)
	{
		for (int i = 0; i < m_CardSlots.Count; i++)
		{
			if (m_CardSlots[i] == card)
			{
				// Popping a card from its slot also destroys its icon.
				Destroy(card.icon);
				m_CardSlots[i] = null;
				return;
			}
		}
	}

	/// <summary>
	/// 随机一个技能卡牌.
	/// </summary>
	/// <returns>The random spell card.</returns>
	/// <param name="player">Player.</param>
	private PlayerSpell RandomOneSpell(Creature player)
	{
		// The upper bound is exclusive for ints, so any skill index can be chosen.
		int index = Random.Range(0, player.spells.Count);
		return player.spells[index];
	}

	/// <summary>
	/// 获取总卡牌数量.
	/// </summary>
	/// <returns>The total cards count.</returns>
	/// <param name="player">Player.</param>
	private int GetTotalCardsCount(Creature player)
	{
		int count = player.spells.Count;

		// Rows are checked in order, so the first row whose skill limit is not exceeded applies.
		// For example, 8 skills give 5 cards. More than 30 skills give 0, and nothing is dealt.
		for (int i = 0; i < kCardsCount.GetLength(0); i++)
		{
			if (count <= kCardsCount[i, 0])
			{
				return kCardsCount[i, 1];
			}
		}

		return 0;
	}

	/// <summary>
	/// 卡牌.
	/// </summary>
	public class Card
	{
		/// <summary>
		/// 对应技能.
		/// </summary>
		public PlayerSpell spell;

		/// <summary>
		/// 卡牌图标.
		/// </summary>
		public GameObject icon;

		public Card(PlayerSpell spell)
		{
			this.spell = spell;
		}
	}
}
