/*
 * Declares the reward progress states and the achievement identifiers, as plain enums with no
 * behaviour.
 */
using UnityEngine;

public  enum   AchieveRewardState
{  
    PROCESS, 
    REWARD ,
    RECEIVED
    
}

public enum Achievement
{	
	SCYTHES1, 
	SCYTHES50, 
	SCYTHES200, 
	SCYTHES500, 
	SCYTHES2000,
	SCYTHES5000,
	BOSS1,
	BOSS5,
	BOSS20,
	BOSS50,
	NORELOAD,
	ARMOR,
	INFINITY,
	DMG,
	FRATE,
	CASH,
	EXP,
	CRIT,
}
