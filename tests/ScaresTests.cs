/*
 * Drives scripted scenes through Play and checks the scare, light and trigger behaviours by the
 * engine log, component state and which objects can still be found. Each test builds a scene from
 * a text script, then feeds more script to the same runner so time keeps adding up between
 * asserts. Most timed checks come in pairs set just before and just after the expected moment, for
 * example 4.9 s and 5.1 s around a five second wait. A new Play.Start or Play.Run puts the game's
 * static fields back to their first values and starts a new runner.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class ScaresTests
    {
        /// <summary>
        /// Shared torch scene: a player that can pick the flashlight up, the torch under the player
        /// with its light off, FlashModel made a prefab for drops, and a pickup object tagged
        /// Flashlight. It ends with one frame, so the scene is stepped once before a test adds
        /// input.
        /// </summary>
        const string Torch = @"
object Player tag Player
add Player CapsuleCollider
add Player AudioSource
add Player Flashlight_Pickuper
set Player Flashlight_Pickuper.PickupSound asset:pickup
object Torch in Player
add Torch AudioSource
add Torch Light
set Torch Light.enabled false
add Torch FlashLight
set Torch FlashLight.linkedLight @Torch:Light
set Torch FlashLight.switchon asset:on
set Torch FlashLight.switchoff asset:off
set Torch FlashLight.dropSound asset:drop
object FlashModel
add FlashModel Rigidbody
prefab FlashModel
set Torch FlashLight.flashModel @FlashModel:Rigidbody
set Torch FlashLight.dropPosition @Torch
object Pickup tag Flashlight
add Pickup BoxCollider
frames 1
";

        // J18
        [Fact]
        public void FlashlightWorksOnlyAfterItsPickUpAndDropsACopy()
        {
            // Flash pressed before the pickup must not give the switch-on sound.
            var p = Play.Start(Torch + "button Flash\nframes 1");
            Assert.False(Play.Logged("PlayOneShot on on Torch"));
            // The player entering the Pickup trigger takes the torch, and the Flash press after it
            // must now switch it on.
            p.Run("trigger Player Pickup\nframes 1\nbutton Flash\nframes 1");
            Assert.True(Play.Logged("PlayOneShot pickup on Player"));
            Assert.Null(GameObject.Find("Pickup"));
            Assert.True(Play.Logged("PlayOneShot on on Torch") && Play.Get<Light>("Torch").enabled);
            p.Run("button Drop_Flash\nframes 1");
            // Dropping spawns a clone of the FlashModel prefab and turns the torch light off.
            Assert.True(Play.Logged("Instantiate FlashModel -> FlashModel(Clone)") && !Play.Get<Light>("Torch").enabled);
            // The speed is read from the clone, not the prefab, and compared to three decimal
            // places.
            Assert.Equal(8f, Play.Get<Rigidbody>("FlashModel(Clone)").velocity.z, 3);
        }

        [Fact]
        public void FlashlightFlickersBelowAQuarterThenRunsOutAndRecharges()
        {
            // The torch is picked up and switched on, then left burning for 14 s, where it must
            // still be at full intensity.
            var p = Play.Start(Torch + "trigger Player Pickup\nframes 1\nbutton Flash\nframes 1\nseconds 14");
            Light light = Play.Get<Light>("Torch");
            Assert.Equal(1f, light.intensity);
            // At 16 s on, the intensity must have left 1, meaning it flickers.
            p.Run("seconds 2");
            Assert.NotEqual(1f, light.intensity);
            // By 20.5 s the charge is gone: the off sound has played and the light is disabled.
            p.Run("seconds 4.5");
            Assert.True(Play.Logged("PlayOneShot off on Torch") && !light.enabled);
            // Back over a quarter after 10 s off: switched on it burns steady again.
            p.Run("seconds 10.5\nbutton Flash\nframes 2");
            Assert.True(light.enabled && light.intensity == 1f);
        }

        [Fact]
        public void FlickerStaysOnATenthAndOffHalfASecond()
        {
            // changeTime is set on the component, but the run lengths below are counted in frames.
            var p = Play.Start("object Lamp\nadd Lamp Light\nadd Lamp Flicker\nset Lamp Flicker.changeTime 0.05");
            var states = new List<bool>();
            // Records whether the light is on after each of 120 single frames.
            for (int i = 0; i < 120; i++) { p.Run("frames 1"); states.Add(Play.Get<Light>("Lamp").enabled); }
            var runs = new List<(bool on, int frames)>();
            // Run-length encodes the states, for example on, on, off gives (on, 2) then (off, 1).
            foreach (bool s in states)
                if (runs.Count > 0 && runs[^1].on == s) runs[^1] = (s, runs[^1].frames + 1); else runs.Add((s, 1));
            // The first and last runs can be cut short by where sampling starts and stops, so only
            // the inner runs are checked: 6 to 7 frames on and 30 to 31 frames off.
            foreach (var r in runs.Skip(1).SkipLast(1)) Assert.InRange(r.frames, r.on ? 6 : 30, r.on ? 7 : 31);
            // Four runs or more leave at least two inner runs, so the loop above cannot pass
            // without checking anything.
            Assert.True(runs.Count >= 4);
        }

        [Fact]
        public void VentLightGoesOffWhenItsFiveSecondsRunOut()
        {
            // The vent sits 5 units in front of the main camera and is clicked at screen point
            // 400,300. The bulb starts inactive, and the test expects the click to turn it on.
            var p = Play.Start(@"
object Cam tag MainCamera
add Cam Camera
object Bulb inactive
object Vent
set Vent Transform.position 0,0,5
add Vent BoxCollider
add Vent VentLight
set Vent VentLight.Target @Bulb
frames 1
mouse 400 300 down
frames 1
mouse 400 300 up
seconds 4.9");
            // At 4.9 s after the click the bulb is still on.
            GameObject bulb = Runner("Bulb");
            Assert.True(bulb.activeSelf);
            // At 5.1 s it must be off.
            p.Run("seconds 0.2");
            Assert.False(bulb.activeSelf);
        }

        /// <summary>
        /// Bonnie starts 10 units along x from the player, with her AI disabled. BT holds the
        /// trigger that starts her, and Zone holds the resetter.
        /// </summary>
        const string Bonnie = @"
object Player tag Player
add Player CapsuleCollider
object Bonnie tag Bonnie
set Bonnie Transform.position 10,0,0
add Bonnie CapsuleCollider
add Bonnie Animator
add Bonnie Seeker
add Bonnie AI disabled
object BT
add BT BonnieTrigger
object Zone
add Zone Resetter
frames 1
";

        // J19
        [Fact]
        public void BonnieWalksToThePlayerUntilTheResetterSendsHerBack()
        {
            BonnieTrigger.asder = false;
            // One second after the trigger she must be walking with her AI on, having closed about
            // three units, so x goes from 10 to between 6.9 and 7.1.
            var p = Play.Start(Bonnie + "trigger BT Player\nseconds 1");
            Assert.True(Play.Logged("Animator Bonnie isWalking = True") && Play.Get<AI>("Bonnie").enabled);
            Assert.InRange(Runner("Bonnie").transform.position.x, 6.9f, 7.1f);
            // She is reported staying in the zone at the start and again 4.9 s later, and her AI
            // must still be on.
            p.Run("trigger Zone Bonnie stay\nseconds 4.9\ntrigger Zone Bonnie stay\nframes 1");
            Assert.True(Play.Get<AI>("Bonnie").enabled);
            // A stay just over 5 s in sends her back: her AI goes off, she is placed at the fixed
            // reset position, and walking is turned off.
            p.Run("seconds 0.2\ntrigger Zone Bonnie stay\nframes 1");
            Assert.False(Play.Get<AI>("Bonnie").enabled);
            Assert.Equal(new Vector3(43f, 11.3f, -12f), Runner("Bonnie").transform.position);
            Assert.True(Play.Logged("Animator Bonnie isWalking = False"));
        }

        [Fact]
        public void ToyBonnieAndChicaStartTheirChase()
        {
            // TurnOnBonnieAI is sent at setup, so Toy Bonnie is on at 59.9 s while Chica, driven
            // by Control, is still off.
            Play.Run(@"
object Player tag Player
object ToyBonnie
add ToyBonnie AI disabled
object TB
add TB TBAI
set TB TBAI.tb @ToyBonnie
send TB TurnOnBonnieAI
object Chica
add Chica AI disabled
object Night
add Night AudioSource
add Night Control
seconds 59.9");
            Assert.True(Play.Get<AI>("ToyBonnie").enabled);
            Assert.False(Play.Get<AI>("Chica").enabled);
            // Play.Run starts a new runner with fresh statics, so Control's countdown starts
            // again. Here 60.1 s checks the other side of the minute.
            Play.Run("object Chica\nadd Chica AI disabled\nobject Night\nadd Night AudioSource\nadd Night Control\nseconds 60.1");
            Assert.True(Play.Get<AI>("Chica").enabled);
        }

        [Theory]
        [InlineData(15, true)]
        [InlineData(25, true)]
        [InlineData(35, true)]
        [InlineData(36, false)]
        public void ChicaShowsAgainAtTheFirstRoomCheckThatFindsThePlayer(int playerInAt, bool shows)
        {
            // The player leaves the room and Chica is hidden at the start. The player comes back
            // at playerInAt minus 0.5 s and is watched for one second, so case 15 covers 14.5 to
            // 15.5 s. Case 36 expects no showing between 35.5 and 36.5 s. InvariantCulture keeps
            // the decimal point a dot, as in 14.5, so the script reads the seconds.
            var p = Play.Start(@"
object Player tag Player
add Player CapsuleCollider
object Chica tag Chica
add Chica CapsuleCollider
object CT
add CT ChicaTrigger
set CT ChicaTrigger.chica @Chica
object Room
add Room InRoomTrigger
trigger Room Player exit
trigger CT Chica
seconds " + (playerInAt - 0.5f).ToString(System.Globalization.CultureInfo.InvariantCulture));
            GameObject chica = Runner("Chica");
            Assert.False(chica.activeSelf);
            p.Run("trigger Room Player\nseconds 1");
            Assert.Equal(shows, chica.activeSelf);
        }

        [Fact]
        public void EventTriggerTeleportsAndSlenderTeleportKeepToTheirTimes()
        {
            // The player starts at the origin, the guide is at 5,1,5 and the teleport pad is at
            // 100,0,0.
            var p = Play.Start(@"
object Player tag Player
add Player CharacterController
add Player Teleport
object Guide
set Guide Transform.position 5,1,5
object Box inactive
object Map inactive
object ET
add ET EventTrigger
set ET EventTrigger.guider @Guide:Transform
set ET EventTrigger.BoxBuilding @Box
set ET EventTrigger.OrigMap @Map
object Pad tag teleportPad
add Pad BoxCollider
set Player Teleport.destination @Pad:Transform
set Pad Transform.position 100,0,0
object ""bonny 1""
set ""bonny 1"" Transform.position 30,0,30
add ""bonny 1"" BasicSlenderTeleport disabled
object D
add D disable
trigger ET Player
seconds 2.9");
            // At 2.9 s after the trigger the player has not moved.
            GameObject player = Runner("Player");
            Assert.Equal(Vector3.zero, player.transform.position);
            p.Run("seconds 0.2");
            // By 3.1 s bonny 1 has left its set place, the player stands at the guide, and Box and
            // Map are shown.
            Assert.NotEqual(new Vector3(30, 0, 30), Runner("bonny 1").transform.position);
            Assert.Equal(new Vector3(5, 1, 5), player.transform.position);
            Assert.True(Runner("Box").activeSelf && Runner("Map").activeSelf);
            // Hitting the pad tagged teleportPad moves the player to the destination set on
            // Teleport.
            p.Run("hit Player Pad");
            Assert.Equal(new Vector3(100, 0, 0), player.transform.position);
            // bonny 1 is put back 27 s later and must not be moved in the next 4 s.
            p.Run("seconds 27\nset \"bonny 1\" Transform.position 30,0,30\nseconds 4");
            Assert.Equal(new Vector3(30, 0, 30), Runner("bonny 1").transform.position);
        }

        // J20
        [Fact]
        public void TriggeredAndTimedScaresActAtTheirTimes()
        {
            // The player and the enemy both enter EnemyFright, and the player enters ScaryWalkBy,
            // after one frame. From then on the times add up: 1.9, 3.9, 4.1, 12.9, 13.1, 35.1,
            // 49.9, 50.1 s.
            var p = Play.Start(@"
object Player tag Player
add Player CapsuleCollider
object Walker
add Walker Animation
object Pop inactive
object SW
add SW ScaryWalkBy
set SW ScaryWalkBy.Walker @Walker
set SW ScaryWalkBy.popup @Pop
object Freddy inactive
object WF
add WF waitforfreddy
set WF waitforfreddy.gameobject @Freddy
object T13
add T13 tempblock
object T50
add T50 tmpblocklong
object Tele inactive
object ET
add ET enableteleport
set ET enableteleport.CustomTeleporter @Tele
object Enemy
add Enemy Rigidbody
add Enemy BoxCollider
object EF
add EF EnemyFright
set EF EnemyFright.enemy @Enemy
set EF EnemyFright.scareSound asset:scare
frames 1
trigger EF Player
trigger EF Enemy
trigger SW Player
seconds 1.9");
            // The custom teleporter is still off at 1.9 s.
            Assert.False(Runner("Tele").activeSelf);
            p.Run("seconds 2");
            Assert.True(Runner("Tele").activeSelf);
            // By 3.9 s it is on, the scare sound has played exactly once although two objects
            // entered, and the walk-by has started with its popup.
            Assert.Single(Engine.Lines, "PlayClipAtPoint scare");
            Assert.True(Play.Logged("Animation WalkBy on Walker") && Runner("Pop").activeSelf && GameObject.Find("Walker") != null);
            p.Run("seconds 0.2");
            // By 4.1 s both the walker and the ScaryWalkBy object are destroyed.
            Assert.Null(GameObject.Find("Walker"));
            Assert.Null(GameObject.Find("SW"));
            // tempblock's object is still there at 12.9 s and gone at 13.1 s.
            p.Run("seconds 8.8");
            Assert.NotNull(GameObject.Find("T13"));
            p.Run("seconds 0.2");
            Assert.Null(GameObject.Find("T13"));
            // Freddy is shown by 35.1 s.
            p.Run("seconds 22");
            Assert.True(Runner("Freddy").activeSelf);
            // tmpblocklong's object is still there at 49.9 s and gone at 50.1 s.
            p.Run("seconds 14.8");
            Assert.NotNull(GameObject.Find("T50"));
            p.Run("seconds 0.2");
            Assert.Null(GameObject.Find("T50"));
        }

        [Fact]
        public void LaughWaitsTwoSecondsOnAPlayerAndGoesThreeSecondsAfterTheExit()
        {
            // The player's own collider enters its triggerlaugh, so no laugh is expected at 1.9 s.
            var p = Play.Start(@"
object Player tag Player
add Player BoxCollider
add Player AudioSource
add Player triggerlaugh
set Player triggerlaugh.laugh asset:laugh
trigger Player Player
seconds 1.9");
            Assert.False(Play.Logged("PlayOneShot laugh on Player"));
            // At 2.1 s the laugh has played. The player then leaves, and 2.9 s after the exit the
            // component is still there.
            p.Run("seconds 0.2\ntrigger Player Player exit\nseconds 2.9");
            Assert.True(Play.Logged("PlayOneShot laugh on Player"));
            Assert.NotNull(Play.Get<triggerlaugh>("Player"));
            // At 3.1 s after the exit the component is removed.
            p.Run("seconds 0.2");
            Assert.Null(Play.Get<triggerlaugh>("Player"));
        }

        [Fact]
        public void EhPlaysOnceWhenEnteredTwiceDuringItsWait()
        {
            // The camera enters at 0 s and again at 5 s, both during the wait, and 15 s pass in
            // all, yet the sound must be logged only once.
            Play.Run("object Cam tag MainCamera\nadd Cam BoxCollider\nobject E\nadd E AudioSource\nadd E eh\nset E eh.Sound asset:boo\n"
                + "trigger E Cam\nseconds 5\ntrigger E Cam\nseconds 10");
            Assert.Single(Engine.Lines, "PlayOneShot boo on E");
        }

        // J21
        [Fact]
        public void OfficeTriggersShowOnExitWhatTheyHideOnEnter()
        {
            // The same scene and checks are run once with each of the two office trigger
            // components.
            foreach (string trigger in new[] { "Inoffice", "triggeroffice" })
            {
                var scene = new List<string> { "object Player tag Player", "add Player CapsuleCollider" };
                foreach (string n in new[] { "freddylight", "chicalight", "bunnylight", "bearlight" })
                    scene.AddRange(new[] { $"object {n}", $"add {n} Light" });
                // Each named piece of the building gets a renderer and a collider, so hiding and
                // showing can be seen on both.
                foreach (string n in new[] { "Freddyfazbear", "Building", "HEAD", "BODY", "BOT", "front", "front_001", "front_002", "officefloor", "nosefreddy", "doorplayground", "redtv", "front_wall", "roof", "chica 1", "bonny 1", "top1", "top2", "top3", "top4", "top5", "top6", "top7", "top8", "top9", "top10" })
                    scene.AddRange(new[] { $"object \"{n}\"", $"add \"{n}\" MeshRenderer", $"add \"{n}\" BoxCollider" });
                scene.AddRange(new[] { "object Office", "add Office " + trigger, "trigger Office Player" });
                var p = Play.Start(string.Join("\n", scene));
                // Entering must have hidden front's renderer.
                Assert.False(Play.Get<Renderer>("front").enabled);
                p.Run("trigger Office Player exit");
                // After the exit, no object may keep a disabled renderer, collider or light.
                Assert.DoesNotContain(Engine.Objects(), o => o.GetComponents<Renderer>().Any(r => !r.enabled)
                    || o.GetComponents<Collider>().Any(c => !c.enabled) || o.GetComponents<Light>().Any(l => !l.enabled));
            }
        }

        // J22
        [Fact]
        public void APlayerTakingAnObjectiveShowsItsBanner()
        {
            // The player has the objective manager with banner textures 1 and 5. O1 and O5 are the
            // objective triggers, and O5 also turns on AudioD.
            const string scene = @"
object Player tag Player
add Player CapsuleCollider
add Player ObjectiveManager
set Player ObjectiveManager.texture1 asset:obj1
set Player ObjectiveManager.texture5 asset:obj5
object Other
add Other BoxCollider
object O1
add O1 Objective1
object AudioD inactive
object O5
add O5 Objective5
set O5 Objective5.AudioD @AudioD
frames 1
";
            // An object that is not the player entering O1 must not bring up the banner.
            var p = Play.Start(scene + "trigger O1 Other\nframes 1");
            Assert.DoesNotContain(GUI.LastFrame, c => c.texture == "obj1");
            // The player entering O1 destroys it and marks objective1 on the manager.
            p.Run("trigger O1 Player\nframes 1");
            Assert.Null(GameObject.Find("O1"));
            Assert.True(Play.Get<ObjectiveManager>("Player").objective1);
            // The banner is still drawn at 2.9 s and gone by 3.1 s.
            p.Run("seconds 2.9");
            Assert.Contains(GUI.LastFrame, c => c.texture == "obj1");
            p.Run("seconds 0.2");
            Assert.DoesNotContain(GUI.LastFrame, c => c.texture == "obj1");
            // A new scene: O5 draws its banner on the first frame, turns on AudioD, and the banner
            // is gone by 2.1 s.
            p = Play.Start(scene + "trigger O5 Player\nframes 1");
            Assert.Contains(GUI.LastFrame, c => c.texture == "obj5");
            Assert.True(Runner("AudioD").activeSelf);
            p.Run("seconds 2.1");
            Assert.DoesNotContain(GUI.LastFrame, c => c.texture == "obj5");
        }

        static GameObject Runner(string name) { return Player.Runner.Obj(name); }
    }
}
