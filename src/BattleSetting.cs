public class BattleSetting
{
	public static int MaxLongTapLevel = 3;

	/// <summary>
	/// By long-tap level from 0: the seconds a long tap takes, and the gems that buy that level.
	/// </summary>
	public static int[] longTapSecond = { 5, 4, 3, 2 };
	public static int[] longTapPrice = { 0, 100, 200, 300 };
}
