/*
 * Fade modes: in, out, both, or each started after a collision.
 */
using UnityEngine;

public enum FadeInOutStatus:int
{
	In,
	Out,
	InOut,
	In_OutAfterCollision,
	InAfterCollision,
	OutAfterCollision,
	InOutAfterCollision
};
