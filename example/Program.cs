// The start: does the host's part and no more. A menu button of the game asks GameManager for a level;
// the Loading scene, built here in code, counts down and loads it, while Player plays its frames.
using UnityEngine;

string level = args.Length > 0 ? args[0] : null;
GameManager.LoadLevel(level);

var manager = new GameObject("GameManager");
manager.AddComponent<AudioSource>();
manager.AddComponent<GameManager>();
var bar = new GameObject("LoadingBar");
bar.AddComponent<SpriteRenderer>().sprite = Sprite.Create(new Texture2D(70, 10), new Rect(0, 0, 70, 10), new Vector2(0, 0));
bar.AddComponent<LoadingScript>();

while (Application.loadedLevelName == "Loading" && Time.time < 10)
    Player.Frame();
