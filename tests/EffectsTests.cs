/*
 * Plays effect, audio and animation scripts in short scripted scenes and checks the engine log,
 * the object list, GUI frames and component values. Heli builds a helicopter, its bullet prefab, a
 * fire button and an enemy with 10 health; Tap is one press and release on that button. Time moves
 * only by the frames and seconds each script names, so every check sits after the time it needs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class EffectsTests
    {
        // The fire button covers x 200..400, y 150..300 of the 800x600 screen.
        const string Heli = @"
object Heli
add Heli AudioSource
add Heli HelicopterMission
add Heli HelicopterAttack
object Gun in Heli tag Weapon
object Spot in Gun
object Bullet tag Enemy
add Bullet Rigidbody
add Bullet SphereCollider
add Bullet BulletDamager
prefab Bullet
object Boom
prefab Boom
object UI
object Text
set Heli HelicopterAttack.bullet @Bullet
set Heli HelicopterAttack.shootSpot @Spot
set Heli HelicopterAttack.kickGO @Gun
set Heli HelicopterAttack.soundFire asset:gunshot
set Heli HelicopterAttack.fireRate 0.5
set Heli HelicopterMission.UIManagement @UI
set Heli HelicopterMission.foxy @Gun
set Heli HelicopterMission.text @Text
set Heli HelicopterMission.mixbell asset:bell
object Fire
add Fire HelicopterShoot
set Fire HelicopterShoot.posx 2
set Fire HelicopterShoot.posy 2
set Fire HelicopterShoot.wid 4
set Fire HelicopterShoot.heig 4
object Enemy
add Enemy EnemyHealth
set Enemy EnemyHealth.health 10
set Enemy EnemyHealth.particle @Boom
frames 1
";
        /// <summary>
        /// One press and one release at 250,200, inside the fire button, each followed by a frame.
        /// </summary>
        const string Tap = "touch 250 200 began\nframes 1\ntouch 250 200 ended\nframes 1\n";

        /// <summary>
        /// Counts the log lines that equal the given line exactly.
        /// </summary>
        static int Count(string line) { return Engine.Lines.Count(l => l == line); }

        [Fact]
        public void HelicopterShootsTheEnemyDownAndTheMissionLoadsNight3()
        {
            var p = Play.Start(Heli + Tap + "seconds 0.5");
            Assert.True(Play.Logged("Play gunshot on Heli"));
            // Half a second after the shot, the bullet has passed z 10.
            Assert.True(Play.Get<Transform>("Bullet(Clone)").position.z > 10f);
            // Two bullet hits take the enemy's 10 health to 0; after 1.6 seconds it is gone, the
            // bell has played, Boom is spawned and the bullet is removed.
            p.Run("trigger Enemy Bullet(Clone)\ntrigger Enemy Bullet(Clone)\nframes 1\nseconds 1.6");
            Assert.DoesNotContain(Engine.Objects(), o => o.name == "Enemy");
            Assert.True(Play.Logged("PlayOneShot bell on Heli"));
            Assert.True(Play.Logged("Instantiate Boom -> Boom(Clone)"));
            Assert.DoesNotContain(Engine.Objects(), o => o.name == "Bullet(Clone)");
            // The night3 load comes between 5.8 and 6 seconds after that point.
            p.Run("seconds 5.8");
            Assert.False(Play.Logged("LoadLevel night3"));
            p.Run("seconds 0.2");
            Assert.True(Play.Logged("LoadLevel night3"));
        }

        [Fact]
        public void FireRateAndEnemyTagRules()
        {
            // Two taps in a row make only one bullet, since the 0.5-second fire rate has not
            // passed.
            var p = Play.Start(Heli + Tap + Tap);
            Assert.Equal(1, Count("Instantiate Bullet -> Bullet(Clone)"));
            // After 0.5 seconds a tap fires again.
            p.Run("seconds 0.5\n" + Tap);
            Assert.Equal(2, Count("Instantiate Bullet -> Bullet(Clone)"));
            // Rock has no Enemy tag and does no damage, while the bullet's single hit takes 10 to
            // 5.
            p.Run("object Rock\nadd Rock BoxCollider\ntrigger Enemy Rock\ntrigger Enemy Bullet(Clone)\nframes 1");
            Assert.Equal(5, Play.Get<EnemyHealth>("Enemy").health);
        }

        /// <summary>A playing Music of three 5-second tracks, and the set lines in extra.</summary>
        static Player.Runner Tracks(string extra)
        {
            // Musics lists three assets, MusicP is the AudioSource on M, and Play starts playback.
            var p = Play.Start("object M\nadd M AudioSource\nadd M Music\nset M Music.Musics asset:one,asset:two,asset:three\n"
                + "set M Music.MusicP @M:AudioSource\nset M Music.Play true" + extra);
            // Each clip is made 5 seconds long, the timing the music tests count on.
            foreach (AudioClip c in Play.Get<Music>("M").Musics) c.length = 5f;
            return p;
        }

        [Fact]
        public void MusicShowsEachNameForItsTimeAndAdvancesAtTheEndAndOnItsButton()
        {
            var p = Tracks("");
            p.Run("seconds 1");
            // One second in, a Box names the track two.
            Assert.Contains(GUI.LastFrame, c => c.kind == "Box" && c.text == "two");
            p.Run("seconds 3");
            // By 4 seconds the name is hidden and three has not started.
            Assert.DoesNotContain(GUI.LastFrame, c => c.kind == "Box");
            Assert.False(Play.Logged("Play three on M"));
            p.Run("seconds 1.1");
            // At 5.1 seconds, past the 5-second length, three plays; the button then wraps from
            // the last track to one.
            Assert.True(Play.Logged("Play three on M"));
            p.Run("button Music\nframes 1");
            Assert.True(Play.Logged("Play one on M"));
        }

        [Fact]
        public void RandomMusicPicksAnyTrackAndNotOnlyTheNext()
        {
            var p = Tracks("\nset M Music.RandomMusic true");
            p.Run("frames 1");
            bool jumped = false;
            // Twenty button presses; a single one that lands anywhere but the next index, such as
            // 0 to 2 instead of 0 to 1, shows a random choice.
            for (int i = 0; i < 20; i++)
            {
                int before = Play.Get<Music>("M").currentM;
                p.Run("button Music\nframes 1");
                jumped |= Play.Get<Music>("M").currentM != (before + 1) % 3;
            }
            Assert.True(jumped);
        }

        [Fact]
        public void OnceSoundsPlayOnceWhenEnteredTwiceDuringTheirWait()
        {
            // Each enter puts the camera into both triggers and then waits 5 seconds; running it
            // twice and then 20 seconds more must still give one sound each.
            string enter = "trigger S Cam\ntrigger D Cam\nseconds 5\n";
            Play.Run("object Cam tag MainCamera\nadd Cam BoxCollider\nobject S\nadd S AudioSource\nadd S TriggerSoundOnce\nset S TriggerSoundOnce.Sound asset:once\n"
                + "object D\nadd D AudioSource\nadd D TriggerSoundAfterDelay\nset D TriggerSoundAfterDelay.Sound asset:late\n" + enter + enter + "seconds 20");
            Assert.Equal(1, Count("PlayOneShot once on S"));
            Assert.Equal(1, Count("PlayOneShot late on D"));
        }

        [Fact]
        public void EkFadesItsSoundOutOverItsFadeTime()
        {
            var p = Play.Start("object E\nadd E AudioSource\nadd E ek\nseconds 2");
            // Near half volume at 2 seconds, and silent by 4.1.
            Assert.InRange(Play.Get<AudioSource>("E").volume, 0.45f, 0.55f);
            p.Run("seconds 2.1");
            Assert.Equal(0f, Play.Get<AudioSource>("E").volume);
        }

        [Fact]
        public void ScreenFadeClearsThenTurnsItsTextureOff()
        {
            // The texture is still on after one second, and after two it is off with a clear
            // colour.
            var p = Play.Start("object F\nadd F GUITexture\nadd F ScreenFade\nseconds 1");
            Assert.True(Play.Get<GUITexture>("F").enabled);
            p.Run("seconds 1");
            Assert.False(Play.Get<GUITexture>("F").enabled);
            Assert.Equal(Color.clear, Play.Get<GUITexture>("F").color);
        }

        [Fact]
        public void WalkAndBreathFollowTheirInput()
        {
            var p = Play.Start("object L\nadd L Animation\nadd L walk\nset L walk.isWalking true\nframes 30\n"
                + "set L walk.isWalking false\nframes 1\nobject A\nadd A Animation\nadd A BreathAnim\nframes 30");
            // walk starts once over 30 walking frames and stops when isWalking turns false.
            Assert.Equal(1, Count("Animation walk on L"));
            Assert.True(Play.Logged("Animation stopped on L"));
            Assert.False(Play.Get<Animation>("L").isPlaying);
            // BreathAnim plays DrawUnsil once at start; holding Fire2 cross-fades to IdleAnimAXE,
            // and releasing it plays DrawUnsil again.
            Assert.Equal(1, Count("Animation DrawUnsil on A"));
            p.Run("button Fire2 down\nframes 2\nbutton Fire2 up\nframes 1");
            Assert.Equal(1, Count("CrossFade IdleAnimAXE on A"));
            Assert.Equal(2, Count("Animation DrawUnsil on A"));
        }

        [Fact]
        public void ParticlesOverTheBurstEnergyExplodeAndGo()
        {
            // Each particle is written x,y,z,energy, with energies 5, 20 and 8.
            Play.Run("object S\nadd S ParticleEmitter\nset S ParticleEmitter.particles 1,0,0,5;2,0,0,20;3,0,0,8\n"
                + "add S findcollideparticles\nobject Boom\nprefab Boom\nset S findcollideparticles.explosionObject @Boom:Transform\nframes 1");
            // Only the 20-energy particle at 2,0,0 explodes into Boom and is removed, which leaves
            // 5 and 8.
            Assert.Equal(1, Count("Instantiate Boom -> Boom(Clone)"));
            Assert.Equal(new Vector3(2, 0, 0), Play.Get<Transform>("Boom(Clone)").position);
            Assert.Equal(new[] { 5f, 8f }, Play.Get<ParticleEmitter>("S").particles.Select(x => x.energy));
        }
    }
}
