/*
 * An empty MonoBehaviour whose Start and Update have no bodies.
 */
using UnityEngine;

public class UIGuildJoinInfo : MonoBehaviour
{
	void Start ()
	{
	
	}
	
	void Update ()
	{
	
	}
}
