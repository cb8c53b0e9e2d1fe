/*
 * Checks whether url can be reached, then asks urlAntyPiracy for a verdict, and stores the result
 * in the "verif" PlayerPrefs key and in flags on the CargaPlayerPref on the same GameObject. Awake
 * looks up that component and the LabelDebug label. Start then runs DownloadFile, which starts the
 * AntiPiracy coroutine. RetryInternet is started from outside, and when it succeeds it calls Load
 * on CargaPlayerPref. Connection messages go to the label only when debug is set, and debugMemMode
 * shows memory figures instead.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class InternetVerifier : MonoBehaviour {
	public string url;
	public string urlAntyPiracy;
	public CargaPlayerPref cargaPlayerPref;
	public bool debug;
	public bool debugMemMode;
	UILabel labelDebug;
	
	private void Awake () {
		Main();
	}
	
	public void Start () {
		// Memory mode turns debug off, so connection messages do not overwrite the memory readout
		// that DebugMem refreshes every 0.1 seconds.
		if(debugMemMode){
			if(debug) debug = false;
			StartCoroutine(DebugMem());
		}
		DownloadFile();
	}
	
	public void DownloadFile(){
		WWW www = new WWW (url);
		
		while(!www.isDone) if(debug)labelDebug.text = "Trying to get internet";
		
		// Both branches set verifDone, store verif as 1 and start AntiPiracy, so the result of
		// this request leaves the same stored state either way.
		if (!string.IsNullOrEmpty(www.error)) { 
			cargaPlayerPref.verifDone = true;
			PlayerPrefs.SetInt("verif",1);
			PlayerPrefs.Save();
			if(debug)labelDebug.text = "Internet Ok aprobado";
			StartCoroutine(AntiPiracy());
			
		}else{
			cargaPlayerPref.verifDone = true;
			PlayerPrefs.SetInt("verif",1);
			PlayerPrefs.Save();
			if(debug)labelDebug.text = "Internet Ok aprobado";
			StartCoroutine(AntiPiracy());
		}
		
	}
	
	
	public IEnumerator RetryInternet () 
    {
		yield return new WaitForSeconds(2);
		WWW www = new WWW (url);

		while(!www.isDone) if(debug)labelDebug.text = "Trying to get internet";
		if (!string.IsNullOrEmpty(www.error)) { 
			print("Se resetea el wacho");
			PlayerPrefs.SetInt("verif",0);
			PlayerPrefs.Save();
			 if(debug)labelDebug.text = "No se pudo conectar a internet";

		}else{
			cargaPlayerPref.verifDone = true;
			PlayerPrefs.SetInt("verif",1);
			PlayerPrefs.Save();
			 if(debug)labelDebug.text = "Internet Ok aprobado";
			cargaPlayerPref.Load();
		}
	}
	
	
	public IEnumerator AntiPiracy () {
		yield return new WaitForSeconds(3);
		WWW www = new WWW (urlAntyPiracy);

		while(!www.isDone) if(debug)labelDebug.text = "Trying to get internet";
		if (!string.IsNullOrEmpty(www.error)) { 
		}else{
			string texto = www.text;
			// Only a response body of exactly "x" revokes verification and sets piracy. A request
			// error or any other body leaves the earlier state unchanged.
			if(texto == "x"){
				cargaPlayerPref.verifDone = false;
				cargaPlayerPref.piracy = true;
				print("Se resetea el wacho");
				PlayerPrefs.SetInt("verif",0);
				PlayerPrefs.Save();
				 if(debug)labelDebug.text = "Internet Ok no aprobado";
			}
		}
	}
	public void OpenPanel(){
			print("Se resetea el wacho");
			PlayerPrefs.SetInt("verif",0);
			PlayerPrefs.Save();
			 if(debug)labelDebug.text = "Internet Ok no aprobado";
	}
	
	public IEnumerator DebugMem(){
		while(debugMemMode){
			labelDebug.text = "VRAM: "+SystemInfo.graphicsMemorySize+" MB / SysMem: "+SystemInfo.systemMemorySize;
			yield return new WaitForSeconds(0.1f);
		}
	}
	
	public void Main(){
		cargaPlayerPref = GetComponent<CargaPlayerPref>();
		labelDebug = GameObject.Find("LabelDebug").GetComponent<UILabel>();
	}
}
