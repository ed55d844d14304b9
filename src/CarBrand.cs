/// <summary>
/// From 1 with no gaps: ghost materials and HANDLING_DIFFICULTY columns are indexed by car - 1.
/// </summary>
public enum CarBrand {
	Beetle = 1,
	Bun,
	Cadillac,
	Interceptor,
	Pickup,
	Ratcar
}
