public static class Car {

	/// <summary>
	/// Mass, power, grip and top speed, rows in CarBrand order (car - 1).
	/// </summary>
	private static string[,] PROPERTIES = new string[,] {
		{"800 kg", "50 hp", "medium", "130 km/h"},
		{"600 kg", "90 hp", "high", "160 km/h"},
		{"2200 kg", "250 hp", "medium", "180 km/h"},
		{"1400 kg", "400 hp", "high", "240 km/h"},
		{"1900 kg", "150 hp", "low", "150 km/h"},
		{"1100 kg", "200 hp", "low", "190 km/h"}
	};

	/// <summary>
	/// The full build has every car, the free build three of them.
	/// </summary>
	public static bool isAvailable(CurrentConfig config) {
		return CurrentConfig.BUILD_TYPE == BuildType.Full || config.car == CarBrand.Pickup || config.car == CarBrand.Beetle || config.car == CarBrand.Ratcar;
	}

	/// <summary>
	/// Winning the tournament unlocks the Interceptor.
	/// </summary>
	public static bool isLocked(CurrentConfig config) {
		return config.car == CarBrand.Interceptor && (config.tournament == null || !config.tournament.PlayerWon());
	}

	public static string getMassProperty(CarBrand car) {
		return PROPERTIES[(int) car-1,0];
	}

	public static string getPowerProperty(CarBrand car) {
		return PROPERTIES[(int) car-1,1];
	}

	public static string getGripProperty(CarBrand car) {
		return PROPERTIES[(int) car-1,2];
	}

	public static string getTopSpeedProperty(CarBrand car) {
		return PROPERTIES[(int) car-1,3];
	}
}
