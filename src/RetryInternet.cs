/*
 * When this object is pressed (isPressed true), it starts RetryInternet on the InternetVerifier
 * attached to the object named Main Camera, which Awake looks up.
 */
using System;
using UnityEngine;

[Serializable]
public class RetryInternet : MonoBehaviour {
	public InternetVerifier antiPiracy;
	public bool pressed;
	
	private void Awake () {
		Main();
	}
	
	public void OnPress (bool isPressed) {
		pressed = isPressed;
		if(isPressed){
			StartCoroutine(antiPiracy.RetryInternet());
		}
	}
	
	public void Main () {
		antiPiracy = GameObject.Find("Main Camera").GetComponent<InternetVerifier>();
	}
}
