/*
 * Enumerates three target behaviours, Static, Moving and Flying, in declared order.
 */
using UnityEngine;
public enum TargetBehavior
{
	Static,
	Moving,
	Flying
}
