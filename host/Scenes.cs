// The scenes that Unity would load from its scene files, built in code with the values its inspector
// would hold. Every GUIStyle and Texture field left empty is named after its field, so that "show" can
// say which button is which.
using System.Reflection;
using UnityEngine;

public static class Scenes {
	public static void Register() {
		Player.AddScene("Splash", Splash);
		Player.AddScene("Init", Init);
		Player.AddScene("Tutorial1", () => Inspect(Page<BackButton>().gameObject.AddComponent<GUITutorial1>()));
		Player.AddScene("Tutorial2", () => Inspect(Page<BackButton>().gameObject.AddComponent<GUITutorial2>()));
		Player.AddScene("Tutorial3", () => Inspect(Page<BackButton>().gameObject.AddComponent<GUITutorial3>()));
		Player.AddScene("PreBoard", () => Inspect(Page<GUIPreBoard>()).time = 4);
		Player.AddScene("Tablero", Tablero);
		Player.AddScene("finish", Finish);
		Player.AddScene("SignIn", () => Inspect(Page<BackButton>().gameObject.AddComponent<GUISignIn>()).loading = Loading());
		Player.AddScene("AboutUs", AboutUs);
		Player.AddScene("Egg", Egg);
	}

	// A camera and an object "GUI" holding the screen's script T.
	static T Page<T>(float x = 0, float y = 0, float size = 4) where T : MonoBehaviour, new() {
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(x, y, -10);
		Camera c = camera.AddComponent<Camera>();
		c.orthographicSize = size;
		c.backgroundColor = Color.white;
		return new GameObject("GUI").AddComponent<T>();
	}

	static T Inspect<T>(T script) where T : Component {
		foreach (FieldInfo f in typeof(T).GetFields()) {
			if (f.FieldType == typeof(GUIStyle) && f.GetValue(script) == null)
				f.SetValue(script, new GUIStyle { name = f.Name });
			else if (typeof(Texture).IsAssignableFrom(f.FieldType) && f.GetValue(script) == null)
				f.SetValue(script, new Texture2D { name = f.Name });
		}
		return script;
	}

	static GameObject Child(string name, GameObject parent) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	static GameObject Loading() {
		GameObject go = new GameObject("Loading");
		go.AddComponent<Renderer>();
		return go;
	}

	static AnimationClip Clip(string name, float length, string endEvent, bool turns = false, float fromY = 0, float toY = 0) {
		AnimationClip clip = new AnimationClip { name = name, length = length, turns = turns, fromY = fromY, toY = toY };
		if (endEvent != null)
			clip.AddEvent(length, endEvent);
		return clip;
	}

	// The two half turns of a tile, each ending in RotationComplete.
	static Animation Flips(GameObject go) {
		Animation a = go.AddComponent<Animation>();
		a.AddClip(Clip("RotacionPieza", 0.5f, "RotationComplete", true, 0, 180), "RotacionPieza");
		a.AddClip(Clip("RotacionPieza2", 0.5f, "RotationComplete", true, 180, 360), "RotacionPieza2");
		return a;
	}

	// A BotonPlay button: a box to tap, and a click clip that changes scene at its end.
	static GameObject PlayButton(string name, string scene, float y) {
		GameObject button = new GameObject(name);
		button.transform.position = new Vector3(0, y, 0);
		button.AddComponent<Collider>().size = new Vector3(3, 0.8f, 1);
		BotonPlay play = button.AddComponent<BotonPlay>();
		play.scene = scene;
		play.sourceTitle = button.AddComponent<AudioSource>();
		play.soundTitle = new AudioClip { name = "title" };
		button.AddComponent<Animation>().AddClip(Clip("ClickButton", 0.3f, "ChangeScene"), "ClickButton");
		return button;
	}

	static void Splash() {
		Page<Splash>();
	}

	// Menu: the title (tap it five times), four buttons at world y 1, 0, -1, -2 and the GUI controls.
	static void Init() {
		GameObject title = new GameObject("Title");
		title.tag = "Titulo";
		title.transform.position = new Vector3(0, 2.5f, 0);
		title.AddComponent<Collider>().size = new Vector3(4, 1.5f, 1);
		title.AddComponent<Renderer>().sharedMaterials = new Material[] { new Material { name = "titulo" } };
		title.AddComponent<Animation>().AddClip(Clip("Min", 0.3f, null), "Min");
		title.AddComponent<TitleButton>();
		GameObject snow = new GameObject("Snow");
		snow.SetActive(false);

		GUIInit menu = Inspect(Page<GUIInit>());
		menu.loading = Loading();
		menu.particleNieve = snow;
		menu.title = title;
		menu.sourceMenu = menu.gameObject.AddComponent<AudioSource>();
		menu.gameObject.AddComponent<ExitButton>();

		string[] scenes = { "TimeAttack", "Survival", "SignIn", "AboutUs" };
		string[] captions = { "Init.textTimeAttack", "Init.textSurvival", "Init.textOnline", "Init.textAboutUs" };
		for (int i = 0; i < scenes.Length; i++) {
			GameObject caption = Child("Caption", PlayButton("Button" + scenes[i], scenes[i], 1 - i));
			caption.AddComponent<GUIText>();
			caption.AddComponent<LocalizedGUIText>().localizedKey = captions[i];
		}
		GameObject subtitle = new GameObject("Subtitle");
		subtitle.AddComponent<GUITexture>();
		subtitle.AddComponent<LocalizedGUITexture>().localizedKey = "Init.textureSubtitle";
	}

	// The Pieza prefab: a holder, its child with Tile, clips and collider, and two coloured cubes.
	static GameObject Pieza() {
		Player.asset = true;
		GameObject holder = new GameObject("Pieza");
		GameObject tile = Child("Tile", holder);
		Tile script = tile.AddComponent<Tile>();
		foreach (FieldInfo f in typeof(Tile).GetFields())
			if (f.FieldType == typeof(Material))
				f.SetValue(script, new Material { name = f.Name });
		Animation a = Flips(tile);
		a.AddClip(Clip("destroy", 0.4f, "destroy"), "destroy");
		a.AddClip(Clip("move1", 0.25f, "move"), "move1");
		a.AddClip(Clip("move2", 0.25f, "move"), "move2");
		tile.AddComponent<Collider>();
		Vector3[] cube = new Vector3[8];
		for (int i = 0; i < 8; i++)
			cube[i] = new Vector3((i & 1) - 0.5f, (i >> 1 & 1) - 0.5f, (i >> 2) - 0.5f);
		foreach (string name in new string[] { "Cube1", "Cube2" }) {
			GameObject go = Child(name, tile);
			go.AddComponent<MeshFilter>().mesh = new Mesh { name = "Cube", vertices = cube };
			go.AddComponent<Renderer>();
		}
		Player.asset = false;
		return holder;
	}

	// Board: tile (row, column) is at world (column, row); 80 px a unit, so its screen point is
	// (80 + 80 * column, 720 - 80 * row).
	static void Tablero() {
		GameObject logic = new GameObject("Logic");
		AudioSource tick = Child("AudioTimer", logic).AddComponent<AudioSource>();
		tick.loop = true;
		tick.Play();
		Board board = logic.AddComponent<Board>();
		board.Pieza = Pieza();
		board.speedAnimationRotation = board.speedAnimationDestroy = board.speedAnimationMove = 1;
		board.sourceLine = logic.AddComponent<AudioSource>();
		board.soundLine = new AudioClip { name = "line" };
		logic.AddComponent<PiezaController>();
		Inspect(Page<GUITablero>(2, 4, 5));
		GameObject overlay = new GameObject("PauseOverlay");
		overlay.SetActive(false);
		Inspect(new GameObject("Pause").AddComponent<PauseGame>()).pause = overlay;
	}

	// Result: the replay button of the mode shows after 2 s at the screen's middle (GUI y 310 to 390).
	static void Finish() {
		Finish result = Inspect(Page<BackButton>().gameObject.AddComponent<Finish>());
		result.loading = Loading();
		result.btnSurvive = PlayButton("btnSurvive", "Survival", 0.5f);
		result.btnTimeAttack = PlayButton("btnTimeAttack", "TimeAttack", 0.5f);
		result.btnSurvive.AddComponent<GUITexture>().texture = result.survivalTexture;
		result.btnTimeAttack.AddComponent<GUITexture>().texture = result.timeAttackTexture;
		result.btnSurvive.SetActive(false);
		result.btnTimeAttack.SetActive(false);
	}

	static void AboutUs() {
		GUIAboutUs credits = Inspect(Page<BackButton>().gameObject.AddComponent<GUIAboutUs>());
		credits.goTileIxmelix = Flips(new GameObject("TileIxmelix")).gameObject;
		credits.goTileLorvilor = Flips(new GameObject("TileLorvilor")).gameObject;
	}

	static void Egg() {
		Egg egg = Page<Egg>(3, 2, 8);
		egg.Pieza = Pieza();
		egg.sourceTimer = egg.gameObject.AddComponent<AudioSource>();
		egg.gameObject.AddComponent<DoubleBackButton>();
	}
}
