/*
 * Keeps reusable instances of one prefab per pool, and registers every live pool in a static
 * dictionary by integer ID so that callers spawn and despawn through static methods. Objects move
 * between a stock stack of idle instances and a spawned list of live ones: Spawn pops from stock
 * and grows it in blocks, and Despawn pushes objects back. Prepare must run before Spawn or
 * Despawn, because it creates both collections, fills the minimum size and registers the pool. An
 * optional repeating invoke trims surplus stock over time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//----------------------------------------------------
public class TSObjectPool : MonoBehaviour
{
	/// <summary>
	/// Decides what Spawn does once stock is empty and the spawned count has reached _MaxPoolSize:
	/// Ignore keeps allocating, StopSpawning returns null, and ReUse recycles the oldest live
	/// object.
	/// </summary>
	public enum EPoolExceededMode : byte
	{
		Ignore,
		StopSpawning,
		ReUse
	}
	
	[SerializeField]
	private int _PoolID = 0;

	[SerializeField]
	private TSPooledObject _Prefab = null;

	[SerializeField]
	private int _AllocationBlockSize = 2;

	[SerializeField]
	private int _MinPoolSize    = 1;

	[SerializeField]
	private int _MaxPoolSize    = 5;

	[SerializeField]
	private EPoolExceededMode _OnMaxPoolSize = EPoolExceededMode.Ignore;

	[SerializeField]
	private bool _AutoCull = true;
	
	[SerializeField]
	private float _CullingSpeed = 1.0f;

	[SerializeField]
	private bool _HideOnDespawn = false;

	/// <summary>
	/// Idle instances are kept on a stack, so the most recently returned one is handed out first.
	/// </summary>
	private Stack<TSPooledObject> _Stock   = null;
	private List<TSPooledObject>  _Spawned = null;


	//----------------------------------------------------
	private void Reset() 
	{
		_PoolID = 0;

		_Prefab = null;
		
		_AllocationBlockSize = 2;
		_MinPoolSize    = 2;
		_MaxPoolSize    = 2;
		_OnMaxPoolSize = EPoolExceededMode.Ignore;

		_AutoCull        = true;
		_CullingSpeed = 1.0f;

		_HideOnDespawn = false;
	}

	//----------------------------------------------------
	private void Awake()
	{
		// Components added through NewPool are set up by the parameterized Prepare instead.
		if (_Prefab != null)
		{
			Prepare();
		}
	}

	//----------------------------------------------------
	private void OnDestroy()
	{
		_PoolDic.Remove(_PoolID);
	}


	//----------------------------------------------------
	private void AutoCull()
	{
		Cull(true);
	}

	//----------------------------------------------------
	private void Cull(bool bSmartCull)
	{
		// Smart culling removes at most one allocation block per call. For example, with stock 9,
		// max 5 and block 2, it removes 2 now and 2 on the next tick. When stock is at or below
		// max, num is zero or negative and nothing is removed.
		int num = bSmartCull ?
			Mathf.Min(_AllocationBlockSize, _Stock.Count - _MaxPoolSize) :
			_Stock.Count - _MaxPoolSize;

		while (--num >= 0 && _Stock.Count > 0)
		{
			// Only idle stock is culled, never spawned objects.
			TSPooledObject po = _Stock.Pop();
			if (po != null)
			{
				po.gameObject.SafeDestroy();
			}
		}
	}

	//----------------------------------------------------
	private void Populate(int num)
	{
		if (_Prefab == null)
		{
			Debug.LogError("TSObjectPool.Populate> Prefab is null!!");
			return;
		}
		
		for (;num > 0;--num)
		{
			GameObject go = (GameObject)Instantiate(_Prefab.gameObject);
			go.transform.parent = transform;
			go.name = _Prefab.gameObject.name + "_stock";
			// Hidden objects stay active and are parked far away instead of being disabled.
			if (_HideOnDespawn)
			{
				go.transform.localPosition = new Vector3(-99999.0f, -99999.0f, -99999.0f);
			}
			else
			{
				go.SetActive(false);
			}
			// Requires the prefab to carry a TSPooledObject component.
			TSPooledObject po = go.GetComponent<TSPooledObject>();
			po.OwnerPool = this;
			_Stock.Push(po);
		}
	}


	//----------------------------------------------------
	private void PreloadResources(GameObject go)
	{
		if (go == null)
		{
			return;
		}

		Renderer[] renderers = go.GetComponentsInChildren<Renderer>(true);
		foreach (Renderer r in renderers)
		{
			if (r == null) continue;
			for (int i=0;i<r.sharedMaterials.Length;++i)
			{
				if (r.sharedMaterials[i] == null)
				{
					continue;
				}
				Texture tex = r.sharedMaterials[i].mainTexture;
			}
		}
	}

	//----------------------------------------------------
	private void Prepare()
	{
		// Cancels any earlier cull timer and destroys earlier instances, so calling Prepare again
		// rebuilds the pool rather than stacking state on top of the old one.
		CancelInvoke();
		Release();
		
		_Stock   = new Stack<TSPooledObject>(_MinPoolSize);
		_Spawned = new List<TSPooledObject>();

		Populate(_MinPoolSize);

		if (_Stock.Count > 0)
		{
			PreloadResources(_Stock.Peek().gameObject);
		}

		// Dictionary.Add throws if another pool already holds this ID.
		_PoolDic.Add(_PoolID, this);
		
		if (_AutoCull)
		{
			InvokeRepeating("AutoCull", _CullingSpeed, _CullingSpeed);
		}
	}

	//----------------------------------------------------
	private void Prepare(
		int poolID,
		TSPooledObject prefab,
		int allocBlockSize,
		int minPoolSize,
		int maxPoolSize, 
		EPoolExceededMode poolExceededMode,
		bool 	autoCull,
		float cullingSpeed,
		bool hideOnDespawn
		)
	{
		_PoolID = poolID;
		_Prefab = prefab;
		_AllocationBlockSize = allocBlockSize;
		_MinPoolSize  = minPoolSize;
		_MaxPoolSize  = maxPoolSize;
		_OnMaxPoolSize = poolExceededMode;
		_AutoCull     = autoCull;
		_CullingSpeed = cullingSpeed;
		_HideOnDespawn = hideOnDespawn;

		Prepare();
	}

	//----------------------------------------------------
	private TSPooledObject Spawn()
	{
		TSPooledObject po = null;
		
		//---------------------------------
		if (_Stock.Count <= 0)
		{
			// Example with max 5, block 2 and StopSpawning: with 5 spawned, nothing is allocated
			// and the result is null; with 4 spawned, a block of 2 is added, so the live count can
			// reach 6.
			if (_Spawned.Count < _MaxPoolSize || _OnMaxPoolSize == EPoolExceededMode.Ignore)
			{
				Populate(_AllocationBlockSize);
			}
		}

		//---------------------------------
		if (_Stock.Count > 0)
		{
			po = _Stock.Pop();
			_Spawned.Add(po);
		}
		//---------------------------------
		else
		{
			if (_OnMaxPoolSize == EPoolExceededMode.ReUse)
			{
				while (_Spawned.Count > 0)
				{
					// Index 0 is the oldest live object, because reused objects move to the end.
					// Destroyed entries compare equal to null and are dropped.
					po = _Spawned[0];
					
					if (po == null)
					{
						_Spawned.RemoveAt(0);
						continue;
					}

					// Despawned clears IsSpawned, so the Spawned call below fires OnSpawn again.
					po.Despawned();
					_Spawned.RemoveAt(0);
					_Spawned.Add(po);
					break;
				}
			}
		}
		
		//---------------------------------
		if (po == null)
		{
			return null;
		}
		
		GameObject go = po.gameObject;
		go.SetActive(true);
		// Position is reset relative to the current parent, which is the pool unless the caller
		// reparented the object.
		go.transform.localPosition = Vector3.zero;
		go.name = _Prefab.gameObject.name + "_clone";

		po.Spawned();
		
		return po;
	}

	//----------------------------------------------------
	private void Despawn(TSPooledObject obj)
	{
		if (obj == null) 
		{
			return;
		}
		
		// Objects already in stock are left alone, and objects this pool never tracked are
		// destroyed.
		if (_Spawned.Contains(obj) == true)
		{
			obj.Despawned();
			
			GameObject go = obj.gameObject;
			// Moves the object back under the pool in case the caller reparented it while it was
			// live.
			go.transform.parent = transform;
			go.name = _Prefab.gameObject.name + "_stock";
			if (_HideOnDespawn)
			{
				go.transform.localPosition = new Vector3(-99999.0f, -99999.0f, -99999.0f);
			}
			else
			{
				go.SetActive(false);
			}
			_Spawned.Remove(obj);
			
			_Stock.Push(obj);
		}
		else if(_Stock.Contains(obj) == false)
		{
			obj.gameObject.SafeDestroy();
		}
		
	}

	//----------------------------------------------------
	private void DespawnAll()
	{
		if(_Spawned.Count > 0)
		{
			// Iterates backwards because Despawn removes each entry from _Spawned.
			for(int i = _Spawned.Count - 1; i >= 0; --i)
			{
				Despawn(_Spawned[i]);
			}

			_Spawned.Clear();
		}
	}

	//----------------------------------------------------
	private void Release()
	{
		// Destroys every instance and unregisters the pool, leaving both collections null until
		// Prepare recreates them.
		if (_Spawned != null)
		{
			foreach (TSPooledObject po in _Spawned)
			{
				if (po != null)
				{
					po.gameObject.SafeDestroy();
				}
			}
			_Spawned.Clear();
			_Spawned = null;
		}

		if (_Stock != null)
		{
			foreach (TSPooledObject po in _Stock)
			{
				if (po != null)
				{
					po.gameObject.SafeDestroy();
				}
			}
			_Stock.Clear();
			_Stock = null;
		}

		_PoolDic.Remove(_PoolID);
	}
	//====================================================
	
	
	//----------------------------------------------------
	static private Dictionary<int, TSObjectPool> _PoolDic = new Dictionary<int, TSObjectPool>();
	
	private static TSObjectPool GetPool(int poolID)
	{
		TSObjectPool hOP;
		if (_PoolDic.TryGetValue(poolID, out hOP))
		{
			return hOP;
		}
		
		return null;
	}
	
    //----------------------------------------------------
    static public TSObjectPool NewPool(
		GameObject ownerObj,
		int poolID,
        TSPooledObject prefab,
        int   allocBlockSize,
        int   minPoolSize,
        int   maxPoolSize,
        EPoolExceededMode poolExceededMode,
        bool  autoCull,
        float cullingSpeed,
		bool  hideOnDespawn = false
        )
    {
        // Returns null without adding a component when no prefab is given.
        if (prefab == null)
        {
            return null;
        }

        TSObjectPool hPool = ownerObj.AddComponent<TSObjectPool>();
        hPool.Prepare(poolID, prefab,allocBlockSize, minPoolSize, maxPoolSize, poolExceededMode, autoCull, cullingSpeed, hideOnDespawn);
        return hPool;
    }
	
    //----------------------------------------------------
	static public TSPooledObject SpawnObject(int poolID)
    {
		TSObjectPool pool = GetPool(poolID);
		if (pool == null)
		{
			return null;
		}

		return pool.Spawn();
    }
	
    //----------------------------------------------------
    static public void DespawnObject(GameObject go)
    {
        if (go == null)
        {
            return;
        }
		
		TSPooledObject po = go.GetComponent<TSPooledObject>();
		// Objects that were not created by a pool are destroyed instead of pooled.
		if (po != null && po.OwnerPool != null)
		{
			po.OwnerPool.Despawn(po);
		}
		else
		{
			go.SafeDestroy();
		}
    }
	
    //----------------------------------------------------
    static public void DespawnAllObjects(int poolID)
    {
		TSObjectPool pool = GetPool(poolID);
		if (pool != null)
		{
			pool.DespawnAll();
		}
    }
}
