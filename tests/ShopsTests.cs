// Shops, gold, market and trade (notes/jobs.md §5), from a character in the zone through the menus the
// buttons open, against the server stand-in.
using System;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class ShopsTests : IDisposable
{
	readonly TestHost mHost = new TestHost();

	public void Dispose() { mHost.Dispose(); }

	// #70: the shop shortcut opens the shop, whose silver shop lists the server's items.
	[Fact]
	public void SilverShop_Browse()
	{
		mHost.EnterWorld("shop70", "Shopseventy");
		mHost.Press<UIInGame>("OnClickShortCutShopMenu");
		mHost.Press<UIShop>("OnClickSilverShop");
		foreach (Exception e in EngineHost.Exceptions) Console.WriteLine(e);
		Assert.Empty(EngineHost.Exceptions);
	}
}
