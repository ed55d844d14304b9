/// <summary>
/// MenuShiftAction turns the camera -90 degrees about up for Left and 90 for Right.
/// </summary>
public enum MenuChangeMode {
	Left,
	Right
}
