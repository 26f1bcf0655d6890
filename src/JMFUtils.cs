/// <summary>
/// Board helpers; gm is the board's GameManager.
/// </summary>
public class JMFUtils {

	public static GameManager gm;
}
