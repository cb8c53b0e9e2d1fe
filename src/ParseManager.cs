/*
 * Saves the menu's money value to the current Parse user and reports the outcome on a debug label,
 * showing the wifi sprite while the save runs. Awake must run before SaveMoney, since it finds the
 * MenuManager on this GameObject and the objects named Debug and WifiSprite.
 */
using System.Collections;
using UnityEngine;
using Parse;
using System.Threading.Tasks;
using System;

[Serializable]
public class ParseManager : MonoBehaviour {
	
	private MenuManager menuManager;
	[HideInInspector]
	public UILabel debugLabel;
	[HideInInspector]
	public UISprite wifiSprite;
	
	private void Awake () {
		Main();
	}
		
	public IEnumerator SaveMoney () {
		if(ParseUser.CurrentUser != null){
			
			ParseUser user = ParseUser.CurrentUser;
			user["money"] = menuManager.money;
			
			// A save is sent only when Parse reports the money key as modified since the last
			// save. Otherwise only a no-change message is shown.
			if(user.IsKeyDirty("money")){
				Task saveTask = user.SaveAsync();
				wifiSprite.enabled = true;
				
				// Yields one frame at a time until the task finishes, so the save never blocks a
				// frame.
				while(!saveTask.IsCompleted)
					yield return null;
				if (saveTask.IsFaulted || saveTask.IsCanceled){
					wifiSprite.enabled = false;
					debugLabel.text = "Error, no se pudo salvar en Parse";
				}else{
					wifiSprite.enabled = false;
					debugLabel.text = "Se ha salvado "+user["money"]+" Money en Parse";
				}
				
				
			}else
				debugLabel.text = "no hubo cambios en money";
			
		}else
			debugLabel.text = "No se puede salvar. Not Logged to Parse";
	}
	
	public void Main () {
		menuManager = GetComponent<MenuManager>();
		debugLabel = GameObject.Find("Debug").GetComponent<UILabel>();
		wifiSprite = GameObject.Find("WifiSprite").GetComponent<UISprite>();
	}
}
