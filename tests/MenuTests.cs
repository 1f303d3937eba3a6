/*
 * Checks the menu's LevelManager popup and a few small scene-switching scripts. Menu fills the
 * map, back, loading and fade textures by field and sends ShowPopUp; each test then clicks one
 * control and reads which LoadLevel line was logged.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
    public class MenuTests
    {
        const string Menu = @"
object Menu
add Menu LevelManager
set Menu LevelManager.map1 asset:map1
set Menu LevelManager.map2 asset:map2
set Menu LevelManager.map3 asset:map3
set Menu LevelManager.back asset:back
set Menu LevelManager.infoo asset:loading
set Menu LevelManager.fadeOutTexture asset:fade
send Menu ShowPopUp
frames 1
";

        [Fact]
        public void MapButtonsLoadTheirLevels()
        {
            // The first map is clicked by its label and the second by its texture name. One loads
            // a level by name and the other by index.
            Play.Run(Menu + "click \"FNAF MAP 1\"\nframes 1");
            Assert.True(Play.Logged("LoadLevel MobileDemoJoystick"));
            Play.Run(Menu + "click map2\nframes 1");
            Assert.True(Play.Logged("LoadLevel 1"));
        }

        [Fact]
        public void ThirdMapShowsLoadingThenFadesIntoItsLevel()
        {
            var p = Play.Start(Menu + "click map3\nframes 2");
            Assert.Contains(GUI.LastFrame, c => c.texture == "loading");
            // No load at 7.4 s but a load by 7.6 s, which pins the loading wait between those two
            // times.
            p.Run("seconds 7.4");
            Assert.False(Play.Logged("LoadLevel 1st"));
            p.Run("seconds 0.2");
            Assert.True(Play.Logged("LoadLevel 1st"));
        }

        [Fact]
        public void BackReturnsToTheRegularScreen()
        {
            Play.Run(Menu + "click back\nframes 2");
            // After back, no Button is left in the GUI.
            Assert.DoesNotContain(GUI.LastFrame, c => c.kind == "Button");
        }

        [Fact]
        public void MultiplayerAndTouchButtons()
        {
            Play.Run("object M\nadd M MultiplayerManager\nsend M Multiplayer\nframes 1");
            Assert.True(Play.Logged("LoadLevel multiplayer"));
            // The posx, posy, wid and heig fields are set to 2, 2, 4 and 4. In the region below, a
            // touch at 10,10 misses the button and a touch at 250,200 hits it.
            const string pad = "set B {0}.posx 2\nset B {0}.posy 2\nset B {0}.wid 4\nset B {0}.heig 4\n";
            // The button covers x 200..400, y 150..300 on the 800x600 screen.
            Play.Run("object B\nadd B HomeScript\n" + string.Format(pad, "HomeScript") + "frames 1\ntouch 10 10\nframes 1");
            Assert.False(Play.Logged("Quit"));
            Play.Run("object B\nadd B HomeScript\n" + string.Format(pad, "HomeScript") + "frames 1\ntouch 250 200\nframes 1");
            Assert.True(Play.Logged("Quit"));
            Play.Run("object B\nadd B QuitScript\n" + string.Format(pad, "QuitScript") + "frames 1\ntouch 250 200\nframes 1");
            Assert.True(Play.Logged("LoadLevel Menu 3D"));
        }
    }
}
