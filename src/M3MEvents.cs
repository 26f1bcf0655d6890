/// <summary>
/// Event types that ListenerClass uses as keys; it has one member.
/// </summary>
public enum M3MEvents
{
	COINS_UPDATED
}
