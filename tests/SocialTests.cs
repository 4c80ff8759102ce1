// Chat, party and friends (notes/jobs.md #89-#105), from a character in the zone through the handlers
// the buttons call, against the server stand-in.
using System;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class SocialTests : IDisposable
{
	readonly TestHost mHost = new TestHost();

	public void Dispose() { mHost.Dispose(); }

	static bool Shown(string text) { return TestHost.Labels().Exists(l => l.Contains(text)); }

	// #103, #105: the chat window opens from the HUD's chat; a line on the all tab comes back from the
	// server with the banned word masked.
	[Fact]
	public void Chat_All_MasksBannedWord()
	{
		mHost.EnterWorld("chat103", "Chatter");
		mHost.Press<UIInGameChat>("OnClickChatDetaile");
		mHost.Type<UIChat>("InputChat", "hello idiot");
		mHost.Press<UIChat>("OnClickSendChatting");
		mHost.Until(() => Shown("Chatter[/url]>  hello *****"), "chat line");
		Assert.False(Shown("idiot"));
	}
}
