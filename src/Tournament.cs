using System.Linq;

public class Tournament {
	public const int PHASES = 5;

	/// <summary>
	/// One race a phase; Depot is the Great Final.
	/// </summary>
	public static Track[] TOUR_TRACKS = new Track[] {
		Track.Dockyard,
		Track.Blight,
		Track.Canyon,
		Track.Factory,
		Track.Depot
	};

	public class Driver {
		public string name;
	}

	public class Result {
		public int points;
	}

	// index 0 is the player
	public Driver[] drivers;
	public Result[] results;

	// the number of races run
	public int phase;

	public Tournament() {
		string[] names = new string[] {"You", "Alex", "Boris", "Carla", "Dario", "Elena"};
		drivers = names.Select(n => new Driver { name = n }).ToArray();
		results = names.Select(n => new Result()).ToArray();
	}

	/// <summary>
	/// Driver indices by points, most first; ties keep the driver order.
	/// </summary>
	public int[] DriverStanding() {
		return Enumerable.Range(0, drivers.Length).OrderByDescending(i => results[i].points).ToArray();
	}

	/// <summary>
	/// One driver drops out each race, so the player has to stand within the first
	/// (drivers - phase) places.
	/// </summary>
	public bool PlayerQualified() {
		return System.Array.IndexOf(DriverStanding(), 0) < drivers.Length - phase;
	}

	public bool PlayerWon() {
		return phase == PHASES && DriverStanding()[0] == 0;
	}
}
