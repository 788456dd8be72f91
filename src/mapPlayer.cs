/*
 * Destroys any object tagged "mapFlag" whose collider enters a trigger with this object.
 */
using UnityEngine;

public class mapPlayer : MonoBehaviour 
{
	void OnTriggerEnter(Collider other) 
	{
		if(other.gameObject.tag == "mapFlag")
		{
			Destroy(other.gameObject);
		}
	}

	void Start () 
	{
	
	}

	void Update () 
	{
	
	}
}
