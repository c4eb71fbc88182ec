/*
 * Quality tiers, a Mobile setting and a Standard setting, numbered 0 and 1.
 */
namespace AmplifyColor {
	public enum Quality {
		Mobile = 0,
		Standard = 1,
	}
}
