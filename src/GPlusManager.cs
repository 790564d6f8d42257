/*
 * Empty MonoBehaviour with only a no-argument constructor and no behavior.
 */
using UnityEngine;

public class GPlusManager : MonoBehaviour {
	
	public GPlusManager()
	{
	}
};
