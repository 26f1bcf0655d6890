/// <summary>
/// How PerabolicPath moves a piece: straight to the target, or along a three-point curve.
/// </summary>
public enum MovePath
{
	Linear,
	Perabolic
}
