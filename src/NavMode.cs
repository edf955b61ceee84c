/*
 * Enumerates three navigation modes, Third, Cockpit and None, in declared order.
 */
using UnityEngine;
public enum NavMode
{
	Third,
	Cockpit,
	None
}
