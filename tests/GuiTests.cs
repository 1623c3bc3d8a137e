/*
 * Loads the GUI demo and the waypoint gizmos, then checks page paging, window and popup closing,
 * fading images, the built frame texture, the GUI matrix and gizmo drawing. It does this through
 * the strings the GUI and Gizmos record for each draw call.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GuiTests {
	public GuiTests() { Host.Reset(); }

	[Fact]
	public void NextAndPrevChangePagesAndTheWindowAndPopupClose() {
		GUIFeatures demo = GuiRun.Load();
		for(int i = 0; i < 3; i++) GuiRun.Next();
		Assert.Equal(3, demo.currentScreen);
		// Screen positions picked out for the window's close button and the button that opens the
		// window again on page 3.
		GuiRun.Click(212, -74);
		Assert.False(demo.showWindow);
		GuiRun.Click(120, 1);
		Assert.True(demo.showWindow);
		GuiRun.Next();
		Host.Frame();
		Assert.Contains(GUI.drawn, d => d.StartsWith("Label \"Popup\""));
		GuiRun.Click(10, 39);
		Assert.False(demo.showPopupWindow);
		GuiRun.Prev();
		Assert.Equal(3, demo.currentScreen);
	}

	[Fact]
	public void PrevIsOffOnTheFirstPageAndNextOnTheLast() {
		GUIFeatures demo = GuiRun.Load();
		GuiRun.Prev();
		Assert.Equal(0, demo.currentScreen);
		// Nine Next presses stop at page 7, the last page, where Next is drawn disabled.
		for(int i = 0; i < 9; i++) GuiRun.Next();
		Assert.Equal(7, demo.currentScreen);
		Assert.Contains(GUI.drawn, d => d.Contains("\"Next\"") && d.EndsWith("disabled"));
	}

	[Fact]
	public void FadingImagesCycleOnPageSix() {
		GUIFeatures demo = GuiRun.Load();
		for(int i = 0; i < 6; i++) GuiRun.Next();
		Host.Run(7);
		// 7 s in: the second image, its alpha on the way down from 1 at 0.8.
		string image = GUI.drawn.First(d => d.StartsWith("Texture \"bg"));
		Assert.StartsWith("Texture \"bg1 alpha ", image);
		// The fourth space-separated word of the texture label is the alpha value, parsed with the
		// invariant culture so a decimal point always parses.
		Assert.InRange(float.Parse(image.Split(' ')[3].TrimEnd('"'), System.Globalization.CultureInfo.InvariantCulture), 0.77f, 0.83f);
	}

	[Fact]
	public void AFrameIsBuiltWhenNoneIsSetAndTheMatrixFollowsOnlyChanges() {
		GUIFeatures demo = GuiRun.Load();
		Assert.Equal(1, demo.frame.width);
		Assert.Equal(demo.frameColor, demo.frame.GetPixels()[0]);
		Assert.True(demo.frame.applied);
		// The matrix offset is half the screen width, 400 at 800 wide and 500 at 1000. A frame
		// with no width change leaves a matrix that was set by hand alone.
		Assert.Equal(400, demo.matrix.m03);
		demo.matrix = Matrix4x4.identity;
		Host.Frame();
		Assert.Equal(0, demo.matrix.m03);
		Screen.width = 1000;
		Host.Frame();
		Screen.width = 800;
		Assert.Equal(500, demo.matrix.m03);
	}

	[Fact]
	public void RedGreenGizmosMarkEveryWaypointAndJoinNeighbours() {
		GuiRun.Gizmos();
		string[] drawn = Gizmos.drawn.Take(7).ToArray();
		// The first four gizmos are red spheres of radius 6, one for each waypoint. The next three
		// are green lines joining neighbours in order, with none from the last waypoint back to
		// the first.
		Assert.Equal(4, drawn.Count(d => d.StartsWith("Sphere") && d.Contains(" r6 RGBA(1.00, 0.00, 0.00")));
		Assert.Equal(new[] { "Line (0.0, 0.0, 0.0) -> (10.0, 0.0, 0.0) RGBA(0.00, 1.00, 0.00, 1.00)", "Line (10.0, 0.0, 0.0) -> (30.0, 0.0, 5.0) RGBA(0.00, 1.00, 0.00, 1.00)",
			"Line (30.0, 0.0, 5.0) -> (50.0, 0.0, 10.0) RGBA(0.00, 1.00, 0.00, 1.00)" }, drawn.Skip(4));
		Assert.Equal(4, WaypointScript.waypoints.Length);
	}
}
