/// <summary>
/// From 0 with no gaps, as HANDLING_DIFFICULTY rows; each is also its scene's name.
/// </summary>
public enum Track {
	Dockyard,
	Blight,
	Canyon,
	Factory,
	Depot,
	Rockies
}
