/// <summary>
/// Names the kinds of particle event: none, attack or UI.
/// </summary>
public enum ParticleEvent {
	None = 0,
	Attack = 1,
	UI = 2,
}
