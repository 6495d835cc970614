public class SpriteAnimation {

	// How SeperateAnimation(Single).Play starts a sequence; the callers spell it many ways. Play branches only on
	// OVERRIDE / IGNORE (SeperateAnimation) and FromFrame_0 / ForcePlayFromFrame_0 (SeperateAnimationSingle): IGNORE and
	// ForcePlayFromFrame_0 also drop the queue; every value restarts the sequence from its first frame.
	public enum PlayMode {
		OVERRIDE,
		IGNORE,
		FromFrame_0,
		ForcePlayFromFrame_0,
		PlayOnceADopt,
		LOOP,
		ONCE,
		PLAY_ONCE,
		STOP_AT_END,
		StopAtEnd,
		stop,
		FORWARD,
		FORWARD_ONCE,
		kPlayForward
	}
}
