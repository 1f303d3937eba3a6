/*
 * Drives the two lobby managers through scripted scenes. Each test builds a scene from text
 * commands (object, add, set, prefab, click, frames, seconds) and runs it with Play, then checks
 * logged engine lines, the last GUI frame and component state. Common, Character and Guard are
 * concatenated into Lobby and Lobby2, so every lobby test starts with a manager wired to the
 * standby camera, its shoot buttons and the character prefabs, with OK already clicked. InControl
 * is the shared check that a spawned clone's controller, health script, camera and listener were
 * all switched on.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class LobbyTests
    {
        /// <summary>
        /// Scene objects shared by both lobbies: two Joystick pads under fixed names, and Standby
        /// with the Camera and AudioSource the managers get through standbyCamera. The tests later
        /// find error sounds logged on Standby and, in some cases, Standby turned off after a
        /// spawn.
        /// </summary>
        const string Common = @"
object Canvas
object ""_Single Joystick""
add ""_Single Joystick"" Joystick
object ""_Single TouchPad""
add ""_Single TouchPad"" Joystick
object Standby
add Standby Camera
add Standby AudioSource
";

        /// <summary>A character's prefab: its view, controller, health and shop off, the camera child holding CharacterSwitchHandler.</summary>
        static string Character(string name, string tag, string health, string shop, string cam = "MainCamera")
        {
            // Every component that must end up enabled starts disabled, so InControl only passes
            // if the spawn path turned each one on. The cam argument lets Foxy use a camera child
            // whose name holds a space, and both pivots point at that same child. After the prefab
            // line, the tests expect an Instantiate of name to yield an object called name(Clone).
            return $"object {name} tag {tag}\nadd {name} PhotonView\nadd {name} PlayerController2 disabled\nadd {name} {health} disabled\nadd {name} {shop} disabled\n"
                + $"object \"{cam}\" in {name}\nset {name} PlayerController2.cameraPivot \"@{cam}\"\nset {name} PlayerController2.weaponPivot \"@{cam}\"\n"
                + $"add \"{cam}\" CharacterSwitchHandler\nadd \"{cam}\" Camera disabled\nadd \"{cam}\" AudioListener disabled\nobject WeaponCamera in {name} inactive\nprefab {name}\n";
        }

        /// <summary>The guard's prefab: his shop, controller, attack and health off, the camera child holding ActivateCamera2, OnPlayer on "Activate".</summary>
        static string Guard(string name, string tag)
        {
            // Unlike Character, the guard carries playerint, Shoot and OnlineHealth, and its
            // Activate child starts inactive. SecondRosterRefusesTakenAndUnpaidThenSpawnsTheGuard
            // expects Activate to end active and playerint and ActivateCamera2 to end enabled.
            return $"object {name} tag {tag}\nadd {name} PhotonView\nadd {name} playerint disabled\nadd {name} PlayerController2 disabled\nadd {name} Shoot disabled\nadd {name} OnlineHealth disabled\n"
                + $"object MainCamera in {name}\nadd MainCamera ActivateCamera2 disabled\nadd MainCamera Camera disabled\nadd MainCamera AudioListener disabled\n"
                + $"set {name} PlayerController2.cameraPivot @MainCamera\nset {name} PlayerController2.weaponPivot @MainCamera\n"
                + $"object Activate in {name} inactive\nadd Activate OnPlayer\nobject WeaponCamera in {name} inactive\nprefab {name}\n";
        }

        /// <summary>
        /// The five sounds and six shoot buttons are set by field name on NetworkManager, and each
        /// {n}Btn starts inactive. FREDDY's prefab name differs in case from its tag, and GF reuses
        /// FreddyHealth and freddyint. The closing frames 1, click OK, frames 1 carries the scene
        /// past the OK button before a test's own commands run.
        /// </summary>
        static readonly string Lobby = Common + @"
object Lobby
add Lobby PhotonView
add Lobby NetworkManager
set Lobby NetworkManager.standbyCamera @Standby
set Lobby NetworkManager.errorsound asset:error
set Lobby NetworkManager.Freddy asset:freddy
set Lobby NetworkManager.Chica asset:chica
set Lobby NetworkManager.Foxy asset:foxy
set Lobby NetworkManager.Bonnie asset:bonnie
set Lobby NetworkManager.GF asset:gf
" + string.Concat(new[] { "Freddy", "Chica", "Foxy", "Bonnie", "GF", "Player" }.Select(n => $"object {n}Btn inactive\nset Lobby NetworkManager.{n}shoot @{n}Btn\n"))
            + Character("FREDDY", "Freddy", "FreddyHealth", "freddyint") + Character("Chica", "Chica", "ChicaHealth", "chicaint")
            + Character("Foxy", "Foxy", "FoxyHealth", "foxyint", "Main Camera") + Character("Bonnie", "Bonnie", "BonnyHealth", "bonnieint")
            + Character("GF", "GFreddy", "FreddyHealth", "freddyint") + Guard("PlayerController", "Player") + @"
frames 1
click OK
frames 1
";

        /// <summary>
        /// The buttons are wired to shootButtons in array order, so reordering the array changes
        /// which character a CharacterHere index names. Index 1 is TBonnie, which is the character
        /// the refusal test marks as taken.
        /// </summary>
        static readonly string[] Roster = { "Player2", "TBonnie", "TFreddy", "TChica", "WFox", "WChica", "WBonnie", "BB", "Mangle", "OMangle", "Marionette", "GFreddy2", "SFreddy" };
        /// <summary>
        /// Only TBonnie and Player2 get prefabs here, so only those two can be spawned from Lobby2.
        /// The roster buttons go in as one comma-separated list of references rather than as named
        /// fields.
        /// </summary>
        static readonly string Lobby2 = Common + @"
object Spot
add Spot SpawnSpot
object Lobby2
add Lobby2 PhotonView
add Lobby2 NetworkManager2
set Lobby2 NetworkManager2.standbyCamera @Standby
set Lobby2 NetworkManager2.errorsound asset:error
" + string.Concat(Roster.Select(n => $"object {n}Btn inactive\n"))
            + "set Lobby2 NetworkManager2.shootButtons " + string.Join(",", Roster.Select(n => "@" + n + "Btn")) + "\n"
            + Character("TBonnie", "TBonnie", "BonnyHealth", "bonnieint") + Guard("Player2", "Player2") + @"
frames 1
click OK
frames 1
";

        /// <summary>
        /// Finds the clone and its camera child by name and requires all four of controller, health
        /// script, Camera and AudioListener to be enabled. The health script is fetched by its type
        /// name as a string and cast to Behaviour to read enabled.
        /// </summary>
        static bool InControl(string clone, string health, string cam = "MainCamera")
        {
            GameObject g = Player.Runner.Obj(clone);
            Transform c = g.transform.FindChild(cam);
            return g.GetComponent<PlayerController2>().enabled && ((Behaviour)g.GetComponent(health)).enabled
                && c.GetComponent<Camera>().enabled && c.GetComponent<AudioListener>().enabled;
        }

        [Fact]
        public void LobbyConnectsAndPickedCharacterTakesControl()
        {
            // The two AddChatMessage sends come after the spawn, so the labels checked below hold
            // chat notices rather than pick buttons.
            Play.Run(Lobby + "type Tester\nclick freddy\nframes 2\nsend Lobby AddChatMessage second\nsend Lobby AddChatMessage third\nframes 1");
            // Picking Freddy must run the whole Photon path in this order: join the lobby, fail a
            // random join, create room1, claim Freddy with a buffered RPC, then instantiate
            // FREDDY.
            foreach (string line in new[] { "Photon callback OnJoinedLobby", "Photon callback OnPhotonRandomJoinFailed", "PhotonNetwork created and joined room room1",
                "RPC FreddyHere AllBuffered", "PhotonNetwork.Instantiate FREDDY" })
                Assert.True(Play.Logged(line), line);
            // Once Freddy spawns, the standby view is off and the Freddy shoot button is on.
            Assert.False(Player.Runner.Obj("Standby").activeSelf);
            Assert.True(Player.Runner.Obj("FreddyBtn").activeSelf);
            Assert.True(Play.Get<freddyint>("FREDDY(Clone)").enabled);
            Assert.True(InControl("FREDDY(Clone)", "FreddyHealth"));
            // The buttons gave way to the last two chat notices.
            Assert.Equal(new[] { "second", "third" }, GUI.LastFrame.Where(c => c.kind == "Label").Skip(1).Select(c => c.text).Take(2));
            // The freddy pick texture must no longer be drawn once the character is in play.
            Assert.DoesNotContain(GUI.LastFrame, c => c.texture == "freddy");
        }

        [Fact]
        public void ChicaAndFoxyReachTheirHandlers()
        {
            // Each Run starts a fresh scene from Lobby. Foxy's check passes the spaced camera name
            // its Character call was built with.
            Play.Run(Lobby + "click chica\nframes 1");
            Assert.True(InControl("Chica(Clone)", "ChicaHealth"));
            Play.Run(Lobby + "click foxy\nframes 1");
            Assert.True(InControl("Foxy(Clone)", "FoxyHealth", "Main Camera"));
            // No "no receiver" line may appear, which means each message sent on these two picks
            // found a handler.
            Assert.DoesNotContain(Engine.Lines, l => l.Contains("no receiver"));
        }

        [Fact]
        public void TakenCharacterAndUnpaidGoldenFreddySpawnNothing()
        {
            // The FreddyHere sent before the click marks Freddy as taken, so clicking freddy must
            // play the error sound and show the in-use notice. Clicking gf with no Golden Freddy
            // balance must spawn nothing either.
            var p = Play.Start(Lobby + "send Lobby FreddyHere\nclick freddy\nframes 1\nclick gf\nframes 1");
            Assert.True(Play.Logged("PlayOneShot error on Standby"));
            Assert.Contains(GUI.LastFrame, c => c.text != null && c.text.StartsWith("This character is already in use"));
            Assert.DoesNotContain(Engine.Lines, l => l.StartsWith("PhotonNetwork.Instantiate"));
            // Three seconds later the in-use notice is gone.
            p.Run("seconds 3");
            Assert.DoesNotContain(GUI.LastFrame, c => c.text != null && c.text.StartsWith("This character is already in use"));
            // A Golden Freddy already bought spawns.
            p = Play.Start(Lobby);
            // The balance is set after Start has built the scene and before the click, so the
            // purchase check at click time sees one item.
            Soomla.Store.StoreInventory.SetBalanceForTest(Soomla.F1987Assets.GOLDEN_FREDDY.ItemId, 1);
            p.Run("click gf\nframes 1");
            Assert.True(Play.Logged("PhotonNetwork.Instantiate GF"));
        }

        [Fact]
        public void LeaveReleasesWhileInTheRoomThenReloads()
        {
            // Another player holds Freddy; leaving releases only this player's Bonnie.
            var lines = Play.Run(Lobby + "send Lobby FreddyHere\ntype Tester\nclick bonnie\nframes 1\nclick Leave\nframes 2");
            // IndexOf gives the first occurrence or -1. If the release is missing, release >= 0
            // fails; if the room is never left, release < -1 fails. So the check needs both lines,
            // with the release first.
            int release = lines.IndexOf("RPC BonnieLeft AllBuffered"), left = lines.IndexOf("PhotonNetwork left room room1");
            Assert.True(release >= 0 && release < left);
            // Freddy was claimed by the FreddyHere send, not by this player, so leaving must not
            // release it.
            Assert.DoesNotContain("RPC FreddyLeft AllBuffered", lines);
            Assert.DoesNotContain(lines, l => l.Contains("refused"));
            // After leaving, the multiplayer level reloads and the typed name is kept in
            // PlayerPrefs under Username.
            Assert.True(Play.Logged("LoadLevel multiplayer"));
            Assert.Equal("Tester", PlayerPrefs.GetString("Username"));
        }

        [Fact]
        public void GameLevelScripts()
        {
            // With no playerPrefab set, workeringame loads level 0.
            Play.Run("object W\nadd W workeringame\nframes 1");
            Assert.True(Play.Logged("LoadLevel 0"));
            // The Guard prefab is built first, so Photon can connect and create a room in code
            // before the workeringame in the next script runs and instantiates it.
            var p = Play.Start("object Guard\nadd Guard PhotonView\nadd Guard AudioSource\nadd Guard play\nset Guard play.clip asset:hello\nadd Guard Changetag\nprefab Guard");
            PhotonNetwork.ConnectUsingSettings("test");
            PhotonNetwork.CreateRoom(null);
            // Remote is marked remote, so its Changetag and DontShowOthers act on another player's
            // copy. Mine stays locally owned, and its deletedis message must end in
            // PhotonNetwork.Destroy.
            p.Run(@"object W
add W workeringame
set W workeringame.playerPrefab @Guard
object Remote
add Remote PhotonView
add Remote Changetag
add Remote DontShowOthers
object Mine
add Mine PhotonView
add Mine DontShowOthers
add Mine Delete
send Remote SetRemote
frames 2
send Mine deletedis
frames 1");
            Assert.True(Play.Logged("PhotonNetwork.Instantiate Guard"));
            Assert.True(Play.Logged("PlayOneShot hello on Guard(Clone)"));
            // The local clone keeps the Player tag, while the remote copy is retagged Enemy and
            // hidden.
            Assert.Equal("Player", Player.Runner.Obj("Guard(Clone)").tag);
            GameObject remote = Player.Runner.Obj("Remote");
            Assert.Equal("Enemy", remote.tag);
            Assert.False(remote.activeSelf);
            Assert.True(Play.Logged("PhotonNetwork.Destroy Mine"));
        }

        [Fact]
        public void SecondRosterSpawnsAndRespawnsOnItsTimer()
        {
            // Dead, tagged TBonnie and carrying TotalRespawn, stands for the picked character
            // dying one frame after the spawn.
            var p = Play.Start(Lobby2 + "click TBonnie\nframes 1\nobject Dead tag TBonnie\nadd Dead PhotonView\nadd Dead TotalRespawn\nframes 1");
            Assert.False(Player.Runner.Obj("Standby").activeSelf);
            Assert.True(InControl("TBonnie(Clone)", "BonnyHealth"));
            Assert.True(Play.Get<NetworkManager2>("Lobby2").ToyBonnieTimer > 2.9f);
            // This count is the baseline, so the first spawn and any earlier lines do not affect
            // the comparisons below.
            int spawned = Engine.Lines.Count(l => l == "PhotonNetwork.Instantiate TBonnie");
            // The timer started just above 2.9 s, so 2.9 s adds no instance, and the next 0.1 s
            // brings the CharacterLeft RPC and exactly one more TBonnie.
            p.Run("seconds 2.9");
            Assert.Equal(spawned, Engine.Lines.Count(l => l == "PhotonNetwork.Instantiate TBonnie"));
            p.Run("seconds 0.1");
            Assert.True(Play.Logged("RPC CharacterLeft AllBuffered"));
            Assert.Equal(spawned + 1, Engine.Lines.Count(l => l == "PhotonNetwork.Instantiate TBonnie"));
        }

        [Fact]
        public void SecondRosterRefusesTakenAndUnpaidThenSpawnsTheGuard()
        {
            // CharacterHere 1 marks TBonnie as taken and GFreddy2 is unpaid, so the only
            // Instantiate logged must be Player2's.
            Play.Run(Lobby2 + "send Lobby2 CharacterHere 1\nclick TBonnie\nframes 1\nclick GFreddy2\nframes 1\nclick Player2\nframes 2");
            Assert.True(Play.Logged("PlayOneShot error on Standby"));
            Assert.Equal(new[] { "PhotonNetwork.Instantiate Player2" }, Engine.Lines.Where(l => l.StartsWith("PhotonNetwork.Instantiate")));
            GameObject g = Player.Runner.Obj("Player2(Clone)");
            // The guard path also enables playerint and the ActivateCamera2 in a child, and
            // activates the Activate child.
            Assert.True(g.GetComponent<playerint>().enabled && g.GetComponentInChildren<ActivateCamera2>().enabled);
            Assert.True(g.transform.FindChild("Activate").gameObject.activeSelf && Player.Runner.Obj("Player2Btn").activeSelf);
            Assert.True(InControl("Player2(Clone)", "OnlineHealth"));
            Assert.DoesNotContain(Engine.Lines, l => l.StartsWith("Exception"));
        }

        [Fact]
        public void FirstRosterTimersAndRemoteCopies()
        {
            // Bonnie is picked, then Dead, DeadGuard and DeadGF stand for a dead Bonnie, guard and
            // Golden Freddy, each with its own respawn script. Remote is marked remote before its
            // respawn scripts are added, and FoxyTimer must stay at zero.
            var p = Play.Start(Lobby + "click bonnie\nframes 1\nobject Dead tag Bonnie\nadd Dead PhotonView\nadd Dead TotalRespawn\n"
                + "object DeadGuard tag Player\nadd DeadGuard PhotonView\nadd DeadGuard PRespawn\nobject DeadGF tag Freddy\nadd DeadGF PhotonView\nadd DeadGF GFRespawn\n"
                + "object Remote tag Foxy\nadd Remote PhotonView\nsend Remote SetRemote\nadd Remote TotalRespawn\nadd Remote PRespawn\nframes 1");
            var nm = Play.Get<NetworkManager>("Lobby");
            // Unlike the second roster, Standby is active again here once death has been
            // registered.
            Assert.True(Player.Runner.Obj("Standby").activeSelf);
            // Bonnie and guard timers start near 3 s and the Golden Freddy timer between 1.9 and 2
            // s. So 2 s respawns GF first, and one more second respawns the other two.
            Assert.True(nm.BonnieTimer > 2.9f && nm.respawnTimer > 2.9f && nm.GoldenFreddyTimer > 1.9f && nm.GoldenFreddyTimer < 2f);
            Assert.Equal(0f, nm.FoxyTimer);
            p.Run("seconds 2");
            Assert.True(Play.Logged("PhotonNetwork.Instantiate GF"));
            p.Run("seconds 1\nframes 1");
            Assert.True(Play.Logged("RPC BonnieLeft AllBuffered") && Play.Logged("RPC PlayerLeft AllBuffered"));
            Assert.True(Play.Logged("PhotonNetwork.Instantiate PlayerController"));
            // Bonnie is instantiated twice, once for the pick and once for the respawn.
            Assert.Equal(2, Engine.Lines.Count(l => l == "PhotonNetwork.Instantiate Bonnie"));
            // The respawned guard, prefab PlayerController, must come back with its controller
            // enabled.
            Assert.True(Play.Get<PlayerController2>("PlayerController(Clone)").enabled);
            Assert.DoesNotContain(Engine.Lines, l => l.StartsWith("Exception"));
        }
    }
}
