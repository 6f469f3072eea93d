// The player's scenes, built in code with the names and fields that src/ looks up; scene files are not
// written, and art is blank textures named after their fields.
using UnityEngine;

static class Scenes
{
	static GameObject Obj(string name, GameObject parent = null)
	{
		var o = new GameObject(name);
		// Unity's bool conversion on GameObject treats a null parent as false, so the object stays
		// at the scene root.
		if (parent) o.transform.parent = parent.transform;
		return o;
	}

	static Texture2D Art(string name) { return new Texture2D(256, 128) { name = name }; }

	// Adds the script and gives each of its empty public textures a blank one named after the field.
	static T Add<T>(GameObject o) where T : Component
	{
		var c = o.AddComponent<T>();
		foreach (var f in typeof(T).GetFields())
			if (f.FieldType == typeof(Texture2D) && f.GetValue(c) == null) f.SetValue(c, Art(f.Name));
		return c;
	}

	// An object with a collider of the given size around a point of the screen, in pixels from the bottom left.
	static GameObject Box(string name, float x, float y, float w, float h, GameObject parent = null)
	{
		var o = Obj(name, parent);
		o.transform.position = new Vector3(x, y, 0);
		// The depth is always 1, so only w and h shape the hit area.
		o.AddComponent<Collider>().size = new Vector3(w, h, 1);
		return o;
	}

	static GUITexture Pad(string name, float x, float y, float w, float h)
	{
		var t = Obj(name).AddComponent<GUITexture>();
		t.texture = Art(name);
		t.pixelInset = new Rect(x, y, w, h);
		return t;
	}

	static Camera Cam(string name) { return Obj(name).AddComponent<Camera>(); }

	/// <summary>
	/// The ifs are independent, so index 1 gets both the GameManager and the menu. Index 3 and
	/// above build track index minus 2, so index 3 is track 1. A negative index builds nothing.
	/// </summary>
	public static void Build(int index)
	{
		if (index == 0) Obj("Start").AddComponent<start>();
		if (index >= 1) Obj("GameManager").AddComponent<GameKing>();
		if (index == 1) Menu();
		if (index == 2) Obj("Loader").AddComponent<loader>();
		if (index >= 3) Track(index - 2);
	}

	static void Menu()
	{
		Cam("UICamera");
		var intro = Obj("Intro");
		intro.AddComponent<Renderer>();
		var screener = Add<introScreener>(intro);
		// Add fills only Texture2D fields, so this Texture array is built here by hand.
		screener.frames = new Texture[] { Art("frames0"), Art("frames1"), Art("frames2"), Art("frames3") };
		screener.camA = Cam("camA");
		screener.camB = Cam("camB");
		screener.camC = Cam("camC");
		screener.camC.enabled = false;
		// The collider sits on the parent button object, and the sprite is its child named with an
		// "_s" suffix.
		Obj("play_s", Box("play_btn", 640, 100, 300, 80)).AddComponent<UISprite>();
		Obj("more_s", Box("more_btn", 1000, 100, 300, 80)).AddComponent<UISprite>();
		Obj("quit_s", Box("quit_btn", 280, 100, 300, 80)).AddComponent<UISprite>();
		for (int n = 1; n <= 15; n++)
		{
			// This lays out a grid of five columns 200 pixels apart from x 240, with rows 150
			// pixels apart going down from y 650. For example, n = 7 gives (6 % 5) = 1, so x is
			// 440, and 6 / 5 = 1, so y is 500.
			var button = Box("btn" + n, 240 + (n - 1) % 5 * 200, 650 - (n - 1) / 5 * 150, 160, 100);
			Obj("btn" + n + "_s", button).AddComponent<UISprite>();
			// Button 1 gets no lock child, so it is the only button without one.
			if (n >= 2) Obj("lock" + n, button).AddComponent<UISprite>();
		}
	}

	static void Track(int track)
	{
		var cams = new[] { Cam("cam1"), Cam("cam2"), Cam("cam3"), Cam("cam4") };
		// cameraSwitch finds this object by the name "cameraTT" and writes "0" or "1" into its
		// text.
		Obj("cameraTT").AddComponent<GUIText>();
		var car = Obj("RaceCarPlayer");
		car.AddComponent<Renderer>();
		car.AddComponent<Collider>().size = new Vector3(2, 1, 4);
		car.AddComponent<ColliderFriction>().frictionValue = 0.6f;
		car.AddComponent<NewDriving>();
		var front = Pad("front", 1100, 40, 140, 200);
		var back = Pad("back", 940, 40, 140, 200);
		front.gameObject.AddComponent<scaleTexture>();
		back.gameObject.AddComponent<scaleTexture>();
		var steerArea = Pad("steerArea", 0, 0, 0, 0);
		steerArea.gameObject.AddComponent<steeringControl>();
		var camButton = Pad("camButton", 1180, 680, 80, 80);
		camButton.gameObject.AddComponent<cameraSwitch>();
		// NewDriving finds this object by the name "wheel" and reads guiSteer.rotateAngle from it,
		// so the name must stay.
		var wheel = Add<guiSteer>(Obj("wheel"));
		wheel.front = front;
		wheel.back = back;
		var manager = Add<levelManager>(Obj("levelManager"));
		// The levelManager takes the track number built from the scene index, along with the four
		// cameras in order.
		manager.currentLevel = track;
		manager.cam1 = cams[0];
		manager.cam2 = cams[1];
		manager.cam3 = cams[2];
		manager.cam4 = cams[3];
		manager.hideA = wheel.gameObject;
		manager.hideB = front.gameObject;
		manager.hideC = back.gameObject;
		manager.hideD = camButton.gameObject;
		manager.hideE = steerArea.gameObject;
		Obj("touches").AddComponent<twintouch>();
		Box("goal", 0, 0, 10, 10).AddComponent<goal>();
		Box("obstacle", 0, 0, 4, 4).AddComponent<touchCounter>();
		var sign = Obj("markerSign");
		sign.AddComponent<Renderer>();
		var marker = Box("marker", 0, 0, 4, 4);
		marker.AddComponent<Renderer>();
		// The marker is given the sign object to refer to through its lvlr field.
		marker.AddComponent<markers>().lvlr = sign;
	}

	// The "housead" prefab: the banner sits four levels below its root.
	public static GameObject HouseAd()
	{
		var root = Obj("housead");
		var banner = Box("banner", 1000, 450, 300, 250, Obj("panel", Obj("anchor", Obj("camera", root))));
		banner.AddComponent<houseadnew>().tempmat = new Material();
		return root;
	}
}
