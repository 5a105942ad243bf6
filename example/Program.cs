// The host's part, done here in place of the Unity player: builds level 0 (the menu) and level 1 (the
// game) in code, as the two Unity scenes hold them, loads level 0 and runs the commands read from
// standard input (shared/DESIGN.md) until Application.Quit or the end of input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Start();
		for (string line; !Engine.quit && (line = Console.ReadLine()) != null;)
			Run(line);
	}

	public static void Start() => Engine.Start(level => { if (level == 0) Menu(); else Game(); });

	public static void Run(string command)
	{
		var w = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float Number(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
		switch (w.FirstOrDefault())
		{
			case "tap": Engine.Frame(new Vector2(Number(1), Number(2)), false); break;
			case "key": Engine.Frame(null, w[1] == "escape"); break;
			case "wait":
				for (var n = Math.Max(1, (int)Math.Round(Number(1) * 60)); n > 0 && !Engine.quit; n--)
					Engine.Frame(null, false);
				break;
			case "screen": Console.WriteLine(string.Join(Environment.NewLine, Engine.Drawing())); break;
			case null: break;
			default: Console.WriteLine("unknown command: " + command); break;
		}
	}

	static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, bool active = true)
	{
		var o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		o.transform.parent = parent?.transform;
		o.SetActive(active);
		return o;
	}

	static GameObject Box(GameObject o, float size, string tag)
	{
		o.AddComponent<Collider>().size = new Vector3(size, size, size);
		o.tag = tag;
		return o;
	}

	static AudioClip Clip(string name) => new AudioClip { name = name };

	static void Menu()
	{
		var menu = Obj("MainMenu").AddComponent<MainMenu>();
		menu.mySkin = new GUISkin();
		menu.MenuAudio = Obj("MenuAudio");
		menu.MenuAudio.AddComponent<AudioSource>().clip = Clip("music");
		menu.bestscoreLabel = Obj("bestscoreLabel").AddComponent<GUIText>();
		menu.shareClass = Obj("Share").AddComponent<Share>();
	}

	/// <summary>The player stands at the origin; the camera above it looks along +z, where the line of
	/// fire meets a Health pickup, then the helicopter, then a Container. Prefabs lie under an inactive
	/// holder, so that only their clones come alive.</summary>
	static void Game()
	{
		var player = Obj("Player");
		var rotation = player.AddComponent<PlayerRotation>();
		var properties = rotation.SPlayerProperties = player.AddComponent<PlayerProperties>();
		player.AddComponent<AudioSource>();
		player.AddComponent<CharacterController>().size = new Vector3(2, 2, 2);
		rotation.character = player.GetComponent<CharacterController>();
		rotation.cameraPos = Obj("Main Camera", 0, 3, 0, player);
		rotation.cameraPos.tag = "MainCamera";
		rotation.cameraPos.AddComponent<Camera>();
		properties.GunMachine = Obj("GunMachine", 0.5f, 2, 1, player);
		properties.AKGun = Obj("AKGun", 0.5f, 2, 1, properties.GunMachine);
		properties.AKGun.AddComponent<Animation>().clips["Fire"] = 0.5f;
		rotation.gunFireFlamePos = Obj("GunFirePos", 0.4f, 2, 1.5f, properties.GunMachine);
		rotation.gunFireFlamePos2 = Obj("GunFirePos2", 0.6f, 2, 1.5f, properties.GunMachine);
		properties.RL = Obj("RL", 0.5f, 2, 1, player, false);
		rotation.rlRocket = Obj("Rocket", 0.5f, 2, 1.5f, properties.RL);
		rotation.rlRocket.AddComponent<Rigidbody>();
		rotation.prefebRLPartical = Obj("RLParticle", 0.5f, 2, 2, properties.RL, false);
		rotation.wayPoint = Obj("WayPoint", 0, 0, 50);
		rotation.interstitial = Obj("Interstitial");
		rotation.interstitial.AddComponent<AdmobInterstitial>();
		rotation.guiSkin = new GUISkin { customStyles = new[] { new GUIStyle(), new GUIStyle(), new GUIStyle() } };
		rotation.gunheliPower = Enumerable.Repeat(5, 15).ToArray();
		(rotation.FireSound, rotation.EmptyBurstSound, rotation.RLFireSound) = (Clip("FireSound"), Clip("EmptyBurstSound"), Clip("RLFireSound"));
		(rotation.metalSound, rotation.Bomb) = (Clip("metalSound"), Clip("Bomb"));

		var prefabs = Obj("Prefabs", active: false);
		rotation.gunFireFlame = Obj("GunFireFlame", parent: prefabs);
		rotation.gunBullet = Obj("GunBullet", parent: prefabs);
		rotation.gunBullet.AddComponent<Rigidbody>();
		rotation.prefebMetal = Obj("MetalEffect", parent: prefabs);
		rotation.prefebWood = Obj("WoodEffect", parent: prefabs);
		rotation.prefebTerrain = Obj("TerrainEffect", parent: prefabs);
		rotation.prefabExplosion = Obj("Explosion", parent: prefabs);

		Box(Obj("Health", 0, 3, 30), 2, "Health");
		Box(Obj("Container", 0, 3, 150), 10, "Container");

		var spawn = Obj("HeliInstantiate", 0, 3, 100).AddComponent<HeliInstantiate>();
		spawn.player = player;
		var apache = spawn.apache = Box(Obj("Apache", 0, 3, 100, prefabs), 10, "Heli11");
		apache.AddComponent<AudioSource>();
		var gun = apache.AddComponent<HelicopterGunController>();
		gun.backFan = Obj("backFan", 0, 4, 107, apache);
		gun.topfan = Obj("topfan", 0, 6, 100, apache);
		// The bullet is parked 5 units above the muzzle flash, here at the helicopter's centre.
		gun.heliMuzzelFlash = Obj("muzzleFlash", 0, -2, 100, Obj("Gun", 0, -2, 100, apache), false);
		Obj("HeliGunSound", 0, -2, 100, gun.heliMuzzelFlash).AddComponent<AudioSource>().clip = Clip("HeliGunSound");
		gun.prefebgunBullet = Box(Obj("HeliBullet", 0, 3, 100, apache, false), 0.1f, "HeliBullet");
		gun.prefebgunBullet.AddComponent<Rigidbody>();
		gun.targetPoint = player;
		gun.waitTime = 3;
	}
}
