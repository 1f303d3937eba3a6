/*
 * Plays the night scripts on simulated time. Night1, Office and Guard are scene scripts that the
 * tests extend, and Click turns a screen point into a mouse down, one frame, then a mouse up.
 * Assertions read which objects became active and which sounds, animations and level loads were
 * logged. Power.power is a static value, so its drain and refill show across level loads.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class NightsTests
    {
        /// <summary>
        /// Every scene here starts from this tagged camera, and the screen coordinates in the click
        /// tests are chosen against it.
        /// </summary>
        const string Camera = "object Cam tag MainCamera\nadd Cam Camera\n";
        /// <summary>
        /// Each Functionality reference is a plain inactive object, so tests can read each one's
        /// active state as the night's events fire.
        /// </summary>
        const string Night1 = Camera + @"
object Audio
add Audio AudioSource
object Monitor
add Monitor MeshRenderer
object ventnotif inactive
object ADnotif inactive
object waitbox inactive
object warnlights inactive
object scarry inactive
object FinalTrap inactive
object springtrap inactive
object phantomFreddy inactive
object springtrapBot inactive
object Night
add Night Functionality
set Night Functionality.ventnotif @ventnotif
set Night Functionality.ADnotif @ADnotif
set Night Functionality.waitbox @waitbox
set Night Functionality.warnlights @warnlights
set Night Functionality.audbox @Audio
set Night Functionality.Monitor @Monitor
set Night Functionality.scarry @scarry
set Night Functionality.FinalTrapObject @FinalTrap
set Night Functionality.springtrap @springtrap
set Night Functionality.phantomFreddy @phantomFreddy
set Night Functionality.springtrapBot @springtrapBot
set Night Functionality.comclick asset:comclick
set Night Functionality.mixbell asset:mixbell
set Night Functionality.fadeOutTexture asset:fade
";
        // A door and two buttons straight ahead of the camera: screen x 400 hits z 5 at x 0, x 600 hits x 2.
        const string Office = Camera + @"
object PowerMeter
add PowerMeter Power
object Clicker
add Clicker DoorClicker
object RDoor
add RDoor Animation
object RButton tag Door
add RButton BoxCollider
add RButton MeshRenderer
add RButton DoorButton
set RButton DoorButton.linkedoor @RDoor
set RButton Transform.position 0,0,5
object RLight inactive
object LButton tag Light
add LButton BoxCollider
add LButton MeshRenderer
add LButton LightTrigger
set LButton LightTrigger.lightGO @RLight
set LButton Transform.position 2,0,5
";
        /// <summary>
        /// Slots 0 and 1 are screen x and y. The frame between down and up puts the press on a
        /// frame of its own.
        /// </summary>
        const string Click = "mouse {0} {1} down\nframes 1\nmouse {0} {1} up\n";
        /// <summary>
        /// The four-hits test uses this twice: once inside level 0 and once in the running scene.
        /// That way Try Again loads a level that rebuilds the guard.
        /// </summary>
        const string Guard = @"
object Audio
add Audio AudioSource
object Weapon
add Weapon Animation
object ToBeTurnedOff
object reverb
object Guard tag Player
add Guard BoxCollider
add Guard OfflineHealth
set Guard OfflineHealth.audBox @Audio
set Guard OfflineHealth.WeaponAnim @Weapon
";

        [Fact]
        public void NightOneWithTheVentFixedEndsInTheSecondNight()
        {
            // With VentFix sent at 36 s, phantomFreddy is still inactive at 40 s, which is when
            // the unfixed test finds it active. scarry is active by then.
            var p = Play.Start(Night1 + "seconds 36\nsend Night VentFix\nseconds 4");
            Assert.False(Player.Runner.Obj("phantomFreddy").activeSelf);
            Assert.True(Player.Runner.Obj("scarry").activeSelf);
            // The bell rings by 90 s, and the second night loads between 90 and 97 s.
            p.Run("seconds 50");
            Assert.True(Play.Logged("PlayOneShot mixbell on Audio"));
            Assert.False(Play.Logged("LoadLevel 2nd"));
            p.Run("seconds 7");
            Assert.True(Play.Logged("LoadLevel 2nd"));
        }

        [Fact]
        public void UnfixedVentBringsThePhantomThenTheTrap()
        {
            // With no VentFix, the phantom is active at 40 s and both trap objects are active by
            // 59 s.
            var p = Play.Start(Night1 + "seconds 40");
            Assert.True(Player.Runner.Obj("phantomFreddy").activeSelf);
            p.Run("seconds 19");
            Assert.True(Player.Runner.Obj("FinalTrap").activeSelf);
            Assert.True(Player.Runner.Obj("springtrapBot").activeSelf);
        }

        [Fact]
        public void EachFaultOfTheLastNightSoundsWhileAnotherIsSetAndAWireRepairStopsItsScare()
        {
            // Functionality3 gets each reference by name from the loop below, and InRoom starts
            // false.
            var scene = new List<string> { Camera, "object Audio\nadd Audio AudioSource\nobject Monitor\nadd Monitor MeshRenderer\nobject Night\nadd Night Functionality3",
                "set Night Functionality3.InRoom false\nset Night Functionality3.gm @Monitor\nset Night Functionality3.audbox @Audio\nset Night Functionality3.fadeOutTexture asset:fade" };
            foreach (string n in new[] { "ventnotif", "ADnotif", "wirenotif", "waitbox", "warnlights", "WireErrorGO", "WireFixit", "WireFixed", "A", "scarry", "springtrapBot" })
                scene.Add($"object {n} inactive\nset Night Functionality3.{n} @{n}");
            scene.Add("object pfd inactive\nset Night Functionality3.phantomFoxyDistractor @pfd\nobject pmd inactive\nset Night Functionality3.phantomMarionetteDistractor @pmd");
            // No room flag set: the vent fault at 20 s, the audio one at 32 s, the wire one at 141 s, again at 161 s.
            var p = Play.Start(string.Join("\n", scene) + "\nseconds 33");
            Assert.True(Player.Runner.Obj("ADnotif").activeSelf);
            Assert.Contains(GUI.LastFrame, c => c.texture == "fade");
            // VentFix at 130 s plus 12 more seconds reaches 142, just past the wire fault at 141.
            p.Run("seconds 97\nsend Night VentFix\nseconds 12");
            Assert.True(Player.Runner.Obj("wirenotif").activeSelf);
            // At 155 s InRoom is set and springtrapBot deactivated. At 163 s, past the second wire
            // fault at 161, WireFix is sent, and 20 s later springtrapBot must still be inactive.
            p.Run("seconds 13\nset Night Functionality3.InRoom true\nset springtrapBot GameObject.active false\nseconds 8\nsend Night WireFix\nseconds 20");
            Assert.False(Player.Runner.Obj("springtrapBot").activeSelf);
        }

        [Fact]
        public void DoorClicksCloseAndOpenAndTheClosedDoorDrainsPower()
        {
            // Door with InputHandler: two clicks 1.2 s apart close and then open D, and only those
            // two Animation lines appear.
            Play.Run(Camera + "object dc\nadd dc coffeexam disabled\nobject Input\nadd Input InputHandler\n"
                + "object D\nadd D BoxCollider\nadd D Animation\nadd D Door\nset D Transform.position 0,0,5\n"
                + string.Format(Click, 400, 300) + "seconds 1.2\n" + string.Format(Click, 400, 300));
            Assert.Equal(new[] { "Animation DoorClose on D", "Animation DoorOpen on D" }, Engine.Lines.Where(l => l.StartsWith("Animation")));

            // The click at x 400 hits RButton, so RDoor closes and then drains power for 10 s.
            var p = Play.Start(Office + string.Format(Click, 400, 300) + "seconds 10");
            Assert.True(Play.Logged("Animation DoorClose on RDoor"));
            Assert.InRange(Power.power, 93.2f, 93.6f);   // 0.01 a frame for the closed door, 0.06 a second for the meter
            // x 600 hits LButton, whose LightTrigger activates RLight.
            p.Run(string.Format(Click, 600, 300) + "frames 1");
            Assert.True(Player.Runner.Obj("RLight").activeSelf);
        }

        [Fact]
        public void PowerAtZeroBlacksOutAndTheNextNightStartsFull()
        {
            // The level block gives blackout its own Power meter. Because power is static, reading
            // it above 99.9 after the load shows the new level's meter reset the shared value.
            var p = Play.Start("level blackout\nobject PowerMeter\nadd PowerMeter Power\nend\n"
                + Office + string.Format(Click, 600, 300) + "seconds 32");
            // With the light on, power lasts past 32 s but runs out by 33.5 s, and blackout is
            // loaded exactly once.
            Assert.False(Play.Logged("LoadLevel blackout"));
            p.Run("seconds 1.5\nframes 1");
            Assert.Single(Engine.Lines, "LoadLevel blackout");
            Assert.True(Power.power > 99.9f);
        }

        [Fact]
        public void SlidingDoorAndTheBatteryThatEndsInTheBlackout()
        {
            var p = Play.Start(Camera + @"
object Clicker
add Clicker DoorClicker
object LDoor
set LDoor Transform.position 0,2,0
object LBtn tag Door
add LBtn BoxCollider
add LBtn MeshRenderer
add LBtn DoorButton
set LBtn DoorButton.door @LDoor
set LBtn Transform.position -2,2,5
object RBtn
add RBtn MeshRenderer
add RBtn DoorButton
object lightL
add lightL Light
object lightR
add lightR Light
object Usage
add Usage myusage
set Usage myusage.doorLbutton @LBtn
set Usage myusage.doorRbutton @RBtn
set Usage myusage.lightL @lightL
set Usage myusage.lightR @lightR
set Usage myusage.battery 5
seconds 2");
            // LDoor starts at y 2 and rises to 8 within the first two seconds.
            Assert.Equal(8f, Player.Runner.Obj("LDoor").transform.position.y, 3);
            // (192, 508) lands on LBtn. The door is at 4 one second later and at 2 after two, and
            // a second click lifts it back to 6 within a second.
            p.Run(string.Format(Click, 192, 508) + "seconds 1");
            Assert.Equal(4f, Player.Runner.Obj("LDoor").transform.position.y, 0);
            p.Run("seconds 1");
            Assert.Equal(2f, Player.Runner.Obj("LDoor").transform.position.y, 3);
            p.Run(string.Format(Click, 192, 508) + "seconds 1");
            Assert.Equal(6f, Player.Runner.Obj("LDoor").transform.position.y, 0);
            Assert.False(Play.Logged("LoadLevel blackout"));
            p.Run("seconds 4");   // 0.35 a second, 1.35 while the door is down (2 s): 5 runs out at 8.6 s
            Assert.True(Play.Logged("LoadLevel blackout"));
            Assert.DoesNotContain(Engine.Lines, l => l.StartsWith("Exception"));
        }

        [Fact]
        public void CoffeeCountdownStartsOnTouchAndADoorClickPausesIt()
        {
            // The touch at 3 s starts the coffee countdown from 4. The five seconds after the
            // first door click do not reach the blackout, while 1.5 s after the second click they
            // do.
            var p = Play.Start(Camera + @"
object dc
add dc coffeexam disabled
set dc coffeexam.coffeeTemperature 4
object Cup
add Cup Light
add Cup CoffeeTrigger
object D
add D BoxCollider
add D Door
set D Transform.position 0,0,5
seconds 3
touch 10 10 began
frames 1
touch 10 10 ended
seconds 1
" + string.Format(Click, 400, 300) + "seconds 5");
            Assert.False(Play.Logged("LoadLevel blackout"));
            p.Run(string.Format(Click, 400, 300) + "seconds 1.5");
            Assert.True(Play.Logged("LoadLevel blackout"));
        }

        [Fact]
        public void FourHitsKillAndTryAgainStartsANightWithFullHealth()
        {
            // One stay trigger per frame for 380 frames; only four CameraHit animations land
            // across them, and the fourth kills the guard.
            string hits = string.Concat(Enumerable.Repeat("trigger Freddy Guard stay\nframes 1\n", 380));
            // Level 0 holds its own Guard, so after Try Again the health label reads 100 and the
            // retry button is gone.
            var p = Play.Start("level 0\n" + Guard + "end\n" + Guard + @"
object Freddy
add Freddy BoxCollider
add Freddy Animator
add Freddy Attack
set Freddy Attack.anim @Freddy:Animator
frames 1
trigger Freddy Guard enter
" + hits);
            Assert.Equal(4, Engine.Lines.Count(l => l == "Animation CameraHit on Weapon"));
            Assert.False(Player.Runner.Obj("ToBeTurnedOff").activeSelf);
            Assert.Contains(GUI.LastFrame, c => c.text == "Try Again?");
            p.Run("click \"Try Again?\"\nframes 2");
            Assert.True(Play.Logged("LoadLevel 0"));
            Assert.Contains(GUI.LastFrame, c => c.text == "100");
            Assert.DoesNotContain(GUI.LastFrame, c => c.text == "Try Again?");
        }

        [Fact]
        public void MaskIsBlockedAndTheMaskNightsDeathGoesToTheMenu()
        {
            var p = Play.Start(@"
object AudioBox
add AudioBox AudioSource
object Guard tag Player
add Guard BoxCollider
add Guard FNAF2Health
set Guard FNAF2Health.healthPoints 10
set Guard FNAF2Health.redWindow asset:red
object mask inactive
object maskblocker
object Hud
add Hud FNAF2Mask
set Hud FNAF2Mask.mask @mask
set Hud FNAF2Mask.maskblocker @maskblocker
set Hud FNAF2Mask.maskgs asset:maskbutton
set Hud FNAF2Mask.error asset:error
object After inactive
add After FNAF2AfterDeath
set After FNAF2AfterDeath.controller @Hud
set After FNAF2AfterDeath.controller2 @maskblocker
set After FNAF2AfterDeath.deadtexture asset:dead
object Foxy
add Foxy BoxCollider
add Foxy AudioSource
add Foxy FNAF2Damage
set Foxy FNAF2Damage.healthScript @Guard:FNAF2Health
set Foxy FNAF2Damage.AfterDeath @After
frames 1
click maskbutton
frames 1
");
            // While maskblocker is active, clicking the mask button plays the error sound and
            // leaves mask inactive. Once maskblocker is deactivated, the same click shows the
            // mask.
            Assert.True(Play.Logged("PlayOneShot error on AudioBox"));
            Assert.False(Player.Runner.Obj("mask").activeSelf);
            p.Run("set maskblocker GameObject.active false\nclick maskbutton\nframes 1");
            Assert.True(Player.Runner.Obj("mask").activeSelf);

            // Foxy touching the guard, who has 10 health points, draws the red window and the
            // After death texture, and three seconds later the menu loads.
            p.Run("trigger Foxy Guard\nframes 2");
            Assert.Contains(GUI.LastFrame, c => c.texture == "red");
            Assert.Contains(GUI.LastFrame, c => c.texture == "dead");
            p.Run("seconds 3");
            Assert.True(Play.Logged("LoadLevel Menu 3D"));
        }
    }
}
