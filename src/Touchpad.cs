// The touch pad half a touch started on.
public enum Touchpad {
	None,
	Left,
	Right
}
