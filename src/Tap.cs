/// <summary>
/// TapOn or None, and None is listed first, so it is the default value.
/// </summary>
public enum Tap {
	None,
	TapOn
}
