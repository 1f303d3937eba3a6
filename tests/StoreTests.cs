/*
 * Checks the store unlocks, the key-value storage and the ad and Google Play Games stubs, where no
 * purchase, ad or sign-in succeeds. Each test runs a script through Play and reads the engine log,
 * the last frame's GUI calls, object activity or PlayerPrefs. In the Unlocks scene each lock has a
 * blocker that starts active and a button that starts inactive, so an unlock shows as that pair
 * swapping. Balances come from StoreInventory.SetBalanceForTest, from a SaveBalance pref set
 * before the scene, or from ADManager.credits.
 */
using Soomla;
using Soomla.Store;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class StoreTests
    {
        /// <summary>
        /// levelunlock controls the Blocker and Button pair, and HandleCenter controls the blocker2
        /// and GFplay pair.
        /// </summary>
        const string Unlocks = @"
object Lock
object Blocker
object Button inactive
add Lock levelunlock
set Lock levelunlock.blocker @Blocker
set Lock levelunlock.button @Button
object GF
object blocker2 inactive
object GFplay
add GF HandleCenter
set GF HandleCenter.blocker2 @blocker2
set GF HandleCenter.GFplay @GFplay
";
        /// <summary>
        /// Reads an object's own active flag, found by name through the runner.
        /// </summary>
        static bool Active(string name) { return Player.Runner.Obj(name).activeSelf; }

        [Fact]
        public void UnpaidStaysLockedAndBuyingGrantsNothing()
        {
            // The credits label shows 0, the Golden Freddy purchase is refused, and Save then
            // runs.
            Play.Run(Unlocks + "frames 1\nsend GF BuyGF\nsend Lock Save\nframes 1");
            Assert.Contains(GUI.LastFrame, c => c.kind == "Label" && c.text == "FCredits : 0");
            Assert.True(Play.Logged("Soomla: purchase of golden_freddy refused (no billing here), nothing granted"));
            Assert.True(Active("Blocker") && !Active("Button"));
            Assert.True(Active("blocker2") && !Active("GFplay"));
            // Using -1 as the default tells a stored 0 apart from a missing key.
            Assert.Equal(0, PlayerPrefs.GetInt("SaveBalance", -1));
        }

        [Fact]
        public void ATestsOwnBalanceUnlocksBoth()
        {
            var p = Play.Start(Unlocks);
            // Both balances are set after the scene is built but before its first frame, which
            // must then unlock both pairs.
            StoreInventory.SetBalanceForTest(F1987Assets.MULTIPLAYER_MODE.ItemId, 1);
            StoreInventory.SetBalanceForTest(F1987Assets.GOLDEN_FREDDY.ItemId, 1);
            p.Run("frames 1");
            Assert.True(!Active("Blocker") && Active("Button"));
            Assert.True(!Active("blocker2") && Active("GFplay"));
        }

        [Fact]
        public void EightySavedCreditsUnlockAndOnlyTheFirstSaveRecordsCredits()
        {
            // The pref is written before the scene is built, and 80 saved credits must unlock the
            // level.
            Play.Run("pref SaveBalance 80\n" + Unlocks + "frames 1");
            Assert.True(!Active("Blocker") && Active("Button"));
            var p = Play.Start(Unlocks);
            // The first Save stores 90. The second Save, with credits at 5, must leave 90 in
            // place.
            ADManager.credits = 90;
            p.Run("send Lock Save\nframes 1");
            ADManager.credits = 5;
            p.Run("send Lock Save\nframes 1");
            Assert.Equal(90, PlayerPrefs.GetInt("SaveBalance", -1));
        }

        [Fact]
        public void GameStorageKeepsValuesUnderItsPrefix()
        {
            // An empty script only resets the engine and statics before the storage calls.
            Play.Run("");
            GameStorage.SetValue("score", 5);
            Assert.Equal(5, GameStorage.GetValue("score", 0));
            // Values are kept as text under a game. prefix, so key score holds "5" at game.score.
            Assert.Equal("5", KeyValueStorage.GetValue("game.score"));
            GameStorage.DeleteKeyValue("score");
            // After the delete, the caller's default comes back.
            Assert.Equal(7, GameStorage.GetValue("score", 7));
            GameStorage.SetValue("name", "Mike");
            GameStorage.SetValue("speed", 1.5f);
            GameStorage.SetValue("night", true);
            Assert.Equal("Mike", GameStorage.GetValue("name", ""));
            Assert.Equal(1.5f, GameStorage.GetValue("speed", 0f));
            Assert.True(GameStorage.GetValue("night", false));
            // Missing keys give back the default for each type asked for.
            Assert.Equal("none", GameStorage.GetValue("missing", "none"));
            Assert.Equal(2.5f, GameStorage.GetValue("missing", 2.5f));
            Assert.True(GameStorage.GetValue("missing", true));
        }

        [Fact]
        public void StoredEmptyTextReadsAsDefaultAndUnreadableTextThrows()
        {
            Play.Run("");
            GameStorage.SetValue("name", "");
            // A stored empty string reads back as the default.
            Assert.Equal("Freddy", GameStorage.GetValue("name", "Freddy"));
            GameStorage.SetValue("speed", 2.5f);
            // The text 2.5 read back as an int throws FormatException.
            Assert.Throws<System.FormatException>(() => GameStorage.GetValue("speed", 0));
        }

        [Fact]
        public void AdsAreAskedForButNoneShowsAndSoundStaysOn()
        {
            // Interstantial comes before ADCInterstantial: AdColony is configured on Awake, before any Start asks for a video.
            var lines = Play.Run(@"
object Music
add Music AudioSource
object Ads
add Ads ShowSplash
add Ads ShowInterstantial
add Ads Interstantial
add Ads ADCInterstantial
set Ads ADCInterstantial.Audio @Music
object Trig
add Trig AdTrigger
add Trig ADCInterstantial
set Trig ADCInterstantial.Audio @Music
object Player
add Player BoxCollider
frames 1
trigger Trig Player
frames 1");
            // AdColony must be set up before the first ask for a video.
            int configured = lines.IndexOf("AdColony: configured app YOUR_ADCOLONY_APP_ID (version:1.0,store:google), zones YOUR_ADCOLONY_ZONE_ID");
            int asked = lines.IndexOf("AdColony: no video available in zone YOUR_ADCOLONY_ZONE_ID");
            Assert.True(configured >= 0 && configured < asked);
            // There are two asks, one for each of the two ADCInterstantial components.
            Assert.Equal(2, lines.FindAll(l => l == "AdColony: no video available in zone YOUR_ADCOLONY_ZONE_ID").Count);
            Assert.Single(lines, "StartApp: showSplash, no splash shown");
            Assert.True(Play.Logged("StartApp: showAd, no ad shown"));
            Assert.DoesNotContain(lines, l => l.StartsWith("Exception"));
            var music = Play.Get<AudioSource>("Music");
            Assert.True(music.enabled);
            // The registered finish callback turns the sound back on, shown or not.
            music.enabled = false;
            AdColony.OnVideoFinished(false);
            Assert.True(music.enabled);
        }

        [Fact]
        public void SignInRefusedAchievementsReportedAndFailedAcrossALevelLoad()
        {
            // Sign-in, the achievements screen, achievement reports and a level load are run
            // through one script, so the log carries all of them.
            var lines = Play.Run(@"
object GPG
add GPG GooglePlayInitialize
object Menu
add Menu testGPGMenu
set Menu testGPGMenu.medal asset:medal
object A
add A BonnieIllum
add A GFOHNO
add A UponPlayground
object Player
add Player BoxCollider
object M
add M MultiplayerManager
level multiplayer
object S
add S Congrats
add S Night2Achieve
add S UHOH
end
frames 1
click medal
trigger A Player
frames 1
send M Multiplayer
frames 2");
            Assert.True(Play.Logged("Google Play Games: sign-in refused"));
            Assert.True(Play.Logged("Google Play Games: ShowAchievementsUI (not signed in, nothing shown)"));
            // Each of the six achievement ids is reported at 100 and refused because there is no
            // sign-in.
            foreach (string id in new[] { "1", "3", "5", "2", "6", "4" })
                Assert.True(Play.Logged("Google Play Games: progress YOUR_ACHIEVEMENT_ID_" + id + " 100 not reported (not signed in)"));
            Assert.True(Play.Logged("Google Play Games: score 200 on YOUR_ACHIEVEMENT_ID_3 not reported (not signed in)"));
            // The GPG object stays active, and activation as the Social platform is logged only
            // once.
            Assert.True(Active("GPG"));
            Assert.Single(lines, "Google Play Games activated as the Social platform");
            Assert.DoesNotContain(lines, l => l.StartsWith("Exception"));
        }
    }
}
