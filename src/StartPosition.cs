/// <summary>
/// Where UIListView.Refresh puts the list. Refresh also takes the plain int: 0 leaves the list
/// where it is, and 1 is Head.
/// </summary>
public enum StartPosition
{
	Head = 1,   // 첫 아이템부터
}
