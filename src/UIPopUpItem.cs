using UnityEngine;

// = Description:	아이템 상세 인포 팝업

public class UIPopUpItem : MonoBehaviour
{
	
	#region ●━━━━━━━━━━━━━ ◆ 인스펙터 연결 변수 ◆  ━━━━━━━━━━━━━● 

	public              UISprite                        USItemIcon;         // 아이템 아이콘
	public              UISprite                        USSaleIcon;         // 할인 이미지
	public              UILabel                         LBSaleItem;         // 행운아이템
	public              UILabel                         LBSaleMoney;        // 할인 비용2
	
	#endregion

	#region ●━━━━━━━━━━━━━━━━ ◆ 변수 ◆ ━━━━━━━━━━━━━━━━● 
	/// <summary>
	/// Picks which of the two price presentations the popup shows.
	/// </summary>
	public GlobalEnumList.E_SALE_TYPE eSaleType; // 할인전 또는 할인으로 표시
	#endregion
	
	#region ●━━━━━━━━━━━━━━ ◆ 엔진 메서드 ◆ ━━━━━━━━━━━━━━● 

	#endregion
	
}
