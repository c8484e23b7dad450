/*
 * Shows a lock or unlock marker for each level from the saved UnlockLevel, pairing Lock and Unlock
 * children by index.
 */
using UnityEngine;
using System.Collections.Generic;

public class LockUnlockScript : MonoBehaviour {

	public GameObject Lock;

	public GameObject Unlock;

	private List<GameObject> LockObject = new List<GameObject>();

	private List<GameObject> UnlockObject = new List<GameObject>();

	private Transform[] array1;

	private Transform[] array2;

	public static int LevelNumber;

	void Awake () 
	{

		// Enumerating a Transform visits its direct children, so both lists hold the direct
		// children of Lock and Unlock in hierarchy order, minus this object.
		Transform array1 =Lock.GetComponentInChildren<Transform>();
		Transform array2 =Unlock.GetComponentInChildren<Transform>();

		foreach (Transform Lockc in  array1) 
		{
			if (this.transform!= Lockc ) 
			{
				LockObject.Add(Lockc.gameObject);
			}
		}

		foreach (Transform Unlockc in  array2) 
		{
			if (this.transform!= Unlockc ) 
			{
				UnlockObject.Add(Unlockc.gameObject);
			}
		}
	}

	// Use this for initialization
	void Start () 
	{
		PlayerPrefs.SetInt("UnlockLevel",PlayerPrefs.GetInt("UnlockLevel"));
		for (int i = 0; i < LockObject.Count; i++) 
		{
			// Index i unlocks while i <= UnlockLevel, so UnlockLevel 2 unlocks entries 0 to 2;
			// Unlock needs at least as many children as Lock.
			if (PlayerPrefs.GetInt("UnlockLevel")>=i) 
			{
				LockObject[i].SetActive(false);
				UnlockObject[i].SetActive(true);
			} 
			else 
			{
				LockObject[i].SetActive(true);
				UnlockObject[i].SetActive(false);
			}
		}
	}
}
