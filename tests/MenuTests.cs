/*
 * Drives the menu and customize scenes with simulated touches and clicks, then checks the loaded
 * level, the prefs written and the textures and meshes shown. Each test starts from the fresh
 * prefs file and reset statics that Play builds, so values read back come only from these steps
 * and the scenes' own start-up.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void Job01_MainMenu()
	{
		Load(0);
		Host.Touch(400, 288);
		Host.Frame();
		Assert.Equal("Game", Application.loadedLevelName);
		// The touch held since the previous step is released before the menu is loaded again.
		Host.Lift();
		Load(0);
		Host.Click(400, 168);
		Assert.Equal("Customize", Application.loadedLevelName);
	}

	[Fact]
	public void Job02_LevelButtons()
	{
		Load(0);
		GUIButton store = Get<GUIButton>("StoreButton");
		Host.Click(400, 58);
		Assert.Equal("Store", Application.loadedLevelName);
		// Once the click has changed the level, the store button's clicked flag reads false.
		Assert.False(store.clicked);
		Host.Frame();
		// A held touch pages only once.
		Host.Touch(752, 240);
		// 0.5 s is 30 frames of one unbroken touch, yet the page only moves from 0 to 1; a lift
		// and a fresh touch then give page 2.
		Seconds(0.5f);
		Assert.Equal(1, Get<Store>("Store").currentPage);
		Host.Lift();
		Host.Frame();
		Host.Touch(752, 240);
		Host.Frames(2);
		Assert.Equal(2, Get<Store>("Store").currentPage);
	}

	[Fact]
	public void Job03_PressFlag()
	{
		Load(0);
		Host.MouseDown(80, 432);
		Host.Frame();
		Assert.True(Button.pressed);
		Host.MouseUp();
		// The flag clears on mouse-up itself, with no further frame run.
		Assert.False(Button.pressed);
	}

	[Fact]
	public void Job04_Customizer()
	{
		Load(2);
		Host.Click(300, 365);
		Host.Frame();
		Assert.Equal(0.25f, PlayerPrefs.GetFloat("ColorR"), 3);
		// Four clicks on the right arrow leave PlayerModel at 2 and the preview mesh at Ship2; one
		// left click goes back to Ship1.
		for (int i = 0; i < 4; i++) Host.Click(720, 240);
		Host.Frame();
		Assert.Equal(2, PlayerPrefs.GetInt("PlayerModel"));
		Assert.Equal("Ship2", Get<MeshFilter>("ShipModel").mesh.name);
		Host.Click(80, 240);
		Host.Frame();
		Assert.Equal("Ship1", Get<MeshFilter>("ShipModel").mesh.name);
		Host.Click(400, 180);
		Assert.Equal(1f, PlayerPrefs.GetFloat("Data"));
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void Job05_ShipColourAndModel()
	{
		Load(1);
		// On an empty prefs file the game scene stores Data 1 and a red channel of 0.75, and
		// paints the ship with that red.
		Assert.Equal(1, PlayerPrefs.GetInt("Data"));
		Assert.Equal(0.75f, PlayerPrefs.GetFloat("ColorR"));
		Assert.Equal(0.75f, Find("Ship").renderer.material.color.r);
		PlayerPrefs.SetFloat("ColorR", 0.5f);
		PlayerPrefs.SetInt("PlayerModel", 2);
		Load(1);
		Assert.Equal(0.5f, Find("Ship").renderer.material.color.r);
		Assert.Equal("Ship2", Get<MeshFilter>("Ship").mesh.name);
		Load(2);
		Host.Click(500, 305);
		Host.Frames(2);
		Assert.Equal(0.75f, Find("ShipModel").renderer.material.color.g, 3);
		Assert.Equal(0.45f, Get<GUITexture>("Tint").color.g, 3);
		Assert.Equal(0.2f, Get<GUITexture>("Tint").color.r, 3);
	}

	[Fact]
	public void Job06_ControlTextures()
	{
		Load(1);
		Assert.Equal("DpadMiddle", Get<GUITexture>("Dpad").texture.name);
		Assert.Equal("FirePadUp", Get<GUITexture>("FirePad").texture.name);
		// Both touches are held together, so one frame sees the left pad and the fire pad pressed
		// at once.
		Host.Touch(64, 58);
		Host.Touch(600, 58);
		Host.Frame();
		Assert.Equal("DpadLeft", Get<GUITexture>("Dpad").texture.name);
		Assert.Equal("FirePadDown", Get<GUITexture>("FirePad").texture.name);
		Host.Touch(192, 58);
		Host.Frame();
		Assert.Equal("DpadRight", Get<GUITexture>("Dpad").texture.name);
	}
}
