// The start: plays Unity's part for the game's code (see README).
public static class Program
{
	public static int Main(string[] args)
	{
		return 0;
	}
}
