/*
 * Runs the legacy-networking menu, server list, chat, player damage and ownership scripts, then
 * checks prefs, log lines, GUI frames and object state. Menu sets up the master-server list.
 * Server adds saved prefs for a returning player named Freddy and a level online2 holding the
 * chat, score, player prefab and spawn manager, then clicks Start and Create so a server runs in
 * that level. The helpers read the first chat label and count exact log lines.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>J11 server list, J12 chat, J13 the legacy-networking player.</summary>
    public class LegacyTests
    {
        /// <summary>
        /// Two maps, online2 and online3, with a game list name and the server name Pizzeria.
        /// </summary>
        const string Menu = @"
scene multiplayer
object MasterServer
add MasterServer NetworkView
add MasterServer Masterserverlist
set MasterServer Masterserverlist.GameListName fnaf
set MasterServer Masterserverlist.RandomNames Pizzeria
set MasterServer Masterserverlist.map1 online2
set MasterServer Masterserverlist.map2 online3
set MasterServer Masterserverlist.map2Tex asset:map2
frames 1
";
        // A returning player's server, started from the menu; its level holds the chat, the score and the spawn manager.
        const string Server = "pref firsttime 1\npref PlayerName Freddy\n" + Menu + @"level online2
object Chat
add Chat NetworkView
add Chat Chat
object ScoreManager
add ScoreManager ScoreManager
object MenuCam
add MenuCam Camera
add MenuCam AudioListener
object Spawn1
set Spawn1 Transform.position 5,0,5
object Corpse
prefab Corpse
object NetCorpse
add NetCorpse NetworkView
add NetCorpse respawn
prefab NetCorpse
object Player
add Player NetworkView
add Player AudioSource
add Player PlayerDamageNew
set Player PlayerDamageNew.painSound asset:pain
set Player PlayerDamageNew.damageTexture asset:blood
set Player PlayerDamageNew.mySkin asset:hud
set Player PlayerDamageNew.deadReplacement @Corpse
set Player PlayerDamageNew.networkreplacement @NetCorpse
prefab Player
object spawnMGR
add spawnMGR NetworkView
add spawnMGR SpawnScript
set spawnMGR SpawnScript.cam @MenuCam
set spawnMGR SpawnScript.listener @MenuCam
set spawnMGR SpawnScript.playerPrefab @Player
set spawnMGR SpawnScript.Spawns @Spawn1
end
click Start
frames 1
click Create
frames 3
";

        /// <summary>
        /// The first Label in the last GUI frame, which is the chat line the tests check, or empty
        /// when no label is drawn.
        /// </summary>
        static string Chat() { return GUI.LastFrame.Where(c => c.kind == "Label").Select(c => c.text).FirstOrDefault() ?? ""; }
        static int Count(string line) { return Engine.Lines.Count(l => l == line); }

        [Fact]
        public void ServerListNamesCreatesOnTheSecondMapAndConnects()
        {
            // A first run: the name is typed, map2 is chosen, + is clicked and the server is
            // created.
            var p = Play.Start(Menu + "type Freddy\nclick Start\nframes 2\nclick map2\nframes 1\nclick +\nframes 1\nclick Create\nframes 1");
            Assert.Equal("Freddy", PlayerPrefs.GetString("PlayerName"));
            Assert.Equal(1, PlayerPrefs.GetInt("firsttime"));
            // The server starts with 6 connections, registers Pizzeria with online3, and tells
            // every client by buffered RPC to load it with prefix 1.
            Assert.True(Play.Logged("Network server started, 6 connections"));
            Assert.True(Play.Logged("MasterServer registered Pizzeria (online3)"));
            Assert.True(Play.Logged("RPC LoadLevel AllBuffered"));
            Assert.True(Play.Logged("Debug.Log: Loading level online3 with prefix 1"));
            // Only online3 is loaded; online2, the first map, never is.
            Assert.True(Play.Logged("LoadLevel online3") && !Play.Logged("LoadLevel online2"));
            Assert.Equal("online3", Application.loadedLevelName);
            p.Run("click Connect\nframes 1");
            Assert.True(Play.Logged("Network connected to Pizzeria"));
        }

        [Fact]
        public void FirstRunAsksANameAReturningPlayerKeepsHis()
        {
            // Without the firsttime pref the name field shows Player; with it, Start greets the
            // saved name.
            Play.Run(Menu);
            Assert.Contains(GUI.LastFrame, c => c.kind == "TextField" && c.text == "Player");
            Play.Run("pref firsttime 1\npref PlayerName Bonnie\n" + Menu + "click Start\nframes 2");
            Assert.Contains(GUI.LastFrame, c => c.text == "Welcome Bonnie!");
        }

        [Fact]
        public void OptionsSetVolumeAndQuality()
        {
            // The audio slider at 0.25 sets the listener volume, and Fantastic sets quality level
            // 5.
            Play.Run(Menu + "click Options\nframes 1\nclick Audio\nframes 1\nslider 0.25\nframes 1\nclick Back\nframes 1\nclick Video\nframes 1\nclick Fantastic\nframes 1");
            Assert.Equal(0.25f, AudioListener.volume);
            Assert.Equal(5, QualitySettings.GetQualityLevel());
        }

        [Fact]
        public void ChatSendsTheLineWithTheSendersName()
        {
            // T opens the chat and Return sends the typed line.
            Play.Run(Server + "key T\nframes 1\ntype hello\nframes 1\nkey Return\nframes 2");
            // The line carries the [Server] mark and the sender's saved name.
            Assert.StartsWith("[Server]Freddy: hello", Chat());
        }

        [Fact]
        public void EmptyChatLineSendsNothingAndAJoinerIsNamed()
        {
            Play.Run(Server + "key T\nframes 1\nkey Return\nframes 1\nrpc Chat TellJoin Bonnie\nframes 1");
            // Return on an empty line sends no message RPC.
            Assert.Equal(0, Count("RPC SendMessageToEveryone All"));
            // A TellJoin RPC adds the joiner's name as a chat line.
            Assert.StartsWith("Bonnie Joined.", Chat());
        }

        [Fact]
        public void SimpleChatLogsTypedLinesAndKeepsFifty()
        {
            // Each run adds a SimpleChat whose print style is the log asset.
            const string box = "object Box\nadd Box SimpleChat\nset Box SimpleChat.printGUIStyle asset:log\nframes 1\n";
            Play.Run(box + "type hi\nframes 1\nkey Return\nframes 1\nkey Return\nframes 1");
            // The one typed line follows the seeded blank one, and the Return on an empty line
            // adds nothing.
            Assert.Equal(new[] { "", "hi" }, GUI.LastFrame.Where(c => c.kind == "Label").Select(c => c.text));
            // The seeded blank line and 51 typed ones: the oldest two go.
            Play.Run(box + string.Concat(Enumerable.Range(1, 51).Select(i => "type l" + i + "\nframes 1\nkey Return\nframes 1\n")));
            // 52 lines in all and 50 kept, so the blank and l1 are dropped and l2 comes first.
            var lines = GUI.LastFrame.Where(c => c.kind == "Label").Select(c => c.text).ToList();
            Assert.Equal(50, lines.Count);
            Assert.Equal("l2", lines[0]);
            // The view scrolls to the end of its content, which holds the last line.
            var scroll = (Vector2)typeof(SimpleChat).GetField("scrollPos", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Play.Get<SimpleChat>("Box"));
            Assert.True(GUI.LastFrame.Last(c => c.kind == "Label").rect.yMax <= scroll.y);
        }

        [Fact]
        public void PlayerIsHurtKilledCreditedAndRespawns()
        {
            // After spawning, a 40-damage hit from player 0, named Bonnie, shows 60 health.
            var p = Play.Start(Server + "click Spawn\nframes 1\nrpc Survivor NetworkPlayerDamage 40 player:0 Bonnie\nframes 1");
            Assert.Contains(GUI.LastFrame, c => c.text == "60");
            // The damage overlay is drawn with alpha above 1.9.
            Assert.True(GUI.color.a > 1.9f);
            // A hit while he lies dead credits no second kill.
            p.Run("rpc Survivor NetworkPlayerDamage 60 player:0 Bonnie\nframes 1\nrpc Survivor NetworkPlayerDamage 10 player:0 Bonnie\nframes 1");
            // The 60 kills him, and the later 10 on the dead body adds no second credit: the score
            // is 100 and there is one killedme.
            Assert.Equal(100, Play.Get<ScoreManager>("ScoreManager").score);
            Assert.Equal(1, Count("RPC killedme to player 0"));
            Assert.StartsWith("Bonnie killed Freddy", Chat());
            // Death leaves a local corpse and a network one.
            Assert.True(Play.Logged("Instantiate Corpse -> Corpse(Clone)"));
            Assert.True(Play.Logged("Network.Instantiate NetCorpse"));
            // The Spawn button is still hidden at 4.4 seconds and shown by 4.5.
            p.Run("seconds 4.4");
            Assert.DoesNotContain(GUI.LastFrame, c => c.text == "Spawn");
            p.Run("seconds 0.1\nclick Spawn\nframes 1");
            // Both spawns log spawn point 0, and the first Survivor is gone, so only one remains.
            Assert.Equal(2, Count("Debug.Log: Player Instantiated at Spawn: 0"));
            Assert.Single(Engine.Objects(), g => g.name == "Survivor");
        }

        [Fact]
        public void RemoteCopyDiesWithoutCorpseOrCreditHere()
        {
            // Medic heals no further than the start, so the 100 damage kills.
            Play.Run(Server + "click Spawn\nframes 2\nremote Survivor\nsend Survivor Medic 50\nrpc Survivor NetworkPlayerDamage 100 player:1 Bonnie\nframes 1");
            // The killer's credit RPC goes to player 1, who is not here, so this score stays 0 and
            // no NetCorpse is made.
            Assert.True(Play.Logged("RPC killedme to player 1 (not here)"));
            Assert.Equal(0, Play.Get<ScoreManager>("ScoreManager").score);
            Assert.False(Play.Logged("Network.Instantiate NetCorpse"));
        }

        /// <summary>
        /// One character with its layered object, camera, guns, body, HUD and tracker. Replace
        /// renames every capital X, so any X added to this text is renamed too.
        /// </summary>
        const string Helpers = @"
object X
add X NetworkView
add X Rigidbody
add X rigidscript
add X disableteamkill
add X ChangeTag
set X ChangeTag.MineTag Player
set X ChangeTag.NetworkTag NetworkPlayer
object XLayer layer 5
add XLayer NetworkView
add XLayer NetworkChangeLayer
object XCam in X
add XCam NetworkView
add XCam Camera
add XCam AudioListener
add XCam DisableCam
add XCam DisableListener
set XCam DisableListener.listener @XCam:AudioListener
add XCam ChangeMainCamTag
object XGun1 in X
object XGun2 in X
object XBody in X
add X disableonstart
set X disableonstart.firstweapon @XGun1
set X disableonstart.Weapons @XGun1,@XGun2
add X disablesth
set X disablesth.something @XBody
object XHud
add XHud NetworkView
add XHud disablegameobject
object XTracker
add XTracker NetworkView
add XTracker DestroyGameObject
";

        [Fact]
        public void OwnedCopyKeepsItsPartsRemoteCopyIsSwitchedOff()
        {
            // Other and its parts are marked remote, while Mine stays owned here.
            string Both = Helpers.Replace("X", "Mine") + Helpers.Replace("X", "Other")
                + "remote Other\nremote OtherLayer\nremote OtherHud\nremote OtherTracker\nframes 2";
            Play.Run(Both);
            GameObject mine = Player.Runner.Obj("Mine"), other = Player.Runner.Obj("Other");
            // The owned copy gets the Player tag, layer 9 and live physics; the remote copy gets
            // NetworkPlayer, layer 13 and a kinematic body.
            Assert.Equal(("Player", 9, false), (mine.tag, mine.layer, mine.GetComponent<Rigidbody>().isKinematic));
            Assert.Equal(("NetworkPlayer", 13, true), (other.tag, other.layer, other.GetComponent<Rigidbody>().isKinematic));
            // NetworkChangeLayer keeps layer 5 on the owned copy and sets 0 on the remote one.
            Assert.Equal((5, 0), (Player.Runner.Obj("MineLayer").layer, Player.Runner.Obj("OtherLayer").layer));
            Assert.True(Play.Get<Camera>("MineCam").enabled && Play.Get<AudioListener>("MineCam") != null);
            // The remote camera is disabled, loses its listener and loses the MainCamera tag.
            Assert.False(Play.Get<Camera>("OtherCam").enabled || Play.Get<AudioListener>("OtherCam") != null);
            Assert.Equal(("MainCamera", "Untagged"), (Player.Runner.Obj("MineCam").tag, Player.Runner.Obj("OtherCam").tag));
            // Owned copy: only the first weapon is active and the body is off. Remote copy: both
            // guns are off and the body is on.
            Assert.Equal(new[] { true, false, false }, new[] { "MineGun1", "MineGun2", "MineBody" }.Select(n => Player.Runner.Obj(n).activeSelf));
            Assert.Equal(new[] { false, false, true }, new[] { "OtherGun1", "OtherGun2", "OtherBody" }.Select(n => Player.Runner.Obj(n).activeSelf));
            // The remote HUD is deactivated and the remote tracker is destroyed.
            Assert.True(Player.Runner.Obj("MineHud").activeSelf && Player.Runner.Obj("MineTracker"));
            Assert.False(Player.Runner.Obj("OtherHud").activeSelf);
            Assert.DoesNotContain(Engine.Objects(), g => g.name == "OtherTracker");
        }

        [Fact]
        public void PositionIsSentOnlyAfterAMoveOrTurnAndNotByRemoteCopies()
        {
            // P and M are owned here; RP and RM are remote copies.
            const string sync = "object P\nadd P NetworkView\nadd P PositionUpdate\nobject M\nadd M NetworkView\nadd M MovementUpdate\n"
                + "object RP\nadd RP NetworkView\nadd RP PositionUpdate\nobject RM\nadd RM NetworkView\nadd RM MovementUpdate\nremote RP\nremote RM\nframes 2\n";
            // Only the starting pose is buffered for later joiners; the moves are not.
            const string sent = "RPC updateMovement Others (to the others: none here)", buffered = "RPC updateMovement OthersBuffered (to the others: none here)";
            var p = Play.Start(sync);
            // The remote copies have their senders disabled.
            Assert.False(Play.Get<PositionUpdate>("RP").enabled || Play.Get<MovementUpdate>("RM").enabled);
            int start = Count(sent);
            // A 0.05 move sends nothing.
            p.Run("frames 5\nset P Transform.position 0.05,0,0\nframes 1");
            Assert.Equal(start, Count(sent));
            // A 0.1 move of P and a 1.5-degree turn of M each send once.
            p.Run("set P Transform.position 0.1,0,0\nset M Transform.rotation 0,1.5,0\nframes 1");
            Assert.Equal(start + 2, Count(sent));
            // The two buffered sends are the starting poses of P and M.
            Assert.Equal(2, Count(buffered));
            // The remote copy takes the pose it is sent.
            Play.Get<NetworkView>("RP").RPC("updateMovement", RPCMode.All, new Vector3(2, 0, 1), Quaternion.Euler(0, 90, 0));
            // The remote copy takes the sent position, and its y angle is checked to one decimal
            // place.
            Assert.Equal(new Vector3(2, 0, 1), Play.Get<Transform>("RP").position);
            Assert.Equal(90f, Play.Get<Transform>("RP").eulerAngles.y, 1);
        }
    }
}
