/*
 * Checks the rules under the menus on a world where only the start script has run, using the
 * config holder it creates. `Cars` and `Tracks` write every enum value into the config and keep
 * those the build allows, so after a call the config holds the last value tried. Build-type
 * changes are undone in finally blocks because the build type is static.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules under the jobs: builds, locks, buttons and the tournament.
public class RuleTests {
	CurrentConfig config;

	public RuleTests() {
		Engine.Reset();
		FreeRideMenu.Make("Start", null, typeof(CurrentConfigScript)).active = true;
		config = GameObject.Find("CurrentConfigHolder").GetComponent<CurrentConfig>();
	}

	/// <summary>
	/// `Enum.GetValues` returns values in enum order, so the result is in that order too.
	/// </summary>
	CarBrand[] Cars() { return System.Enum.GetValues<CarBrand>().Where(car => { config.car = car; return Car.isAvailable(config); }).ToArray(); }

	Track[] Tracks() { return System.Enum.GetValues<Track>().Where(track => { config.track = track; return TrackScript.isAvailable(config); }).ToArray(); }

	[Fact]
	public void FreeBuildHasThreeCarsAndTracksAndTheFullBuildAll() {
		Assert.Equal(new[] { CarBrand.Beetle, CarBrand.Pickup, CarBrand.Ratcar }, Cars());
		Assert.Equal(new[] { Track.Dockyard, Track.Blight, Track.Canyon }, Tracks());
		CurrentConfig.BUILD_TYPE = BuildType.Full;
		try {
			Assert.Equal(6, Cars().Length);
			Assert.Equal(6, Tracks().Length);
		} finally {
			CurrentConfig.BUILD_TYPE = BuildType.Free;
		}
	}

	/// <summary>
	/// Both stay locked at the final phase while the player only ties on points or trails. With 2
	/// points against 1 the player wins, and both unlock.
	/// </summary>
	[Fact]
	public void InterceptorAndRockiesStayLockedUntilTheTournamentIsWon() {
		config.car = CarBrand.Interceptor;
		config.track = Track.Rockies;
		Assert.True(Car.isLocked(config) && TrackScript.isLocked(config));
		config.tournament = new Tournament { phase = Tournament.PHASES };
		config.tournament.results[1].points = 1;
		Assert.True(Car.isLocked(config) && TrackScript.isLocked(config));
		config.tournament.results[0].points = 2;
		Assert.False(Car.isLocked(config) || TrackScript.isLocked(config));
	}

	// Tournament races use fixed tracks: on its menu only a locked car blocks Go.
	[Theory]
	[InlineData("NewTournamentMenu", CarBrand.Pickup, true)]
	[InlineData("NewTournamentMenu", CarBrand.Interceptor, false)]
	[InlineData("FreeRideMenu", CarBrand.Pickup, false)]
	public void GoWithALockedTrackOnlyOnTheTournamentMenu(string menu, CarBrand car, bool go) {
		// Rockies is locked even in the full build. Go is shown on the tournament menu with
		// Pickup, hidden there with the locked Interceptor, and hidden on the free-ride menu
		// because of the locked track.
		CurrentConfig.BUILD_TYPE = BuildType.Full;
		try {
			Transform root = FreeRideMenu.Make(menu, null).transform;
			GameObject goButton = FreeRideMenu.Make("ButtonGo", root);
			CarManagement content = FreeRideMenu.Make("Chooser", root, typeof(CarManagement)).GetComponent<CarManagement>();
			FreeRideMenu.Make("CarModels", content.transform);
			FreeRideMenu.Make("CarPlates", content.transform);
			config.car = car;
			config.track = Track.Rockies;
			root.gameObject.SetActiveRecursively(true);
			Assert.Equal(go, goButton.active);
		} finally {
			CurrentConfig.BUILD_TYPE = BuildType.Free;
		}
	}

	[Fact]
	public void PlayerQualifiesWithinTheDriversLessPhasePlacesTiesInDriverOrder() {
		Tournament tour = new Tournament { phase = 1 };
		for(int i = 1; i < 5; ++i) tour.results[i].points = 1;
		Assert.Equal(new[] { 1, 2, 3, 4, 0, 5 }, tour.DriverStanding());
		Assert.True(tour.PlayerQualified());
		tour.phase = 2;
		Assert.False(tour.PlayerQualified());
	}
}
