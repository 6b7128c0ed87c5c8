/// <summary>
/// Four swipe directions plus None, which is listed first and is therefore this enum's default
/// value.
/// </summary>
public enum Swipe {
	None,
	Up,
	Down,
	Left,
	Right
}
