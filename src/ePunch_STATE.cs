// The four punches. CollisionHandler names them by punch, RewardManager pays them by the SP_ names:
// the same four values in the same order.
public enum ePunch_STATE {
	JAB,
	HOOK,
	UPPERCUT,
	OVERHEAD,
	SP_GENERAL = JAB,
	SP_MO = HOOK,
	SP_BO = UPPERCUT,
	SP_ALL = OVERHEAD
}
