using UnityEngine;
using System.Collections.Generic;
using System;


/// <summary>
/// GameObject pool in which an inactive object counts as free.
/// </summary>
public class ObjectPoolerCoin : MonoBehaviour
{

	public Transform Parent;			
	public GameObject PooledObject;	
	public int PoolLength = 5;		

	private List<GameObject> PooledObjects; 
	private Type[] componentsToAdd;

	
	/// <summary>
	/// Must run before GetPooledObject, since the list is null until then. Calling it again starts
	/// a new list.
	/// </summary>
	public void Initialize()
	{
		PooledObjects = new List<GameObject>(); //khoi tao list pool
		
		for(int i=0 ;i<PoolLength;i++)
		{
			CreateObjectInPool(); //update pooled Objects to target "PoolLength"
		}
	}
	
	public void Initialize(params Type[] componentsToAdd)
	{
		this.componentsToAdd = componentsToAdd;
		Initialize ();
	}

	/// Best: O(1): Found available object in stack 
	/// Worst: O(N) : create new object and return it
    public GameObject GetPooledObject()
	{
		// The returned object is still inactive, so the caller must activate it; otherwise the
		// next call returns the same object.
		for (int i =0; i< PooledObjects.Count;i++) 
		{
			if(!PooledObjects[i].activeInHierarchy)
			{
				return PooledObjects[i];
			}
		}
		// When every object is in use, the pool grows by one; the new object sits at the index
		// equal to the old Count.
		int lastObject = PooledObjects.Count;
		CreateObjectInPool();
		return PooledObjects [lastObject];
	}
	
	private void CreateObjectInPool()
	{
		GameObject obj;
		// With no prefab set, an empty GameObject named after this pool is created.
		if(PooledObject == null)			
		{
			obj=new GameObject(name+" PooledObject");
		}
		else
		{
			obj = (GameObject)Instantiate(PooledObject);
		}
		obj.SetActive (false);
		PooledObjects.Add(obj);			//them vao list
		
		// Components are added only to objects created after Initialize(params) stores the types.
		if(componentsToAdd!=null){
			foreach (Type component in componentsToAdd) {
				obj.AddComponent(component);// them compoment cho obj
			}
		}

		if(Parent!=null)
		   obj.transform.parent = Parent; // dua vao canvas parent

	}

}
