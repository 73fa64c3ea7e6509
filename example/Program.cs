using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using static Host;

// The host's part: loads "Level0", feeds input and contacts, steps frames and prints what the scripts did
Level.Register();
Engine.LoadScene("Level0");
var music = MusicManager.Instance;
music.SetAudioClip(new AudioClip { name = "theme" });
var musicAudio = music.GetComponent<AudioSource>();
Console.WriteLine($"music: {music.gameObject.name} plays {musicAudio.clip.name}: {musicAudio.isPlaying}");

var level = Level.current;
var player = level.player;
var rotator = level.linearCamera.rotator;
Engine.Step();
Console.WriteLine($"level start: camera at x {rotator.position.x:0.00}, player can move: {player.canMove}");
int frames = Until(() => player.canMove);
Console.WriteLine($"{frames} frames later: camera at x {rotator.position.x:0.00}, player can move: {player.canMove}");

Walk("Vertical", 1, 20);
var steps = player.GetComponent<AudioSource>();
var particles = player.footstepParticles.particles;
Console.WriteLine($"walked up to y {player.transform.position.y:0.00}: {particles.Count} footsteps, feet x {string.Join(", ", particles.Select(p => p.x.ToString("0.00")))}; sound {steps.clip.name} playing: {steps.isPlaying}");

player.PickupThick(level.box.transform);
Walk("Horizontal", 1, 10);
Console.WriteLine($"holding {player.holding.gameObject.name}: it followed to x {level.box.transform.position.x:0.00}");
player.AlternateDimension();
Console.WriteLine($"switch while holding it: still thick: {player.IsCurrentlyThick()}");
var dropped = player.DropThick();
level.plate.gameObject.SendMessage("OnTriggerEnter2D", level.box);
Engine.Step();
var doorAudio = level.door.GetComponent<AudioSource>();
Console.WriteLine($"dropped {dropped.gameObject.name} at x {dropped.position.x:0.00}, unparented: {dropped.parent == null}; plate occupied {level.plate.IsOccupied()}, door sound {doorAudio.clip.name}, door locked {level.doorTrigger.locked}");

Touch(level.doorTrigger);
frames = Until(() => player.canMove);
Engine.Step(200);
Console.WriteLine($"through the door in {frames} frames to x {player.transform.position.x:0.00}: thick {player.IsCurrentlyThick()}, layer {player.gameObject.layer} (Flatland is {LayerMask.NameToLayer("Flatland")}), thin renderer {player.thinRenderer.enabled}, thick renderer {player.thickRenderer.enabled}, camera angle {rotator.eulerAngles.x:0.0}, depth {rotator.position.z:0.00}, y {rotator.position.y:0.00}");

var cells = level.grid.GetComponentsInChildren<TrailCollider>();
Func<int> laid = () => cells.Count(c => c.GetComponent<Renderer>().enabled);
Touch(cells[0], "OnTriggerExit2D");
Touch(cells[1], "OnTriggerExit2D");
Console.WriteLine($"left 2 cells: {laid()} of {cells.Length} laid with trail");
Touch(level.blocker);
Touch(cells[2], "OnTriggerExit2D");
Touch(level.blocker, "OnTriggerExit2D");
Console.WriteLine($"left a cell inside the trail blocker: {laid()} laid");

Touch(level.flatStopLow);
Engine.Step(200);
Console.WriteLine($"camera stop {level.flatStopLow.gameObject.name}: camera y {rotator.position.y:0.00}");

Touch(level.mop);
Console.WriteLine($"mop: {laid()} cells laid, {particles.Count} footsteps, mop sound playing: {level.mop.source.isPlaying}");

Touch(level.exit);
frames = Until(() => SceneManager.GetActiveScene().name != "Level0");
Console.WriteLine($"exit: camera slid out to x {rotator.position.x:0.00} in {frames} frames, now in {SceneManager.GetActiveScene().name}; music {MusicManager.Instance.gameObject.name} still playing {musicAudio.clip.name}: {musicAudio.isPlaying}");

// R while the camera still slides in would stop it halfway, so wait until it has settled
level = Level.current;
Engine.Step();
Until(() => !level.linearCamera.levelTransition);
Input.ReleaseKey(KeyCode.R);
frames = Until(() => Level.current != level);
Console.WriteLine($"R: {SceneManager.GetActiveScene().name} restarted after {frames} frames");
