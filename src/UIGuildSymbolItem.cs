/*
 * Holds the sprite reference used to show one guild symbol.
 */
using UnityEngine;


public class UIGuildSymbolItem : MonoBehaviour {

	public UISprite GuildSymbol;
}
