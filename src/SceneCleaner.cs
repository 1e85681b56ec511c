/*
 * Destroys every object tagged "Message" that exists at the moment this component starts.
 */
using UnityEngine;

public class SceneCleaner : MonoBehaviour {

	GameObject[] MessageList;

	// Use this for initialization
	void Start () 
	{
		MessageList = GameObject.FindGameObjectsWithTag ("Message");

		for (int i = 0; i < MessageList.Length; i++) 
		{
			Destroy(MessageList[i]);		
		}
	}
}
