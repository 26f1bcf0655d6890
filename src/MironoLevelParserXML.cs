/// <summary>
/// Holds the current level number as a static int, 0 until set.
/// </summary>
public class MironoLevelParserXML {

	public static int currentLevel;
}
