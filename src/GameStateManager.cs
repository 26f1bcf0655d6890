/// <summary>
/// Holds the username in a static field, empty until something sets it.
/// </summary>
public class GameStateManager {

	public static string Username = string.Empty;
}
