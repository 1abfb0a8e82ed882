/*
 * Runs the scripts against the stub host and checks what they print and which statics they set.
 * Output captures the stub's draw lines from the console. Click fakes a MouseDown one unit inside
 * a rect and clears loadedLevelName, so a level name seen afterwards proves that click loaded it.
 * Screen, Time, Event.current, Application and GUI are all static and shared between tests. For
 * that reason parallel runs are disabled, and each test sets the statics it relies on.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Tests
{
	/// <summary>
	/// The four 10-by-10 rects lie 20 apart, so the point (1, 1 + 20k) that Click uses falls inside
	/// only rects[k].
	/// </summary>
	static readonly Rect[] rects = { new Rect(0, 0, 10, 10), new Rect(0, 20, 10, 10), new Rect(0, 40, 10, 10), new Rect(0, 60, 10, 10) };

	/// <summary>
	/// Console.Out is restored in finally, so a throwing run does not leave later output captured.
	/// </summary>
	static string Output(Action run)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { run(); } finally { Console.SetOut(console); }
		return output.ToString();
	}

	/// <summary>
	/// Event.current stays a MouseDown after this returns, so a test that wants a pass without a
	/// click must set a fresh Event.
	/// </summary>
	static string Click(Component c, Rect at)
	{
		Event.current = new Event { type = EventType.MouseDown, mousePosition = new Vector2(at.x + 1, at.y + 1) };
		Application.loadedLevelName = null;
		return Output(() => c.gameObject.SendMessage("OnGUI"));
	}

	static T Add<T>() where T : Component, new() => new GameObject().AddComponent<T>();

	/// <summary>
	/// With an 800x600 backdrop, a 1600x900 screen gives scale 1600/800 = 2 and 900/600 = 1.5, with
	/// the centre at (800, 450); the matrix test checks these values.
	/// </summary>
	static Main_Menu Menu()
	{
		Screen.width = 1600;
		Screen.height = 900;
		Main_Menu m = Add<Main_Menu>();
		(m.gSkin, m.backdrop, m.startRect, m.startRect2, m.startRect3, m.startRect4) = (new GUISkin(), new Texture2D(800, 600), rects[0], rects[1], rects[2], rects[3]);
		return m;
	}

	/// <summary>
	/// This sends Start itself, so its effects, such as the cursor being shown, are already in
	/// place when it returns.
	/// </summary>
	static Credits Credits(float startOff, params string[] intro)
	{
		Credits c = Add<Credits>();
		(c.gSkin, c.backdrop, c.intro, c.startOff, c.startRect) = (new GUISkin(), new Texture2D(800, 600), intro, startOff, rects[3]);
		c.gameObject.SendMessage("Start");
		return c;
	}

	static ButtonBehaviour PressureButton(GameObject toTrigger)
	{
		ButtonBehaviour b = Add<ButtonBehaviour>();
		(b.toTrigger, b.Teton, b.Triggerer, b.argh) = (toTrigger, new GameObject(), Add<Collider2D>(), 10);
		return b;
	}

	/// <summary>
	/// Frames sends only Update, so a test that needs Start must send it first.
	/// </summary>
	static void Frames(Component c, int count)
	{
		for (int i = 0; i < count; i++)
			c.gameObject.SendMessage("Update");
	}

	[Fact]
	public void MainMenuDrawsAndPlayLoadsScene1()
	{
		Main_Menu m = Menu();
		Screen.showCursor = true;
		m.gameObject.SendMessage("Start");
		string drawn = Click(m, rects[0]);
		Assert.False(Screen.showCursor);
		Assert.Equal("scene1", Application.loadedLevelName);
		// The backdrop label is half of 800x600 on each side of the origin, before the GUI matrix
		// moves it to the screen centre.
		Assert.Contains("Label Rect { x = -400, y = -300, width = 800, height = 600 } ''", drawn);
		Assert.Contains("Button Rect { x = 0, y = 0, width = 10, height = 10 } 'Play'", drawn);
		Assert.Contains("DrawTexture Rect { x = -24, y = -24, width = 50, height = 50 }", drawn);
	}

	[Fact]
	public void MenuButtonsLoadTheirLevelsAndTheWebPlayerHasNoQuit()
	{
		Main_Menu m = Menu();
		Click(m, rects[1]);
		Assert.Equal("Credits", Application.loadedLevelName);
		Click(m, rects[2]);
		Assert.Equal("How To Play", Application.loadedLevelName);
		// On the default LinuxPlayer platform, Quit prints on its own line after the button lines.
		Assert.Contains("\nQuit\n", Click(m, rects[3]));
		Application.platform = RuntimePlatform.WindowsWebPlayer;
		string drawn = Click(m, rects[3]);
		Application.platform = RuntimePlatform.LinuxPlayer;
		Assert.DoesNotContain("Quit", drawn);
	}

	[Fact]
	public void MissingSkinIsLoggedAndTheMenuStillDraws()
	{
		Main_Menu m = Menu();
		m.gSkin = null;
		string drawn = Click(m, rects[0]);
		// The skin warning must come first, before any draw line, and the Play click must still
		// load.
		Assert.StartsWith("StartMenuGUI: GUI Skin object missing!\n", drawn);
		Assert.Equal("scene1", Application.loadedLevelName);
	}

	[Fact]
	public void GuiMatrixScalesTheBackdropToTheScreen()
	{
		Click(Menu(), rects[0]);
		Assert.Equal(new Matrix4x4(new Vector3(800, 450, 0), new Vector3(2, 1.5f, 1)), GUI.matrix);
	}

	[Fact]
	public void CreditsScrollUpAndQuitLoadsMainMenu()
	{
		Screen.showCursor = false;
		Time.deltaTime = 0.5f;
		Credits c = Credits(100, "a", "b");
		c.speed = 40;
		Assert.True(Screen.showCursor);
		// A fresh Event is a Repaint at (0, 0), so this pass draws without hitting startRect.
		Event.current = new Event();
		Assert.Contains("Label Rect { x = 0, y = 100, width = 800, height = 20 } 'b'", Output(() => c.gameObject.SendMessage("OnGUI")));
		Assert.Contains("Label Rect { x = 0, y = 80, width = 800, height = 20 } 'a'", Click(c, rects[3]));
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void CreditsFadeByTheSineOfTheirHeight()
	{
		Time.deltaTime = 0;
		// With deltaTime 0 nothing scrolls, and the point (-999, 1) misses every button. The
		// expected alpha is sqrt(0.5), which is sin 45°.
		Click(Credits(-150, "a"), new Rect(-1000, 0, 0, 0));
		Assert.Equal(MathF.Sqrt(0.5f), GUI.color.a, 5);
	}

	[Fact]
	public void HowToPlayDrawsExplicationAndQuitLoadsMainMenu()
	{
		HOwToPlay h = Add<HOwToPlay>();
		(h.gSkin, h.backdrop, h.startRect, h.startRect2) = (new GUISkin(), new Texture2D(800, 600), rects[3], rects[0]);
		string drawn = Click(h, rects[3]);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		// startRect2 is drawn as a button with empty text at rects[0].
		Assert.Contains("Button Rect { x = 0, y = 0, width = 10, height = 10 } ''", drawn);
		Assert.Contains("DrawTexture", drawn);
	}

	[Fact]
	public void ButtonSinksAndTriggersItsTargetOnce()
	{
		PlatformBehaviour p = Add<PlatformBehaviour>();
		ButtonBehaviour b = PressureButton(p.gameObject);
		b.gameObject.SendMessage("OnTriggerEnter2D", b.Triggerer);
		// The second entry must not trigger again: after one Update the test expects the button
		// top at -0.06 and the platform at 0.2.
		b.gameObject.SendMessage("OnTriggerEnter2D", b.Triggerer);
		Frames(p, 1);
		Assert.Equal(-0.06f, b.Teton.transform.position.y);
		Assert.Equal(0.2f, p.transform.position.y, 5);
	}

	[Fact]
	public void AnotherColliderLeavesTheButtonAlone()
	{
		GateBehaviour g = Add<GateBehaviour>();
		g.openPos = new Vector3(0, 5, 0);
		ButtonBehaviour b = PressureButton(g.gameObject);
		// This collider is not Triggerer, so after ten frames neither the button nor the gate has
		// moved.
		b.gameObject.SendMessage("OnTriggerEnter2D", Add<Collider2D>());
		Frames(g, 10);
		Assert.Equal(0, b.Teton.transform.position.y);
		Assert.Equal(0, g.transform.position.y);
	}

	[Fact]
	public void PlatformRisesToArghAndStopsWithin001()
	{
		PlatformBehaviour p = Add<PlatformBehaviour>();
		p.gameObject.SendMessage("Start");
		p.Trigger(true, 10);
		Frames(p, 1000);
		// After 1000 frames toward argh 10, the platform must stop within 0.01 below it.
		Assert.InRange(p.transform.position.y, 9.99f, 9.9903f);
	}

	[Fact]
	public void PlatformTriggeredOffGoesBackToItsStartHeight()
	{
		PlatformBehaviour p = Add<PlatformBehaviour>();
		// The start height is 1, and after triggering off the platform must come back within 0.01
		// above it.
		p.transform.position = new Vector3(0, 1, 0);
		p.gameObject.SendMessage("Start");
		p.Trigger(true, 10);
		Frames(p, 100);
		p.Trigger(false, 10);
		Frames(p, 1000);
		Assert.InRange(p.transform.position.y, 1, 1.01f);
	}

	[Fact]
	public void GateIsStillUntilTriggeredThenOpens()
	{
		GateBehaviour g = Add<GateBehaviour>();
		g.openPos = new Vector3(0, 5, 0);
		g.gameObject.SendMessage("Start");
		// Untriggered, the gate stays at 0 for ten frames. After triggering, one frame takes it to
		// 0.1 toward openPos (0, 5, 0).
		Frames(g, 10);
		Assert.Equal(0, g.transform.position.y);
		g.Trigger(true, 0);
		Frames(g, 1);
		Assert.Equal(0.1f, g.transform.position.y, 5);
	}

	[Fact]
	public void HandLogsWhileAColliderStays()
	{
		HandBehaviour h = Add<HandBehaviour>();
		// One OnTriggerStay call logs "hh" exactly once.
		Assert.Equal("hh\n", Output(() => h.gameObject.SendMessage("OnTriggerStay", Add<Collider>())));
	}

	[Fact]
	public void GreyscaleEffectHandsItsZoneToTheMaterialAndBlits()
	{
		GreyscaleEffect z = Add<GreyscaleEffect>();
		(z.shader, z.centerX, z.centerY, z.radX, z.radY) = (new Shader { name = "zone" }, 1, 2, 3, 4);
		Assert.Equal("Blit zone\n", Output(() => z.gameObject.SendMessage("OnRenderImage", new RenderTexture(), new RenderTexture())));
		// material is a protected lazy property, read here by reflection. It returns the same
		// Material that the render created, so the values set during OnRenderImage are visible.
		Material m = (Material)typeof(ImageEffectBase).GetProperty("material", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(z);
		// centerX, centerY, radX and radY map in that order to _CenterX, _CenterY, _RadX and
		// _RadY.
		Assert.Equal(new[] { 1f, 2f, 3f, 4f }, new[] { "_CenterX", "_CenterY", "_RadX", "_RadY" }.Select(m.GetFloat));
	}
}
