/// <summary>
/// A single static flag that starts false.
/// </summary>
public class LcAnim {

	public static bool IsFBscoreBeated;
}
