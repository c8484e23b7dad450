using UnityEngine;



/// <summary>
/// None is 0 and so is the default. XYZ is 4.
/// </summary>
public enum RandomMoveCoordinates:int
{
	None = 0, 
	XY = 1, 
	XZ = 2,
	YZ = 3,
	XYZ = 4
};
