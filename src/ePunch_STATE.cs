// The four punches, named by CollisionHandler and paid by RewardManager.
public enum ePunch_STATE {
	JAB,
	HOOK,
	UPPERCUT,
	OVERHEAD
}
