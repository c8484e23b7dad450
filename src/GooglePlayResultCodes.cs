using UnityEngine;


/// <summary>
/// Explicit values pin each integer to its meaning; renumbering changes how stored or received ints
/// cast.
/// </summary>
public enum GP_InvitationType:int
{
	INVITATION_TYPE_REAL_TIME = 0,
	INVITATION_TYPE_TURN_BASED = 1,
}; 


public enum GP_TBM_MatchTurnStatus:int
{ 
	MATCH_TURN_STATUS_INVITED = 0,
	MATCH_TURN_STATUS_MY_TURN = 1,
	MATCH_TURN_STATUS_THEIR_TURN = 2,
	MATCH_TURN_STATUS_COMPLETE = 3,
};




/// <summary>
/// Codes are not contiguous. Casting 8 to 13, or 16 to 1999, yields an unnamed value.
/// </summary>
public enum GP_AppStateStatusCodes:int
{ 
	STATUS_OK = 0,
	STATUS_INTERNAL_ERROR = 1,
	STATUS_CLIENT_RECONNECT_REQUIRED = 2,
	STATUS_NETWORK_ERROR_STALE_DATA = 3,
	STATUS_NETWORK_ERROR_NO_DATA = 4,
	STATUS_NETWORK_ERROR_OPERATION_DEFERRED = 5,
	STATUS_NETWORK_ERROR_OPERATION_FAILED = 6,
	STATUS_DEVELOPER_ERROR = 7,
	STATUS_INTERRUPTED = 14,
	STATUS_TIMEOUT = 15,
	STATUS_WRITE_OUT_OF_DATE_VERSION = 2000,
	STATUS_WRITE_SIZE_EXCEEDED = 2001,
	STATUS_STATE_KEY_NOT_FOUND = 2002,
	STATUS_STATE_KEY_LIMIT_EXCEEDED = 2003,
}; 

public enum GP_TBM_MatchStatus:int
{ 
	MATCH_STATUS_AUTO_MATCHING = 0,
	MATCH_STATUS_ACTIVE = 1,
	MATCH_STATUS_COMPLETE = 2,
	MATCH_STATUS_EXPIRED = 3,
	MATCH_STATUS_CANCELED = 4,
}; 

public enum GP_RTM_RoomStatus:int
{ 	
	/// <summary>
	/// The -1 variant entry sits below the first real status, which is 0.
	/// </summary>
	ROOM_VARIANT_DEFAULT = -1,
	ROOM_STATUS_INVITING = 0,
	ROOM_STATUS_AUTO_MATCHING = 1,
	ROOM_STATUS_CONNECTING = 2,
	ROOM_STATUS_ACTIVE = 3,
}; 


public enum GP_RTM_PackageType:int
{
	RELIABLE = 0,
	UNRELIABLE = 1,
}; 

public enum GP_TBM_ParticipantResult:int
{
	/// <summary>
	/// -1 marks an unset result. Because WIN is 0, default(GP_TBM_ParticipantResult) reads as WIN.
	/// </summary>
	MATCH_RESULT_UNINITIALIZED = -1 ,
	MATCH_RESULT_WIN = 0,
	MATCH_RESULT_LOSS = 1,
	MATCH_RESULT_TIE = 2,
	MATCH_RESULT_NONE = 3,
	MATCH_RESULT_DISCONNECT = 4,
	MATCH_RESULT_DISAGREED = 5,
}; 

public enum GP_RTM_ParticipantStatus:int
{

	/// <summary>
	/// Each comment describes the member below it.
	/// </summary>
	STATUS_NOT_INVITED_YET = 0, 
	// The participant has been invited, but hasn't responded yet.
	STATUS_INVITED = 1, 
	// The participant has joined the room.
	STATUS_JOINED = 2,
	// The participant declined an invitation.
	STATUS_DECLINED = 3, 
	// The participant joined, but has left.
	STATUS_LEFT = 4, 
	STATUS_FINISHED = 5,
	STATUS_UNRESPONSIVE = 6, 
};

/// <summary>
/// Shares -1, 0 and 1 with AdroidActivityResultCodes; game-specific results start at 10001.
/// </summary>
public enum GP_GamesActivityResultCodes:int
{ 
	RESULT_OK = -1,
	RESULT_CANCELED = 0,
	RESULT_FIRST_USER = 1,
	RESULT_RECONNECT_REQUIRED = 10001,
	RESULT_SIGN_IN_FAILED = 10002,
	RESULT_LICENSE_FAILED = 10003,
	RESULT_APP_MISCONFIGURED = 10004,
	RESULT_LEFT_ROOM = 10005, 
	RESULT_NETWORK_FAILURE = 10006, 
	RESULT_SEND_REQUEST_FAILED = 10007,
	RESULT_INVALID_ROOM = 10008,
};


public enum GPGameRequestType:int
{
	TYPE_GIFT = 1,
	TYPE_WISH = 2,
}; 


public enum GPCollectionType:int
{
	/** Scores from all players will be loaded. */
	GLOBAL = 0,
		
	/** Scores from friends only will be loaded. */
	FRIENDS = 1,
};


public enum GP_QuestState:int
{
	STATE_UPCOMING = 1,
	STATE_OPEN = 2,
	STATE_ACCEPTED = 3,
	STATE_COMPLETED = 4,
	STATE_EXPIRED = 5,
	STATE_FAILED = 6,
}; 

public enum GP_TBM_MatchesSortOrder:int
{ 
	SORT_ORDER_MOST_RECENT_FIRST = 0,
	SORT_ORDER_SOCIAL_AGGREGATION = 1,
}; 

public enum GPLogLevel:int
{
	VERBOSE = 0,
	INFO = 1,
	WARNING = 2,
	ERROR = 3,
}; 

public enum GP_QuestSortOrder:int
{ 
	SORT_ORDER_RECENTLY_UPDATED_FIRST = 0,
	SORT_ORDER_ENDING_SOON_FIRST = 1,
}; 

/// <summary>
/// Declared out of numeric order: SERVICE_UPDATING is 18, while VERSION_UPDATE_REQUIRED is 2.
/// </summary>
public enum GP_PlayServicesStatus:int
{
	SUCCESS = 0,
	SERVICE_MISSING = 1,
	SERVICE_UPDATING = 18,
	SERVICE_VERSION_UPDATE_REQUIRED = 2,
	SERVICE_DISABLED = 3,
	SERVICE_INVALID = 9,
};

/// <summary>
/// Implicit values run 0 to 2, so the default is Unknown.
/// </summary>
public enum GoogleGender
{
	Unknown,
	Male,
	Female,
}

public enum GPAchievementType:int
{
	TYPE_STANDARD = 0,
	TYPE_INCREMENTAL = 1,
}; 

public enum GP_RTM_MessageType:int
{
	Reliable = 0,
	Unreliable = 1,
}; 

/** Defines a relative timespan to use for leaderboard queries. */
public enum GPBoardTimeSpan:int
{
	/// <summary>
	/// Listed longest span first, but the values run TODAY 0, WEEK 1, ALL_TIME 2.
	/// </summary>
	ALL_TIME = 2,
	WEEK = 1,
	TODAY = 0,
}; 


/// <summary>
/// The default value 0 reads as UNLOCKED.
/// </summary>
public enum GPAchievementState:int
{
	STATE_UNLOCKED = 0,
	STATE_REVEALED = 1,
	STATE_HIDDEN = 2,
}; 


public enum GPConnectionState:int
{
	STATE_UNCONFIGURED = 0,   // This client has not been properly configured; this is a permanent error
	STATE_DISCONNECTED = 1,   // This client is currently disconnected from the games service
	STATE_CONNECTING = 2,     // This client is in the process of connecting to the games service
	STATE_CONNECTED = 3       // This client is currently connected to the games service
};
