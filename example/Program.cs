// The start: does the engine's part for one play-through (filled in by the example issue).
public static class Program
{
	public static void Main() { }
}
