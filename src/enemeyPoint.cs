/*
 * Plain data holder pairing an index, an active flag and a world position.
 */
using UnityEngine;

public class enemeyPoint
{
	public int		enemeyIndex;
	public bool		isActive;
	public Vector3	position;
}
