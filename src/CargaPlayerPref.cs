/*
 * Keeps verification flags; Load sets verifDone when stored "verif" equals 1.
 */
using System;
using UnityEngine;

[Serializable]
public class CargaPlayerPref : MonoBehaviour {
	public bool verifDone;
	public bool piracy;
	
	public void Load () {
		verifDone = PlayerPrefs.GetInt("verif") == 1;
	}
}
