/// <summary>
/// Kept across levels. Weights are on a 0-99 scale and start in its middle.
/// </summary>
public static class PersistentPlayerStats {
	public static int PlayerPerceivedWeight = 50;
	public static int NpcPerceivedWeight = 50;
	public static int PlayerActualWeight = 50;
	public static int timesPassedOut;
}
