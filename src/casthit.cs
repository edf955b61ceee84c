/*
 * Internal value struct holding an index, a distance and a name.
 */
using UnityEngine;

struct casthit
{
	public int index;
	public float distance;
	public string name;
}
