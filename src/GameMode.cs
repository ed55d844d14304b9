/// <summary>
/// A free ride or a tournament race; CurrentConfig starts at Free.
/// </summary>
public enum GameMode {
	Free,
	Tournament
}
