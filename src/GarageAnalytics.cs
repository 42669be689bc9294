/// <summary>
/// The map and helicopter chosen in the menu.
/// </summary>
public static class GarageAnalytics {

	public static bool map2;
	public static int heliName;

	public static void actSecondMap (bool second) {
		Config.is2map = second;
		}
	}
