/*
 * Daily task kinds: four enemy tasks, four mission tasks, video and offerwall.
 */
using UnityEngine;

public enum DailyTaskType {
	Enemy1,
	Enemy2,
	Enemy3,
	Enemy4,
	Mission1,
	Mission2,
	Mission3,
	Mission4,
	Video,
	Offerwall,

}
