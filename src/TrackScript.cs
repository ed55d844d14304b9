public static class TrackScript {

	/// <summary>
	/// Bars of the handling meter, rows by Track from Dockyard, columns by CarBrand from Beetle
	/// (car - 1).
	/// </summary>
	public static int[,] HANDLING_DIFFICULTY = new int[,] {
		{1, 1, 2, 2, 1, 2},
		{2, 1, 2, 3, 2, 3},
		{3, 2, 3, 3, 2, 4},
		{2, 2, 3, 4, 3, 3},
		{3, 3, 4, 4, 3, 4},
		{4, 3, 5, 5, 4, 5}
	};

	/// <summary>
	/// The full build has every track, the free build three of them.
	/// </summary>
	public static bool isAvailable(CurrentConfig config) {
		return CurrentConfig.BUILD_TYPE == BuildType.Full || config.track == Track.Dockyard || config.track == Track.Blight || config.track == Track.Canyon;
	}

	/// <summary>
	/// Winning the tournament unlocks the Rockies.
	/// </summary>
	public static bool isLocked(CurrentConfig config) {
		return config.track == Track.Rockies && (config.tournament == null || !config.tournament.PlayerWon());
	}

	// each track's scene is named after it
	public static string getTrackName(Track track) {
		return track.ToString();
	}
}
