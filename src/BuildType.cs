/// <summary>
/// isAvailable in Car and TrackScript passes every car and track only under Full.
/// </summary>
public enum BuildType {
	Free,
	Full
}
