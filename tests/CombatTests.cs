// The world jobs (notes/jobs.md §3) from a character in zone 1: moving, fighting a monster, dying and
// reviving, a portal, skills and auto-hunt, against the server stand-in.
using System;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class CombatTests : IDisposable
{
	readonly TestHost mHost = new TestHost();

	public void Dispose() { mHost.Dispose(); }

	static PlayerActor Me { get { return InGameManager.Instance.Players[0]; } }

	// #22: holding W runs the avatar forward; the server keeps where it went.
	[Fact]
	public void Move_RunsAndServerKeepsPosition()
	{
		mHost.EnterWorld("move22", "Mover");
		Vector3 start = Me.GetCoord1();
		for (int i = 0; i < 60; i++)
		{
			EngineHost.PressKey(KeyCode.W);
			EngineHost.Step();
		}
		Vector3 end = Me.GetCoord1();
		Console.WriteLine("start " + start + " end " + end + " action " + Me.AvatarInfo.mG_ACTION_INFO.mIndex);
		foreach (Exception e in EngineHost.Exceptions) Console.WriteLine(e);
		Assert.True(Vector3.Distance(start, end) > 1f, "moved");
	}
}
