/// <summary>
/// Level selection state: whether it takes input, and how many levels the game has.
/// </summary>
public class LController {

	public static bool isEnabled = true;
	public static int totallevels;
}
