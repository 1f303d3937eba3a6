/*
 * Drives combat, scoring and the pause shop through scripted scenes, then checks the game's log
 * lines, GUI frames and component fields. Each scene is text built by formatting the shared
 * fragments below and run by Play; InRoom first joins a Photon room so networked scripts start as
 * they would in a match. Character scores and PlayerController2's speeds are static, so tests zero
 * or capture them before acting on them. Every check comes after the frames or seconds its script
 * has advanced.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>J7 attack, J8 health and score, J9 points HUD, pause and upgrade shop.</summary>
    public class CombatTests
    {
        /// <summary>A scene built inside a Photon room, as the lobby leaves it.</summary>
        static Player.Runner InRoom(string scene)
        {
            // The empty start gives a runner whose scene Run adds later, after the connection and
            // the room exist.
            var p = Play.Start("");
            PhotonNetwork.ConnectUsingSettings("test");
            // The room is created before the scene runs, so the scene's objects start inside a
            // room.
            PhotonNetwork.CreateRoom(null);
            p.Run(scene);
            return p;
        }

        /// <summary>
        /// A score keeper, a Score display linked to it, and a Canvas whose Disablethis holds the
        /// HUD child.
        /// </summary>
        const string Scores = @"
object ScoreManager
add ScoreManager ScoreManager
object Score
add Score Score
set Score Score.smGO @ScoreManager
object Canvas
object HUD in Canvas
add Canvas Disablethis
set Canvas Disablethis.canv @HUD
";
        // A Player-tagged killer with its plus marker, and the guard's and Chica's corpses.
        const string Corpses = @"
object Killer tag Player
object KPlus in Killer
add KPlus plus disabled
set KPlus plus.hitCrosshairTexture asset:plus
object DEAD
prefab DEAD
object CHICADEAD
prefab CHICADEAD
";
        // An attacker with its hit marker, swing and the plus marker Score shows; {0} tag, {1} attack script.
        const string Attacker = @"
object A tag {0}
add A PhotonView
add A Animation
add A {1}
object Hitm in A inactive
object Plus in A
add Plus plus disabled
set Plus plus.hitCrosshairTexture asset:plus
set A {1}.weaponAnim @A
set A {1}.netAnim @A
set A {1}.hitm @Hitm
";
        // A target 2 units in front of the attacker; {0} tag, {1} health script, {2} its spot field.
        const string Target = @"
object T tag {0}
set T Transform.position 0,0,2
add T BoxCollider
add T PhotonView
add T AudioSource
add T {1}
set T {1}.{2} @T
";

        [Fact]
        public void FreddyBeatsBonnieToDeathAndIsCredited()
        {
            // freddyint.score is static and survives other tests, so it starts at zero for the
            // final check of 5.
            freddyint.score = 0;
            // The Btn here has the same box as the Button fragment below, so the touch at 250,200
            // falls inside it.
            var p = InRoom(Scores + string.Format(Attacker, "Freddy", "FreddyApply")
                + string.Format(Target, "Bonnie", "BonnyHealth", "mySpawnSpot") + @"
set T BonnyHealth.redWindow asset:red
set T BonnyHealth.scream asset:scream
object DEADBON
prefab DEADBON
object Btn
add Btn GUITexture
add Btn Freddyshoot
set Btn Freddyshoot.posx 2
set Btn Freddyshoot.posy 2
set Btn Freddyshoot.wid 4
set Btn Freddyshoot.heig 4
frames 1
touch 250 200
frames 1
touch 250 200 ended
frames 1
");
            // The press and release of the button alone send one buffered damage RPC to Bonnie.
            Assert.True(Play.Logged("RPC ApplyBonnieDamage AllBuffered"));
            Assert.Equal(50, Play.Get<BonnyHealth>("T").bonnyhealth);
            // T is not marked remote, so its red window is drawn on this screen.
            Assert.Contains(GUI.LastFrame, c => c.texture == "red");
            // A second swing in the same second leaves health at 50, so the attack needs time
            // before it can land again.
            p.Run("frames 1\nsend A Checker\nframes 1");
            Assert.Equal(50, Play.Get<BonnyHealth>("T").bonnyhealth);

            // After a second the next hit takes the remaining 50, and the scream, the DEADBON
            // corpse and the target's network destroy follow.
            p.Run("seconds 1\nframes 1\nsend A Checker\nframes 1");
            Assert.True(Play.Logged("PlayClipAtPoint scream"));
            Assert.True(Play.Logged("PhotonNetwork.Instantiate DEADBON"));
            Assert.True(Play.Logged("PhotonNetwork.Destroy T"));
            // Plus is on right after the kill and off 2.1 seconds later.
            Assert.True(Play.Get<plus>("Plus").enabled);
            p.Run("seconds 2.1");
            Assert.False(Play.Get<plus>("Plus").enabled);
            // One kill adds 5 to Freddy's static score, and the ScoreManager counts it on both
            // sides: a Freddy kill and a Bonnie death.
            Assert.Equal(5, freddyint.score);
            var sm = Play.Get<ScoreManager>("ScoreManager");
            Assert.Equal(1, sm.freddyKills);
            Assert.Equal(1, sm.bonnieDeaths);
        }

        [Fact]
        public void WitheredFoxyKillOnBBCreditsWFoxScore()
        {
            foxyint.score = 0;
            // With shooterID 12 and a target already at 50 health, a single Checker is enough for
            // the kill.
            var p = InRoom(Scores + string.Format(Attacker, "WFox", "FoxApply") + "set A FoxApply.shooterID 12\n"
                + string.Format(Target, "BB", "BBHealth", "mySpawnSpot") + "object DEADBB\nprefab DEADBB\nset T BBHealth.bbhealth 50\nframes 1\nsend A Checker\nframes 1");
            Assert.True(Play.Logged("PhotonNetwork.Instantiate DEADBB"));
            Assert.True(Play.Get<plus>("Plus").enabled);
            p.Run("seconds 2.1");
            // The kill is credited to foxyint's score once 2.1 seconds have passed.
            Assert.Equal(5, foxyint.score);
        }

        [Fact]
        public void UntaggedOrOutOfReachIsNotHit()
        {
            // The Wall at z 1 stands between A and T at z 2, so the swing plays but nothing behind
            // the wall is hit.
            InRoom(string.Format(Attacker, "Freddy", "FreddyApply") + "object Wall\nset Wall Transform.position 0,0,1\nadd Wall BoxCollider\n"
                + string.Format(Target, "Bonnie", "BonnyHealth", "mySpawnSpot") + "frames 1\nsend A Checker\nframes 1");
            Assert.True(Play.Logged("Animation HitAnim on A"));
            // No RPC of any Apply name is logged, and the hit marker Hitm stays inactive.
            Assert.DoesNotContain(Engine.Lines, l => l.StartsWith("RPC Apply"));
            Assert.False(Play.Get<Transform>("Hitm").gameObject.activeSelf);
            // A fresh room with T moved to z 4 and nothing between them: the target is still out
            // of Freddy's reach.
            InRoom(string.Format(Attacker, "Freddy", "FreddyApply") + string.Format(Target, "Bonnie", "BonnyHealth", "mySpawnSpot")
                + "set T Transform.position 0,0,4\nframes 1\nsend A Checker\nframes 1");
            Assert.DoesNotContain(Engine.Lines, l => l.StartsWith("RPC Apply"));
            // Chica with shooterID 2 misses the same target at z 4 too.
            InRoom(string.Format(Attacker, "Chica", "ChicaApply") + "set A ChicaApply.shooterID 2\n" + string.Format(Target, "Bonnie", "BonnyHealth", "mySpawnSpot")
                + "set T Transform.position 0,0,4\nframes 1\nsend A Checker\nframes 1");
            Assert.DoesNotContain(Engine.Lines, l => l.StartsWith("RPC Apply"));
        }

        // A touch attack button at 200,150, 200 by 150 on the 800x600 screen; {0} its script.
        const string Button = @"
object Btn
add Btn GUITexture
add Btn {0}
set Btn {0}.FireTexture asset:fire
set Btn {0}.FireNot asset:idle
set Btn {0}.posx 2
set Btn {0}.posy 2
set Btn {0}.wid 4
set Btn {0}.heig 4
";

        [Fact]
        public void FireButtonLooksPressedOnlyWhileAFingerIsOnIt()
        {
            // Both button scripts run in the same scene shape, each beside a player carrying its
            // own tag.
            foreach (var (script, tag) in new[] { ("Shoot", "Player"), ("Shoot2", "Player2") })
            {
                // One finger at 250,200 is on the button and one at 700,500 is off it, so the
                // texture reads fire.
                var p = Play.Start("object P tag " + tag + string.Format(Button, script) + "frames 1\ntouch 250 200\ntouch 700 500\nframes 1");
                Assert.Equal("fire", Play.Get<GUITexture>("Btn").texture.name);
                // Lifting the outside finger and then the one on the button brings back the idle
                // texture.
                p.Run("touch 700 500 ended\nframes 1\ntouch 250 200 ended\nframes 2");
                Assert.Equal("idle", Play.Get<GUITexture>("Btn").texture.name);
            }
        }

        [Fact]
        public void GuardDiesIntoItsCorpseAndHealthStartsTheRespawn()
        {
            // Reset so the -5 and the later 0 are counted from zero.
            playerint.score = 0;
            var p = InRoom(Scores + Corpses + @"
object G tag Player
add G PhotonView
add G AudioSource
add G OnlineHealth
set G OnlineHealth.Spot @G
object Ch tag Chica
add Ch PhotonView
add Ch ChicaHealth
set Ch ChicaHealth.chicaspot @Ch
frames 1
");
            // A 100-damage hit kills the guard: the DEAD corpse is instantiated, G is destroyed
            // and one player death is counted.
            Play.Get<PhotonView>("G").RPC("ApplyDamage", PhotonTargets.All, 100, 4);
            Assert.True(Play.Logged("PhotonNetwork.Instantiate DEAD"));
            Assert.True(Play.Logged("PhotonNetwork.Destroy G"));
            Assert.Equal(1, Play.Get<ScoreManager>("ScoreManager").playerDeaths);
            // A guard death costs 5 points, so 0 becomes -5.
            Assert.Equal(-5, playerint.score);
            // Killing Chica with the same arguments counts as a player kill once 2.1 seconds have
            // passed, and its 5 points bring the score back to 0.
            Play.Get<PhotonView>("Ch").RPC("ApplyChicaDamage", PhotonTargets.All, 100, 4);
            p.Run("seconds 2.1");
            Assert.Equal(1, Play.Get<ScoreManager>("ScoreManager").playerKills);
            Assert.Equal(0, playerint.score);

            // A second room checks the plain Health script on a guard spawned through
            // PhotonNetwork, with NetworkManager holding the standby camera.
            p = InRoom(@"
object Standby inactive
object NM
add NM PhotonView
add NM NetworkManager
set NM NetworkManager.standbyCamera @Standby
object Guard tag Player
add Guard PhotonView
add Guard Health
prefab Guard
frames 1
");
            // Instantiated by name from the Guard prefab, so it carries the (Clone) suffix that
            // the destroy log line checks.
            var g = PhotonNetwork.Instantiate("Guard", Vector3.zero, Quaternion.identity, 0);
            p.Run("frames 1");
            // 60 damage does not destroy the guard; a second 60, 120 in all, does.
            g.GetComponent<PhotonView>().RPC("TakeDamage", PhotonTargets.All, 60f);
            Assert.False(Play.Logged("PhotonNetwork.Destroy Guard(Clone)"));
            g.GetComponent<PhotonView>().RPC("TakeDamage", PhotonTargets.All, 60f);
            Assert.True(Play.Logged("PhotonNetwork.Destroy Guard(Clone)"));
            // The death turns the standby camera on and sets the respawn countdown to 3 seconds.
            Assert.True(Play.Get<Transform>("Standby").gameObject.activeSelf);
            Assert.Equal(3f, Play.Get<NetworkManager>("NM").respawnTimer);
        }

        [Fact]
        public void ASecondHitOnTheDeadScoresAndDiesNoMore()
        {
            // Reset so the final 10 is traced from zero.
            playerint.score = 0;
            var p = InRoom(Scores + Corpses + @"
object GFDEAD
prefab GFDEAD
object GF2DEAD
prefab GF2DEAD
object G tag Player
add G PhotonView
add G OnlineHealth
set G OnlineHealth.Spot @G
object Ch tag Chica
add Ch PhotonView
add Ch ChicaHealth
set Ch ChicaHealth.chicaspot @Ch
object GF tag Freddy
add GF PhotonView
add GF GFHealth
set GF GFHealth.FreddySpot @GF
object Gold tag GFreddy2
add Gold PhotonView
add Gold FreddyHealth
set Gold FreddyHealth.FreddySpot @Gold
set Gold FreddyHealth.yell asset:yell
frames 1
");
            // Each of the four takes the same fatal hit twice; the second hit must add no kill,
            // death, corpse or sound.
            foreach (var (name, rpc) in new[] { ("G", "ApplyDamage"), ("Ch", "ApplyChicaDamage"), ("GF", "ApplyFreddyDamage"), ("Gold", "ApplyFreddyDamage") })
                for (int i = 0; i < 2; i++) Play.Get<PhotonView>(name).RPC(rpc, PhotonTargets.All, 100, 4);
            p.Run("seconds 2.1");
            var sm = Play.Get<ScoreManager>("ScoreManager");
            // Three kills for the three enemies and one death for the player's own G; across GF
            // and Gold only one freddy death is counted.
            Assert.Equal(3, sm.playerKills);
            Assert.Equal(1, sm.playerDeaths);
            Assert.Equal(1, sm.freddyDeaths);
            // GFDEAD appears and yell plays once each, despite the two hits.
            Assert.Single(Engine.Lines, l => l == "PhotonNetwork.Instantiate GFDEAD");
            Assert.Single(Engine.Lines, l => l == "PlayClipAtPoint yell");
            // Traced: -5 for G's death plus 5 for each of the three kills gives 10.
            Assert.Equal(10, playerint.score);
        }

        [Fact]
        public void AHitFlashesOnlyTheOwnersScreen()
        {
            // Another player's character, {0} its tag, {1} its health script.
            const string Remote = "object {0} tag {0}\nadd {0} PhotonView\nadd {0} {1}\nset {0} {1}.redWindow asset:red\nremote {0}\n";
            // All three characters are marked remote, so each belongs to another player.
            var p = InRoom(string.Format(Remote, "Foxy", "FoxyHealth") + string.Format(Remote, "Mangle", "MangleHealth")
                + string.Format(Remote, "BB", "BBHealth") + "frames 1");
            Play.Get<PhotonView>("Foxy").RPC("ApplyFoxyDamage", PhotonTargets.All, 10, 1);
            Play.Get<PhotonView>("Mangle").RPC("ApplyMangleDamage", PhotonTargets.All, 10, 1);
            Play.Get<PhotonView>("BB").RPC("ApplyBBDamage", PhotonTargets.All, 10, 1);
            // Hits on them draw no red window on this screen.
            p.Run("frames 1");
            Assert.DoesNotContain(GUI.LastFrame, c => c.texture == "red");
        }

        // A spawned character owned here with its shop {0}, power-ups {1}, attack {2}, health {3};
        // {4} is the power-ups' controller field.
        const string Character = @"
pref scorepref 120
object BACKGROUNDMUSIC
object ""_Single Joystick""
add ""_Single Joystick"" Joystick
object ""_Single TouchPad""
add ""_Single TouchPad"" Joystick
object uppy
prefab uppy
object C
add C PhotonView
add C AudioSource
add C CharacterController
add C PlayerController2
add C {2}
add C {3}
add C {1}
add C {0}
object WeaponCamera in C
add WeaponCamera Camera
object Buy in C
add Buy purchase disabled
object Wait in C inactive
object Pivot in C
set C PlayerController2.cameraPivot @Pivot
set C PlayerController2.weaponPivot @Pivot
set C {1}.{4} @C:PlayerController2
set C {1}.apply @C:{2}
set C {1}.wait @Wait
set C {0}.spot @C
set C {0}.pause asset:pause
set C {0}.healthpowerup asset:health
set C {0}.speedpowerup asset:speed
set C {0}.hitspeedpowerup asset:hitspeed
set C {0}.decline asset:decline
frames 2
";

        [Fact]
        public void FreddyPausesAndBuysEachUpgrade()
        {
            var p = InRoom(string.Format(Character, "freddyint", "FreddyPowerUp", "FreddyApply", "FreddyHealth", "pc"));
            // The scorepref of 120 is shown as a label once the Character fragment's two frames
            // have run.
            Assert.Contains(GUI.LastFrame, c => c.kind == "Label" && c.text == "120");
            // Pausing tells the others by a buffered RPC, switches movement off and shows the Wait
            // object along with the shop.
            p.Run("click pause\nframes 1");
            Assert.True(Play.Logged("RPC Paused OthersBuffered (to the others: none here)"));
            Assert.False(Play.Get<PlayerController2>("C").enabled);
            Assert.True(Play.Get<Transform>("Wait").gameObject.activeSelf);
            Assert.Contains(GUI.LastFrame, c => c.text == "PowerUps/Upgrades");

            // Health costs 25, so 120 becomes 95, and Freddy's health becomes 200.
            p.Run("click health\nframes 2");
            Assert.Equal(95, freddyint.score);
            Assert.Equal(200, Play.Get<FreddyHealth>("C").freddyhealth);
            Assert.Contains(GUI.LastFrame, c => c.text == "Purchase Successful!");
            // forwardSpeed is static, so its old value is kept before the purchase and compared
            // after it.
            float speed = PlayerController2.forwardSpeed;
            // The score is put back to 120 before each purchase so every price is affordable.
            freddyint.score = 120;
            p.Run("click speed\nframes 1");
            // Speed costs 100 and adds 1 to forwardSpeed.
            Assert.Equal(20, freddyint.score);
            Assert.Equal(speed + 1, PlayerController2.forwardSpeed);
            freddyint.score = 120;
            p.Run("click hitspeed\nframes 1");
            // Hit speed costs 75 and leaves Freddy's fire rate at -2.
            Assert.Equal(45, freddyint.score);
            Assert.Equal(-2f, Play.Get<FreddyApply>("C").fireRate);

            // A second pause click undoes the first: NotPaused is sent, movement returns and Wait
            // hides.
            p.Run("click pause\nframes 1");
            Assert.True(Play.Logged("RPC NotPaused OthersBuffered (to the others: none here)"));
            Assert.True(Play.Get<PlayerController2>("C").enabled);
            Assert.False(Play.Get<Transform>("Wait").gameObject.activeSelf);
        }

        [Fact]
        public void FoxyPausesAndAShortPurchaseChangesNothing()
        {
            var p = InRoom(string.Format(Character, "foxyint", "FoxyPowerUp", "FoxApply", "FoxyHealth", "pc") + "click pause\nframes 2");
            Assert.True(Play.Get<Transform>("Wait").gameObject.activeSelf);
            // 20 is below every price seen above (25, 100 and 75), so each purchase is declined
            // with the decline sound.
            foxyint.score = 20;
            float speed = PlayerController2.forwardSpeed;
            p.Run("click health\nframes 1\nclick speed\nframes 1\nclick hitspeed\nframes 1");
            Assert.True(Play.Logged("PlayOneShot decline on C"));
            // Score, health, forwardSpeed and fire rate all keep their values.
            Assert.Equal(20, foxyint.score);
            Assert.Equal(100, Play.Get<FoxyHealth>("C").foxhealth);
            Assert.Equal(speed, PlayerController2.forwardSpeed);
            Assert.Equal(0.5f, Play.Get<FoxApply>("C").fireRate);
            p.Run("click pause\nframes 2");
            Assert.False(Play.Get<Transform>("Wait").gameObject.activeSelf);
        }

        [Fact]
        public void MangleAndMarionetteSliderPicksOneSensitivity()
        {
            // Each row gives the shop, power-up, attack and health scripts, the rotation speed the
            // slider gives at 100, and the fire rate expected after one hitspeed purchase.
            foreach (var (shop, ups, apply, health, fast, rate) in new[] {
                ("mangleint", "ManglePowerUp", "MangleApply", "MangleHealth", 500f, 0.1f - 3),
                ("marionetteint", "MarionettePowerUp", "MarionetteApply", "MarionetteHealth", 400f, 0.7f - 0.15f) })
            {
                // These two use the playerController field name and also add a Canvas object.
                var p = InRoom(string.Format(Character, shop, ups, apply, health, "playerController") + "object Canvas\nclick pause\nframes 1");
                // The slider gives rotationSpeed.x 20 at 0, 190 at 50 and the row's fast speed at
                // 100.
                p.Run("slider 0\nframes 2");
                Assert.Equal(20f, PlayerController2.rotationSpeed.x);
                p.Run("slider 50\nframes 2");
                Assert.Equal(190f, PlayerController2.rotationSpeed.x);
                p.Run("slider 100\nframes 2");
                Assert.Equal(fast, PlayerController2.rotationSpeed.x);
                p.Run("click hitspeed\nframes 1");
                // Compared to four decimal places, since the expected rate is a float sum.
                Assert.Equal(rate, shop == "mangleint" ? Play.Get<MangleApply>("C").fireRate : Play.Get<MarionetteApply>("C").fireRate, 4);
            }
        }

        [Fact]
        public void GuardShopGoesThroughPlayerPowerUp()
        {
            // The guard uses PlayerPowerUp with ApplyDamage and OnlineHealth, so bought health
            // goes out as a buffered GiveHealth RPC.
            var p = InRoom(string.Format(Character, "playerint", "PlayerPowerUp", "ApplyDamage", "OnlineHealth", "playerController")
                + "click pause\nframes 1\nclick health\nframes 1");
            Assert.True(Play.Logged("RPC GiveHealth AllBuffered"));
            Assert.Equal(200, Play.Get<OnlineHealth>("C").health);
            p.Run("click hitspeed\nframes 1");
            // 120 less the health and hit speed prices leaves 20.
            Assert.Equal(20, playerint.score);
            Assert.Equal(0.3f, Play.Get<ApplyDamage>("C").fireRate, 4);
            // Its slider at 0 also gives a rotation speed of 20.
            p.Run("slider 0\nframes 2");
            Assert.Equal(20f, PlayerController2.rotationSpeed.x);
        }
    }
}
