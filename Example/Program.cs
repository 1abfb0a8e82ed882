// The host's part, as Unity plays it: builds each level, sets the inspector fields, sends the messages, clicks, and enters the level that a click loads.
using System;
using System.Collections.Generic;
using UnityEngine;

// Plays the scripts through the stub engine in two parts. First it walks the menu levels by queued
// clicks until a click loads scene1. Then it builds a small scene of two pressure buttons, a
// platform, a gate, a hand and a camera effect, and steps it frame by frame. Levels are chosen
// only through Application.loadedLevelName, and each click reaches a level only through
// Event.current. Each level gets Start before its OnGUI passes.
Screen.width = 1600;
Screen.height = 1200;
Time.deltaTime = 0.5f;
Texture2D backdrop = new Texture2D(800, 600);
Rect[] menu = { new Rect(-100, -100, 200, 50), new Rect(-100, -40, 200, 50), new Rect(-100, 20, 200, 50), new Rect(-100, 200, 200, 50) };
// These are the five clicks the menus need, in order: Credits, back, How To Play, back, Play. One
// more loop would make Dequeue throw on the empty queue.
Queue<Rect> clicks = new Queue<Rect>(new[] { menu[1], menu[3], menu[2], menu[3], menu[0] });

Application.LoadLevel("MainMenu");
while (Application.loadedLevelName != "scene1")
{
	GameObject level = new GameObject();
	int frames = 1;
	switch (Application.loadedLevelName)
	{
		case "MainMenu":
			Main_Menu m = level.AddComponent<Main_Menu>();
			(m.gSkin, m.backdrop, m.startRect, m.startRect2, m.startRect3, m.startRect4) = (new GUISkin(), backdrop, menu[0], menu[1], menu[2], menu[3]);
			break;
		case "Credits":
			Credits c = level.AddComponent<Credits>();
			(c.gSkin, c.backdrop, c.intro, c.startOff, c.startRect) = (new GUISkin(), backdrop, new[] { "Evrevia", "made by the Evrevia team" }, 250, menu[3]);
			// Credits gets three OnGUI passes with no event before the pass that clicks.
			frames = 4;
			break;
		default:
			HOwToPlay h = level.AddComponent<HOwToPlay>();
			(h.gSkin, h.backdrop, h.startRect, h.startRect2) = (new GUISkin(), backdrop, menu[3], new Rect(-300, -250, 600, 400));
			break;
	}
	level.SendMessage("Start");
	for (int i = 1; i < frames; i++)
		level.SendMessage("OnGUI");
	Rect click = clicks.Dequeue();
	// Adding 1 puts the point inside the rect, because the stub's Button accepts x >= r.x and x <
	// r.x + width.
	Event.current = new Event { type = EventType.MouseDown, mousePosition = new Vector2(click.x + 1, click.y + 1) };
	level.SendMessage("OnGUI");
	// This resets to a non-click event so that the next level's first passes do not see this
	// click.
	Event.current = new Event();
}

Collider2D player = new GameObject().AddComponent<Collider2D>();
GameObject platform = new GameObject(), gate = new GameObject(), hand = new GameObject(), camera = new GameObject();
platform.AddComponent<PlatformBehaviour>();
gate.AddComponent<GateBehaviour>().openPos = new Vector3(0, 3, 0);
hand.AddComponent<HandBehaviour>();
GreyscaleEffect zone = camera.AddComponent<GreyscaleEffect>();
(zone.shader, zone.centerX, zone.centerY, zone.radX, zone.radY) = (new Shader { name = "Hidden/ZoneGreyscale" }, 0.5f, 0.5f, 0.3f, 0.2f);
// The platform's button passes argh 2 and the gate's button passes 0.
GameObject[] scene = { platform, gate, PressureButton(platform, 2), PressureButton(gate, 0), hand, camera };

GameObject PressureButton(GameObject toTrigger, float height)
{
	ButtonBehaviour b = new GameObject().AddComponent<ButtonBehaviour>();
	(b.toTrigger, b.Teton, b.Triggerer, b.argh) = (toTrigger, new GameObject(), player, height);
	return b.gameObject;
}

foreach (GameObject go in scene)
	go.SendMessage("Start");
scene[2].SendMessage("OnTriggerEnter2D", player);
scene[3].SendMessage("OnTriggerEnter2D", player);
// At deltaTime 0.5, positions print at frames 50, 100 and 150.
for (int frame = 1; frame <= 150; frame++)
{
	foreach (GameObject go in scene)
		go.SendMessage("Update");
	if (frame % 50 == 0)
		Console.WriteLine($"frame {frame}: platform {platform.transform.position}, gate {gate.transform.position}");
}
hand.SendMessage("OnTriggerStay", new GameObject().AddComponent<Collider>());
camera.SendMessage("OnRenderImage", new RenderTexture(), new RenderTexture());
