/*
 * Window that hosts the exchange rows. On activation it configures the first row as 10 of item
 * 1513 for 1 of item 1514. While the window is enabled, it listens on broadcast id 22 for a result
 * code and refreshes every row on success.
 */
using UnityEngine;

public class UIItemExchange : UIObj
{
	public UIExchangeItem[] ExchangeItem;

	private const int TICKETPIECE_INDEX = 1513;

	private const int TICKET_INDEX = 1514;

	private const int TICKET_PIECE_AMOUNT = 10;

	private void OnEnable()
	{
		// Pairing this with the RemoveListener call in OnDisable keeps exactly one subscription
		// while the window is enabled.
		BroadCastMessenger<int>.AddListener(22, Server_Combine);
	}

	private void OnDisable()
	{
		BroadCastMessenger<int>.RemoveListener(22, Server_Combine);
	}

	public override void Initialize(int depth)
	{
		base.Initialize(depth);
	}

	public override void ActivateUI()
	{
		base.ActivateUI();
		// These literals equal TICKETPIECE_INDEX, TICKET_PIECE_AMOUNT and TICKET_INDEX.
		// ExchangeItem needs at least one element.
		ExchangeItem[0].Set_ExchangeItem(1513, 10, 1514, 1);
		base.gameObject.SetActive(true);
	}

	public override void DeActivateUI()
	{
		base.gameObject.SetActive(false);
		base.DeActivateUI();
	}

	private void Server_Combine(int result)
	{
		// Zero means success. After a success, each row recomputes its count and button tint from
		// the now-changed inventory.
		if (result == 0)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("교환 성공!");
			for (int i = 0; i < ExchangeItem.Length; i++)
			{
				ExchangeItem[i].Set_ExchangeInfo();
			}
		}
		else
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("교환 실패");
		}
	}
}
