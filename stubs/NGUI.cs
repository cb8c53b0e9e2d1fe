// Stand-in for NGUI's widgets (a Unity plug-in): a label shows each new text on the console.
public class UILabel : UnityEngine.MonoBehaviour {
	string shown;
	public string text {
		get => shown;
		set { if (value != shown) System.Console.WriteLine(gameObject.name + ": " + value); shown = value; }
	}
}

public class UISprite : UnityEngine.MonoBehaviour {}
