// Plays Unity's part: builds the scene, starts it and hands each typed line to the buttons.
using Parse;
using UnityEngine;

// A third argument "mem" turns on the memory read-out mode; args[0] and args[1] must be given, or
// indexing throws.
Scene.Build(args[0], args[1], args.Length > 2 && args[2] == "mem");
// Reads until standard input ends, treating each line as one press.
for (string line; (line = Console.ReadLine()) != null;) Scene.Press(line);

public static class Scene {
	public static InternetVerifier Build (string url, string urlAntyPiracy, bool mem) {
		new GameObject("LabelDebug").AddComponent<UILabel>();
		new GameObject("Debug").AddComponent<UILabel>();
		new GameObject("WifiSprite").AddComponent<UISprite>();
		// The verifier shares the "Main Camera" object with CargaPlayerPref, and Press later finds
		// it by that name.
		InternetVerifier verifier = new GameObject("Main Camera").AddComponent<CargaPlayerPref>().gameObject.AddComponent<InternetVerifier>();
		verifier.url = url;
		verifier.urlAntyPiracy = urlAntyPiracy;
		verifier.debug = true;
		verifier.debugMemMode = mem;
		new GameObject("Menu").AddComponent<MenuManager>().gameObject.AddComponent<ParseManager>();
		new GameObject("Retry").AddComponent<RetryInternet>();
		// Start is called by hand once every object exists, since the stub engine never calls it.
		verifier.Start();
		return verifier;
	}

	/// <summary>
	/// Only the first word picks the action, and unknown words do nothing; save needs a number
	/// after it or int.Parse throws.
	/// </summary>
	public static void Press (string line) {
		string[] words = line.Split(' ');
		if (words[0] == "retry") GameObject.Find("Retry").GetComponent<RetryInternet>().OnPress(true);
		if (words[0] == "panel") GameObject.Find("Main Camera").GetComponent<InternetVerifier>().OpenPanel();
		if (words[0] == "login") ParseUser.CurrentUser = new ParseUser();
		if (words[0] == "save") {
			ParseManager parse = GameObject.Find("Menu").GetComponent<ParseManager>();
			parse.GetComponent<MenuManager>().money = int.Parse(words[1]);
			parse.StartCoroutine(parse.SaveMoney());
		}
	}
}
