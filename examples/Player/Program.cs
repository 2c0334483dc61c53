// The start: does the engine's part for the game's scripts and no more. It builds in code the one
// scene a scene file would hold, with the Inspector fields set and blank placeholder art, then
// plays frames of 1/60 s until the splash screen loads its next level.
using System.Collections.Generic;
using Soomla.Store.Example;
using UnityEngine;

Player.Accelerometer(new Vector3(0, 0, -1));

FreeManager edition = Add<FreeManager>("FreeManager");
edition.FreeVersion = true;
edition.InitRemoveAds = true;
RemoveAds removeAds = Add<RemoveAds>("RemoveAds");
removeAds.btnPosition = new Rect(0.8f, 0.05f, 0.15f, 0.05f);
removeAds.btnPositionRestore = new Rect(0.8f, 0.15f, 0.15f, 0.05f);
Add<IAPHelicopter>("1Bell204CIV");
Add<AppLovinLoader>("AppLovinLoader");
Add<global>("global");

SimpleSplashScreen splash = Add<SimpleSplashScreen>("SplashScreen");
splash.m_delayBeforeSplash = 0.5f;
splash.m_afterSplashScene = "Menu";
splash.m_skipKeys = new[] { KeyCode.Escape, KeyCode.Space };
splash.m_skipOnMouseClick = true;
splash.m_skipOnTouch = true;
splash.m_screens = new List<ScreenInfo> { new ScreenInfo { m_texture = new Texture2D(16, 16), m_sound = new AudioClip { name = "logo" } } };

Child(Add<BeaconLight>("BeaconLight").gameObject, "reflektor");
Add<Renderer>("Clouds").gameObject.AddComponent<CloudsBehindTrees>();

Aircraft<Bell204>();
Aircraft<Bell204Police>();
Aircraft<BoeingV22Osprey>();
Aircraft<EurocopterAS350>();
Aircraft<EurocopterEC150>();
Aircraft<Mi24>();
Aircraft<SH60>();

Add<Graphiclow>("Graphiclow").btnPosition = new Rect(0.1f, 0.3f, 0.15f, 0.05f);
Add<Graphicsimple>("Graphicsimple").btnPosition = new Rect(0.1f, 0.4f, 0.15f, 0.05f);
Add<Graphicgood>("Graphicgood").btnPosition = new Rect(0.1f, 0.5f, 0.15f, 0.05f);
Add<Graphicverygood>("Graphicverygood").btnPosition = new Rect(0.1f, 0.6f, 0.15f, 0.05f);
Add<Mute>("Mute").btnPosition = new Rect(0.1f, 0.7f, 0.15f, 0.05f);

Camera camera = Add<Camera>("Main Camera");
CalibrateExample calibrate = Add<CalibrateExample>("CalibrateExample");
calibrate.isLandscape = true;
calibrate.objectToRotate = new GameObject("Phone").transform;

PlantCreationSystem plants = Add<PlantCreationSystem>("PlantCreationSystem");
for (int i = 1; i <= 8; i++) Child(plants.gameObject, "tree_2d_000" + i);
for (int i = 1; i <= 16; i++) Child(plants.gameObject, "wintertree_2d_" + i.ToString("0000"));
Child(plants.gameObject, "grass_2d_0001");
plants.tree_position_map = Map((x, y) => (x + y) % 2 == 0 ? 1 : 0);
plants.grass_position_map = Map((x, y) => 0.5f);
plants.MAP_X_LEFT = -100;
plants.MAP_X_RIGHT = 100;
plants.MAP_Z_TOP = 100;
plants.MAP_Z_BOTTOM = -100;
plants.using_terrain_engine = false;
plants.MAX_2D_TREES = 20;
plants.MAX_2D_GRASS = 20;
plants.viewport_camera = camera.gameObject;

int frames = 0;
while (Application.loadedLevelName != "Menu" && frames < 1000)
{
    Player.Frame(1 / 60f);
    frames++;
}
Debug.Log("Level \"" + Application.loadedLevelName + "\" loaded after " + frames + " frames");

static T Add<T>(string name) where T : Component, new()
{
    return new GameObject(name).AddComponent<T>();
}

static void Child(GameObject parent, string name)
{
    new GameObject(name).transform.parent = parent.transform;
}

// Each aircraft select screen has its buttons and its purchase object.
static void Aircraft<T>() where T : Component, new()
{
    T script = Add<T>(typeof(T).Name);
    typeof(T).GetField("Buttons").SetValue(script, new GameObject(typeof(T).Name + "Buttons"));
    typeof(T).GetField("rmBuy").SetValue(script, new GameObject(typeof(T).Name + "rmBuy"));
}

// A blank 8 by 8 position map with the given alpha at each pixel.
static Texture2D Map(System.Func<int, int, float> alpha)
{
    Texture2D map = new Texture2D(8, 8);
    for (int x = 0; x < 8; x++)
    {
        for (int y = 0; y < 8; y++) map.SetPixel(x, y, new Color(1, 1, 1, alpha(x, y)));
    }
    return map;
}
