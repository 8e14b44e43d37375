// Easing curves: each maps value (0 to 1) to a point between start and end.
public class Tween {

	private const float overshoot = 1.70158f;

	/// <summary>Overshoots end and settles back.</summary>
	public static float easeOutBack (float start, float end, float value) {
		end -= start;
		value = value - 1;
		return end * (value * value * ((overshoot + 1) * value + overshoot) + 1) + start;
	}

	/// <summary>Pulls back below start before heading for end.</summary>
	public static float easeInBack (float start, float end, float value) {
		end -= start;
		return end * value * value * ((overshoot + 1) * value - overshoot) + start;
	}

	/// <summary>Reaches end and bounces on it three times, each bounce smaller.</summary>
	public static float easeOutBounceStyle1 (float start, float end, float value) {
		end -= start;
		if (value < (1 / 2.75f)) {
			return end * (7.5625f * value * value) + start;
		} else if (value < (2 / 2.75f)) {
			value -= (1.5f / 2.75f);
			return end * (7.5625f * value * value + .75f) + start;
		} else if (value < (2.5f / 2.75f)) {
			value -= (2.25f / 2.75f);
			return end * (7.5625f * value * value + .9375f) + start;
		}
		value -= (2.625f / 2.75f);
		return end * (7.5625f * value * value + .984375f) + start;
	}
}
