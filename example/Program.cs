// The start: a console host that plays the engine's part for the main menu. It builds the scene
// from the game's classes, wires their fields as the scene would, and runs frames and taps on
// the Unity stand-in in stubs/. Every value printed comes out of src/.
using System;
using UnityEngine;

// Set before anything is built, so every script sees this level name from its first Awake on.
Application.loadedLevelName = "LevelSelection";
var scene = new GameObject("MainMenu");
// Kept inactive while it is built, so AddComponent skips Awake and every field below is wired
// before any script wakes.
scene.SetActive(false);

// Puts one new component on its own child object under parent; while the scene is inactive the
// child is inactive too, so it stays asleep.
T Add<T>(string name, GameObject parent) where T : Component, new()
{
	var g = new GameObject(name);
	g.transform.parent = parent.transform;
	return g.AddComponent<T>();
}

Add<StoreManager>("StoreManager", scene);
Add<GSConfig>("GSConfig", scene);
Add<gameConfigs>("gameConfigs", scene);
TargetBoard board = Add<TargetBoard>("TargetBoard", scene);
board.BlackImage = Add<Renderer>("BlackImage", board.gameObject).gameObject;
board.loadingFrndsTxt = Add<TextMesh>("LoadingFriends", board.gameObject).gameObject;
board.BlackImage.SetActive(false);
Add<BGSoundManager>("BGSoundManager", scene);
Animator character = Add<Animator>("Character", scene);
character.gameObject.AddComponent<menuCharAnim>();

SpinWheelAnim popup = Add<SpinWheelAnim>("SpinWheelPopup", scene);
popup.transform.localPosition = new Vector3(0, 12, 0);
popup.gameObject.AddComponent<Renderer>();
Spinit spin = Add<Spinit>("SpinBtn", popup.gameObject);
spin.gameObject.AddComponent<Renderer>();
popup.SpinBtn = spin.gameObject;
ClosePopup close = Add<ClosePopup>("CloseBtn", popup.gameObject);
close.gameObject.AddComponent<Renderer>();
close.Popup = popup.gameObject;
close.ScrollCamera = Add<Camera>("ScrollCamera", scene).gameObject;
popup.CloseBtn = close.gameObject;
// The wheel object carries Calc, whose getvalues turns its z angle into a multiplier.
spin.SpinWheel = Add<Calc>("Wheel", popup.gameObject).gameObject;
spin.BetAmount = Add<TextMesh>("BetAmount", popup.gameObject).gameObject;
spin.TotalMoney = Add<TextMesh>("TotalMoney", popup.gameObject).gameObject;
spin.GetNo = Add<TextMesh>("GetNo", popup.gameObject).gameObject;
spin.GetCoins = Add<TextMesh>("GetCoins", popup.gameObject).gameObject;

// Activation wakes the tree in the order the objects were added, with Awake and then OnEnable for
// each behaviour, which fills static fields such as TargetBoard.obj and Calc.obj.
scene.SetActive(true);
BGSoundManager.Instance.PlayAudioClip(new AudioClip { name = "MenuTheme" });
BGSoundManager.Instance.SetVolume(80);
// Runs 1/60 s frames until 1.2 s have passed, about 72 frames; the first frame calls Start on
// every behaviour.
Engine.Frames(1.2f);

string Label(GameObject label)
{
	return label.GetComponent<TextMesh>().text;
}

Console.WriteLine("Coins before the spin: " + StoreManager.SHOWCOINS());
SpinWheelAnim.obj.ShowSpinWheel();
Engine.Frames(1.5f);
Console.WriteLine("Popup shown at local y " + popup.transform.localPosition.y + ", backdrop on: " + board.BlackImage.activeSelf);
Engine.Tap(spin.gameObject);
// Runs frames until the multiplier label is no longer "?" or 30 s of game time pass, so a wheel
// that never settles cannot hang the run.
for (float stop = Time.time + 30; Label(spin.GetNo) == "?" && Time.time < stop;)
	Engine.Frame();
// Calc reads this angle: at 200 degrees, 200 / 45 is 4.4, which gives segment 4 and multiplier 3.
Console.WriteLine("Wheel stopped at " + spin.SpinWheel.transform.eulerAngles.z + " degrees after " + Time.time + " s");
SpinWheelAnim.obj.HideSpinWheel();
// Runs 1.5 s more so the hide can finish before the final state is printed.
Engine.Frames(1.5f);

Console.WriteLine("Coins after the spin: " + StoreManager.SHOWCOINS());
Console.WriteLine("Labels: bet " + Label(spin.BetAmount) + ", multiplier " + Label(spin.GetNo) + ", won" + Label(spin.GetCoins) + ", total " + Label(spin.TotalMoney));
Console.WriteLine("Popup active: " + popup.gameObject.activeSelf + ", backdrop on: " + board.BlackImage.activeSelf);
AudioSource music = BGSoundManager.Instance.GetComponent<AudioSource>();
Console.WriteLine("Music: " + music.clip.name + ", playing " + music.isPlaying + ", looping " + music.loop + ", volume " + music.volume + ", mute " + BGSoundManager.Instance.IsMute);
Console.WriteLine("Character: scale " + character.transform.localScale.x + ", charAnim " + character.GetInteger("charAnim"));
