/*
 * Resolution outcomes as int codes: success 0, then failure, invalid product, cancelled.
 */
using UnityEngine;

public enum GADInAppResolution:int
{ 
	RESOLUTION_SUCCESS = 0,
	RESOLUTION_FAILURE = 1,
	RESOLUTION_INVALID_PRODUCT = 2,
	RESOLUTION_CANCELLED = 3,
};
