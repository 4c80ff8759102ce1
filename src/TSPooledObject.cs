/*
 * Tracks whether a pooled instance is live, and fires OnSpawn or OnDespawn only when that state
 * actually changes, so repeated calls do nothing.
 */
using System;
using UnityEngine;

//----------------------------------------------------
public class TSPooledObject : MonoBehaviour
{
	//---------------------------------
	public Action OnSpawn;
	public Action OnDespawn;

	//---------------------------------
	public bool IsSpawned { get; private set; }
	/// <summary>
	/// Set by the pool in Populate. When it is null, DespawnObject destroys the object instead of
	/// pooling it.
	/// </summary>
	public TSObjectPool OwnerPool { get; set; }
	
	//---------------------------------
	public virtual void Spawned()
	{
		if (IsSpawned == true)
		{
			return;
		}

		IsSpawned = true;

		if (OnSpawn != null)
		{
			OnSpawn();
		}
	}
	
	//----------------------------------------------------
	public virtual void Despawned()
	{
		if (IsSpawned == false)
		{
			return;
		}

		IsSpawned = false;
		
		if (OnDespawn != null)
		{
			OnDespawn();
		}
	}
}
