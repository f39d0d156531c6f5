// The start: the host's part. It loads the menu scene into the stand-in player, starts
// the game-server stand-in and points GameManagerInterface.Server at it, then reads one command
// a line and prints the screen as text after each. The tests drive the game the same way.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class Player {
	const int gid = 3;
	/// <summary>At most this many frames (a minute of game time) run after a command.</summary>
	const int maxFrames = 3000;
	static GameServer server;
	/// <summary>Each slider's change method on the store, as NGUI would send it.</summary>
	static readonly Dictionary<string, string> sliders = new Dictionary<string, string> {
		["sensitivity"] = "OnSSliderChange",
		["smoothSpeedSlider"] = "OnSSliderChange2",
	};

	public static bool ended { get { return Application.quit; } }

	public static void Main() {
		Console.Write(Load());
		Console.Write(Run("wait 0"));
		while (!ended) {
			Console.Write(Run(Console.ReadLine() ?? "quit"));
		}
	}

	/// <summary>Loads the menu scene and runs its first frame; returns the screen.</summary>
	public static string Load() {
		if (server == null) {
			server = new GameServer(new Dictionary<string, string> { ["WELCOME"] = "1", ["SNIPER"] = "2" });
		}
		GameManagerInterface.Server = server.url;
		Application.quit = false;
		GameObject[] roots = {
			Root<UIManager>("UIManager"), Root<Menu>("Menu"), Root<Store>("Store"), Root<Exit>("Exit"),
			Root<Loading>("Loading"), Root<LevelS>("LevelS"), Root<ShowMessage>("ShowMessage"),
			Root<GameSoundResR>("GameSoundRes"), Root<Ads>("Ads"), Root<UnityAds>("UnityAds"),
		};
		Store store = roots[2].GetComponent<Store>();
		PlayerLoop.Load(roots, () => {
			store.rankScores = new UILabel[4];
			store.wps = new UISprite[4];
			for (int i = 0; i < 4; i++) {
				store.rankScores[i] = Child(store.map, "rank" + (i + 1)).AddComponent<UILabel>();
				store.wps[i] = Child(store.weapon, "LW" + (i + 1)).AddComponent<UISprite>();
				Child(store.wps[i].gameObject, "Label").AddComponent<UILabel>();
			}
			Under(Child(store.weapon, "pricePanel"), roots[2], "wpPrice");
			store.medicalCount.text = "1";
			Under(roots[1].GetComponent<Menu>().menuObj, roots[1], "gameObj1 moreObj freeCoinsObj rateObj setObj playObj shareObj TopObj");
			Under(store.storeObj, roots[2], "labelName medical coins topObj ACHVObj weaObj shopObj mapObj setObj playObj map weapon shop defense set");
			Under(store.weapon, roots[2], "force frate reload clips capacity wpName clipPrice equipBtn equip buyClips selectedWp selectWpBg weaponLeftObj weaponRightObj");
			Under(store.defense, roots[2], "medicalCount medicalPrice defensePoint updateToNeed");
			Under(store.shop, roots[2], "inputCoins watchAds");
			Under(store.set, roots[2], "sensitivity sensitivityV smoothSpeedSlider smoothSpeedLabel");
			Under(roots[3].GetComponent<Exit>().exitObj, roots[3], "rate exit");
			ShowMessage message = roots[6].GetComponent<ShowMessage>();
			Under(message.msgObj, roots[6], "msgLabel");
			GameObject[] hidden = {
				store.map, store.weapon, store.shop, store.defense, store.set, store.storeObj, store.loading,
				roots[5].GetComponent<LevelS>().levelObj, roots[4].GetComponent<Loading>().loadingObj, message.msgObj,
			};
			foreach (GameObject panel in hidden) {
				panel.SetActive(false);
			}
		});
		PlayerLoop.Frame();
		return Screen("");
	}

	/// <summary>
	/// Runs one command, then frames until no coroutine is left; returns the screen.
	/// </summary>
	public static string Run(string command) {
		string[] words = command.Split(' ');
		string said = "";
		int frames = 0;
		switch (words[0]) {
			case "quit":
			Application.quit = true;
			return "";
			case "key":
			Input.tapped = Enum.Parse<KeyCode>(Word(words, 1));
			break;
			case "wait":
			frames = (int)(float.Parse(Word(words, 1)) / PlayerLoop.deltaTime);
			break;
			case "slide":
			Find(Word(words, 1)).GetComponent<UISlider>().value = float.Parse(Word(words, 2));
			Store.storeScript.gameObject.SendMessage(sliders[words[1]]);
			break;
			case "login":
			UIManager.Instance.StartCoroutine(new GameManagerInterface().loginByDevNo(gid, Word(words, 1), 1, 0, Word(words, 2), null, null));
			break;
			case "exchange":
			UIManager.Instance.StartCoroutine(new GameManagerInterface().exchangeGood(Word(words, 1), gid, new GameObject("Player"), "OnExchangeGood"));
			break;
			default:
			GameObject target = Find(words[0]);
			if (target == null || words.Length < 2) {
				said = "unknown command: " + command + "\n";
			}
			else if (words.Length > 2) {
				// A tap on the button: its BtnClick first, then the panel's response method.
				new GameObject(words[2]).AddComponent<BtnClick>().OnClick();
				target.SendMessage(words[1], words[2]);
			}
			else {
				target.SendMessage(words[1]);
			}
			break;
		}
		for (int i = 0; i < frames + maxFrames && (i < Math.Max(frames, 1) || !PlayerLoop.idle); i++) {
			PlayerLoop.Frame();
		}
		if (words[0] == "login" || words[0] == "exchange") {
			said += "ret " + GameManagerInterface.ret + ", session " + GameManagerInterface.session + ", good_id " + GameManagerInterface.good_id + "\n";
		}
		return Screen(said);
	}

	/// <summary>The game state, what was said, then every object that shows with its widget.</summary>
	static string Screen(string said) {
		StringBuilder screen = new StringBuilder();
		foreach (string line in Debug.said) {
			screen.Append("> " + line + "\n");
		}
		Debug.said.Clear();
		screen.Append(said + "state " + GameR.gameState + "\n");
		foreach (GameObject root in PlayerLoop.roots) {
			Print(screen, root.transform, "");
		}
		return screen.ToString();
	}

	static void Print(StringBuilder screen, Transform t, string indent) {
		GameObject go = t.gameObject;
		if (!go.activeSelf) {
			return;
		}
		screen.Append(indent + go.name);
		UILabel label = go.GetComponent<UILabel>();
		UISprite sprite = go.GetComponent<UISprite>();
		UISlider slider = go.GetComponent<UISlider>();
		if (label != null) {
			screen.Append(" \"" + label.text + "\"");
		}
		if (sprite != null) {
			screen.Append(" [" + sprite.spriteName + "]");
		}
		if (slider != null) {
			screen.Append(" slider " + slider.value.ToString("0.00"));
		}
		if (t.localPosition.x != 0 || t.localPosition.y != 0) {
			screen.Append(" at " + t.localPosition.x.ToString("0.##") + "," + t.localPosition.y.ToString("0.##"));
		}
		screen.Append("\n");
		foreach (Transform child in t.children) {
			Print(screen, child, indent + "  ");
		}
	}

	static GameObject Root<T>(string name) where T : Component {
		GameObject go = new GameObject(name);
		go.AddComponent<T>();
		return go;
	}

	static GameObject Child(GameObject parent, string name) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>Moves the named children of root under the panel, as the scene nests them.</summary>
	static void Under(GameObject panel, GameObject root, string names) {
		foreach (string name in names.Split(' ')) {
			root.transform.FindChild(name).parent = panel.transform;
		}
	}

	static GameObject Find(string name) {
		foreach (GameObject root in PlayerLoop.roots) {
			GameObject found = Find(root.transform, name);
			if (found != null) {
				return found;
			}
		}
		return null;
	}

	static GameObject Find(Transform t, string name) {
		if (t.gameObject.name == name) {
			return t.gameObject;
		}
		foreach (Transform child in t.children) {
			GameObject found = Find(child, name);
			if (found != null) {
				return found;
			}
		}
		return null;
	}

	static string Word(string[] words, int index) {
		return index < words.Length ? words[index] : "";
	}
}
