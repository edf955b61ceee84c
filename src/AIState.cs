/*
 * Enumerates four AI states, from Idle through TurnPosition, in declared order.
 */
using UnityEngine;
public enum AIState
{
	Idle,
	Patrol,
	Attacking,
	TurnPosition
}
