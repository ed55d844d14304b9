/*
 * Fills the tournament screen once at start from the shared config. With no tournament it shows a
 * teaser and the Next button. Otherwise it lists the drivers in standing order with their points,
 * picks a heading and bottom line by phase, names the next track when there is one, and shows
 * Restart.
 */
using UnityEngine;

public class CurrentTournamentDisplay : GenericAction {

	private TextMesh tourDisplay;
	public TextMesh tourPointsDisplay;
	public TextMesh tourLabelDisplay;
	public TextMesh tourBottomLine;
	
	public TextMesh nextPhaseName;

	public Transform interceptorTeaser;
	public Transform rockiesTeaser;
	public Transform buttonNext;
	public Transform buttonRestart;
	
	// Use this for initialization
	void Start () {
		base.Start();

		tourDisplay = transform.GetComponent(typeof(TextMesh)) as TextMesh;

		nextPhaseName.renderer.enabled = false;

		if(currentConfig.tournament == null) {
			tourLabelDisplay.text = "No active tournament\n\n"+
				"Please use the NEXT button\nbelow to enter the tournament.\n\n"+
					"What's in it for me?";

			tourDisplay.text = "\n\n\n\n\nWinning the\ntournament will\n"+
				"unlock the mighty\nInterceptor and\nthe marvelous\n"+
					"Rockies track!";

			tourBottomLine.renderer.enabled = false;
			tourPointsDisplay.renderer.enabled = false;
			interceptorTeaser.renderer.enabled = true;
			rockiesTeaser.renderer.enabled = true;
			tourDisplay.renderer.enabled = true;

			buttonRestart.renderer.enabled = false;
			buttonNext.renderer.enabled = true;
		} else {
			Tournament tour = currentConfig.tournament;


			interceptorTeaser.renderer.enabled = false;
			rockiesTeaser.renderer.enabled = false;

			buttonRestart.renderer.enabled = true;
			buttonNext.renderer.enabled = false;
			
			string driverDisplay = string.Empty;
			string pointsDisplay = string.Empty;
			
			// The indices point into both drivers and results, so the name and points columns line
			// up for each driver.
			int[] standingIndices = tour.DriverStanding();
			
			// Phase 0 means no race has run, PHASES means all are done, and PHASES-1 is the last
			// standing before the final.
			if(tour.phase == 0) {
				tourLabelDisplay.text = "Tournament contenders:\n";
			} else if(tour.phase == Tournament.PHASES) {
				tourLabelDisplay.text = "Final standing:\n";
			} else if(tour.phase == Tournament.PHASES-1) {
				tourLabelDisplay.text = "Standing before the Great Final:\n";
			} else {
				// For example, phase 1 prints "Standing after 1 race:" and phase 2 prints
				// "Standing after 2 races:".
				tourLabelDisplay.text = "Standing after "+tour.phase+" race"+((tour.phase>1) ? "s" : string.Empty)+":\n";
			}
			
			int counter = 0;
			
			foreach(int driverIndex in standingIndices) {
				string pilot = tour.drivers[driverIndex].name;
				// Names are cut to 20 characters to keep the column narrow.
				driverDisplay += (++counter)+". "+((pilot.Length > 20) ? pilot.Substring(0,20) : pilot)+"\n";
				pointsDisplay += tour.results[driverIndex].points+"\n";
			}

			// The win is checked before the phase, so the winner sees this line instead of
			// "finished".
			if(tour.PlayerWon()) {
				tourBottomLine.text = "You have won the Tournament!";
			}
			else if(tour.phase == Tournament.PHASES) {
				tourBottomLine.text = "The Tournament is finished.";
			} else if (tour.phase == 0) {
				tourBottomLine.text = "The first phase is:";

				// Phase 0 names Dockyard directly instead of reading TOUR_TRACKS.
				nextPhaseName.text = Track.Dockyard.ToString();

				nextPhaseName.renderer.enabled = true;
			} else {
				tourBottomLine.text = "You have"+((tour.PlayerQualified()) ? " " : " not ")+"qualified\nto the next phase";
				if(tour.PlayerQualified()) {
					tourBottomLine.text += ":";

					// TOUR_TRACKS is indexed by the phase count, so after phase 1 the next track
					// is TOUR_TRACKS[1].
					nextPhaseName.text = Tournament.TOUR_TRACKS[tour.phase].ToString();

					nextPhaseName.renderer.enabled = true;
				} else {
					tourBottomLine.text += ".";
				}
			}
			
			tourDisplay.text = driverDisplay;
			tourPointsDisplay.text = pointsDisplay;
			
			//scale text to fit the screen
			float ordinarySize = tourDisplay.renderer.bounds.size.x;
			// A list wider than 10 units is squeezed only horizontally; a width of 12.5 gives an x
			// scale factor of 0.8.
			if(ordinarySize > 10.0f) {
				tourDisplay.transform.localScale = Vector3.Scale(tourDisplay.transform.localScale,new Vector3(10.0f/ordinarySize,1.0f,1.0f));
			}
		}
	}
}
