using UnityEngine;

/// <summary>
/// The player's choices, on CurrentConfigHolder, which is kept across level loads.
/// </summary>
public class CurrentConfig : MonoBehaviour {
	/// <summary>
	/// This is the free build; the full game is the paid app that BuyFullGameAction opens.
	/// </summary>
	public static BuildType BUILD_TYPE = BuildType.Free;

	public CarBrand car = CarBrand.Pickup;
	public Track track = Track.Dockyard;
	public Difficulty difficulty = Difficulty.Easy;
	public int lapsNumber = 3;
	public float musicVolume = 1;
	public float fxVolume = 1;
	public GameMode gameMode = GameMode.Free;

	// null until the player enters a tournament
	public Tournament tournament;

	// set while a menu action runs, cleared when it ends
	public bool executingMenuAction;
}
