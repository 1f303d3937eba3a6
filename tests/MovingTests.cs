/*
 * Exercises the movement scripts by holding touches on virtual pads and reading positions and
 * angles afterwards. Pads builds the move and look Joysticks, Hold turns touch begin, wait and
 * touch end into script text, and Char2, NetChar and Offline assemble three kinds of controlled
 * character. MaxY steps a runner one frame at a time to record the peak of a jump.
 */
using System;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class MovingTests
    {
        // Move pad: x 0..200, y 0..200 (centre 100,100); look pad: x 600..800, same height.
        static string Pads(string move, string look)
        {
            return $"object \"{move}\"\nadd \"{move}\" Joystick\nset \"{move}\" GUITexture.pixelInset 0,0,200,200\n"
                + $"object \"{look}\"\nadd \"{look}\" Joystick\nset \"{look}\" GUITexture.pixelInset 600,0,200,200\n";
        }
        /// <summary>
        /// The hold time s sets how long the pad is deflected, and so how far a constant speed
        /// carries the character. The trailing frames 1 lets the release take effect before the
        /// next command.
        /// </summary>
        static string Hold(int x, int y, float s) { return $"touch {x} {y} began\nseconds {s}\ntouch {x} {y} ended\nframes 1\n"; }
        static readonly string Online = Pads("_Single Joystick", "_Single TouchPad");

        /// <summary>
        /// PlayerController2, with the camera and weapon pivots on two child transforms.
        /// </summary>
        static string Char2(string name) { return $"object {name}\nadd {name} PhotonView\nadd {name} PlayerController2\nobject {name}Cam in {name}\nobject {name}Gun in {name}\n"
            + $"set {name} PlayerController2.cameraPivot @{name}Cam:Transform\nset {name} PlayerController2.weaponPivot @{name}Gun:Transform\n"; }
        /// <summary>
        /// Pairs NetworkCharacter2 with PlayerController, and gives the camera child an actual
        /// Camera.
        /// </summary>
        static string NetChar(string name) { return $"object {name}\nadd {name} PhotonView\nadd {name} NetworkCharacter2\nadd {name} PlayerController\n"
            + $"object {name}Cam in {name}\nadd {name}Cam Camera\nset {name} PlayerController.cameraPivot @{name}Cam:Transform\n"; }

        const string Offline = @"object Joystick
add Joystick Joystick
set Joystick GUITexture.pixelInset 0,0,200,200
object JumpButton
add JumpButton PlayerJump
set JumpButton PlayerJump.posx 2
set JumpButton PlayerJump.posy 2
set JumpButton PlayerJump.wid 4
set JumpButton PlayerJump.heig 4
set JumpButton PlayerJump.FireTexture asset:on
set JumpButton PlayerJump.FireNot asset:off
object Player
add Player OfflineMovement
set Player OfflineMovement.jumpSpeed 20
object Cam in Player
object Gun in Player
set Player OfflineMovement.cameraPivot @Cam:Transform
set Player OfflineMovement.weaponPivot @Gun:Transform
";
        // The jump button covers x 200..400, y 150..300.
        const string Jump = "touch 300 250 began\nframes 1\ntouch 300 250 ended\n";
        const string LookPad = "object TouchPad\nadd TouchPad Joystick\nset TouchPad GUITexture.pixelInset 600,0,200,200\n";

        static Vector3 Pos(string name) { return Play.Get<Transform>(name).position; }
        /// <summary>
        /// Advances one frame at a time and keeps the highest y seen. Because it starts from 0, a
        /// body that never rises reports 0.
        /// </summary>
        static float MaxY(Player.Runner p, string name, int frames)
        {
            float max = 0;
            for (int i = 0; i < frames; i++) { p.Run("frames 1"); max = Math.Max(max, Pos(name).y); }
            return max;
        }

        [Fact]
        public void OwnedOnlineCharacterWalksSidestepsAndTurns()
        {
            // The axis is the touch's offset from the pad centre over the 100 half-size. For
            // example, (100, 190) gives (0, 0.9), and one second moves Char 4.5 forward; (190,
            // 100) does the same sideways.
            var p = Play.Start(Online + Char2("Char") + "frames 1\n" + Hold(100, 190, 1) + Hold(190, 100, 1));
            Assert.Equal(4.5f, Pos("Char").x, 1);
            Assert.Equal(4.5f, Pos("Char").z, 1);
            // (790, 100) is 90 right of the look pad's 700 centre, and one second of that turns
            // Char to 90 degrees.
            p.Run(Hold(790, 100, 1));
            Assert.Equal(90f, Play.Get<Transform>("Char").eulerAngles.y, 0);
        }

        [Fact]
        public void NoTouchNoMoveAndCopiesOwnedElsewhereStay()
        {
            // Copy and Net are marked remote. With no touch for a second nothing moves and Copy's
            // controller stays off, and once the pad is touched only the owned Char moves.
            var p = Play.Start(Online + Char2("Char") + Char2("Copy") + NetChar("Net") + "send Copy SetRemote\nsend Net SetRemote\nseconds 1");
            Assert.Equal(Vector3.zero, Pos("Char"));
            Assert.False(Play.Get<PlayerController2>("Copy").enabled);
            p.Run(Hold(100, 190, 1) + "button Jump down\nseconds 0.5");
            Assert.True(Pos("Char").z > 4);
            Assert.Equal(Vector3.zero, Pos("Copy"));
            Assert.Equal(Vector3.zero, Pos("Net"));
            // The Jump button must not set isJumping on the remote NetworkCharacter2.
            Assert.False(Play.Get<NetworkCharacter2>("Net").isJumping);
        }

        [Fact]
        public void LargerPadAxisPicksTheSpeedAndUpgradesRaiseItForEveryone()
        {
            // (0, -0.8): backwards at backwardSpeed, raised from 5 to 6 by the BB speed upgrade.
            Play.Run(Online + Char2("Char") + "add Char BBPowerUp\nsend Char BBSpeedup\nsend Char Sensitivity1\nframes 1\n"
                + Hold(100, 20, 1) + Hold(790, 100, 1));
            Assert.Equal(-4.8f, Pos("Char").z, 1);
            Assert.Equal(0f, Pos("Char").x, 1);
            // The same 90-right look hold that turned 90 degrees in the first test turns only 18
            // here, a fifth, after Sensitivity1. Meanwhile x stays 0, because the larger axis
            // alone picks the speed.
            Assert.Equal(18f, Play.Get<Transform>("Char").eulerAngles.y, 0);
        }

        [Fact]
        public void NetworkCharacterWalksAndJumps()
        {
            // NetChar covers the same 4.5 forward from a one-second hold at axis 0.9.
            var p = Play.Start(Online + NetChar("Char") + "frames 1\n" + Hold(100, 190, 1));
            Assert.Equal(4.5f, Pos("Char").z, 1);
            // Jump is held for one frame and released, and ten frames later Char is above 1.
            p.Run("button Jump down\nframes 1\nbutton Jump up\nframes 10");
            Assert.True(Pos("Char").y > 1);
        }

        [Fact]
        public void HeldJumpLiftsOnlyFromTheGround()
        {
            // One jump at 8 against 9.81 peaks at 64 / 19.62 = 3.26; holding Jump adds nothing in the air.
            var p = Play.Start(Online + NetChar("Char") + "frames 1\nbutton Jump down");
            // Jump stays held for all 90 frames, so any second lift would push the peak past the
            // 3.3 upper bound.
            float peak = MaxY(p, "Char", 90);
            Assert.InRange(peak, 3.1f, 3.3f);
        }

        [Fact]
        public void AimAngleIsPositiveLookingUpAndNegativeLookingDown()
        {
            var p = Play.Start(Online + NetChar("Char") + "frames 1\n" + Hold(790, 190, 1));
            // Holding 90 up for one second gives 22.5. The two-second hold down, at the same rate,
            // takes it 45 back to -22.5.
            Assert.Equal(22.5f, Play.Get<NetworkCharacter2>("Char").aimAngle, 1);
            p.Run(Hold(790, 10, 2));
            Assert.Equal(-22.5f, Play.Get<NetworkCharacter2>("Char").aimAngle, 1);
        }

        [Fact]
        public void OfflineCharacterMovesTurnsAndJumpsOnce()
        {
            // One second at axis 0.9 moves 3.6, which is forward speed 4. The two-second look hold
            // reaches 90, half the online turn rate.
            var p = Play.Start(Offline + LookPad + "frames 1\n" + Hold(100, 190, 1) + Hold(790, 100, 2));
            Assert.Equal(3.6f, Pos("Player").z, 1);
            Assert.Equal(90f, Play.Get<Transform>("Player").eulerAngles.y, 0);
            p.Run(Jump);
            // jumped is a static flag on PlayerJump, read straight off the class.
            Assert.True(PlayerJump.jumped);
            Assert.True(MaxY(p, "Player", 60) > 4);
            // Two seconds later the flag has cleared and the player stands at exactly y 0.
            p.Run("seconds 2");
            Assert.False(PlayerJump.jumped);
            Assert.Equal(0f, Pos("Player").y);
        }

        [Fact]
        public void JumpFlagClearsHalfASecondAfterTheButtonTouchOnly()
        {
            // (100, 100) lies outside the jump button's 200..400 by 150..300, so neither the flag
            // nor the texture changes.
            var p = Play.Start(Offline + LookPad + "frames 1\n" + Hold(100, 100, 0.1f));
            Assert.False(PlayerJump.jumped);
            Assert.Equal("off", Play.Get<GUITexture>("JumpButton").texture.name);
            // The flag and the on texture are still set 0.4 s after the button touch, and the flag
            // is clear at 0.5 s.
            p.Run(Jump + "seconds 0.4");
            Assert.True(PlayerJump.jumped);
            Assert.Equal("on", Play.Get<GUITexture>("JumpButton").texture.name);
            p.Run("seconds 0.1");
            Assert.False(PlayerJump.jumped);
        }

        [Fact]
        public void InTheAirNoSecondJumpAndAQuarterOfTheSteering()
        {
            // The second Jump, 20 frames in, lands while airborne and must add nothing. The move
            // pad is then held through the 60 sampled frames.
            var p = Play.Start(Offline + LookPad + "frames 1\n" + Jump + "frames 20\n" + Jump + "touch 100 190 began");
            float peak = MaxY(p, "Player", 60);
            // 20 up against 9.81 peaks at 10.19^2 / 19.62 = 5.3; forward at 4 x 0.9 x 0.25 in the air.
            Assert.InRange(peak, 5.1f, 5.4f);
            Assert.InRange(Pos("Player").z, 0.8f, 0.95f);
            p.Run("touch 100 190 ended\nseconds 2");
        }

        [Fact]
        public void WithoutALookPadTheTiltTurnsAndPitchesPastItsDeadZones()
        {
            // Yaw -(0.55 - 0.1) / 0.9 x 50 = -25 a second; pitch (0.8 - 0.6) / 0.4 x 25 = 12.5 up.
            var p = Play.Start(Offline + "object TouchPad\nframes 1\naccel -0.8,0.55,-0.5\nseconds 1");
            // -25 from 0 reads as 335. The 12.5-degree pitch up reads as 347.5, since looking up
            // is a negative x angle.
            Assert.Equal(335f, Play.Get<Transform>("Player").eulerAngles.y, 0);
            Assert.Equal(347.5f, Play.Get<Transform>("Cam").localEulerAngles.x, 0);
            // 0.2 is under tiltNegativeYAxis: -(0.4 - 0.2) / 0.4 x 25 = 12.5 down; 0.5 lies in the dead zone.
            p.Run("accel -0.2,0.05,-0.5\nseconds 1");
            // DeltaAngle maps both 0 and 360 to 0. One second of pitch down returns the camera to
            // level.
            Assert.Equal(0f, Mathf.DeltaAngle(0, Play.Get<Transform>("Cam").localEulerAngles.x), 0);
            p.Run("accel -0.5,0.05,-0.5\nseconds 1");
            Assert.Equal(0f, Mathf.DeltaAngle(0, Play.Get<Transform>("Cam").localEulerAngles.x), 0);
            // A y of 0.05 is inside the 0.1 yaw dead zone, so yaw stays at 335.
            Assert.Equal(335f, Play.Get<Transform>("Player").eulerAngles.y, 0);
        }

        /// <summary>
        /// CameraFollowExample and Pause share the camera object, and the pause texture is what
        /// click pause finds.
        /// </summary>
        const string PauseScene = "object Cam\nadd Cam CameraFollowExample\nadd Cam Pause\nset Cam Pause.pause asset:pause\nframes 1\n";

        [Fact]
        public void EscapeShowsThePauseMenuWhoseCameraButtonsSetTheSpeed()
        {
            var p = Play.Start(PauseScene + "key Escape\nframes 1");
            // The open menu draws six items, and closing it leaves one.
            Assert.Equal(6, GUI.LastFrame.Count);
            // Buttons are clicked by index; after #2 and then #3 twice, RotationSpeed is 30.
            p.Run("click #2\nframes 1\nclick #3\nframes 1\nclick #3\nframes 1");
            Assert.Equal(30f, Play.Get<CameraFollowExample>("Cam").RotationSpeed);
            p.Run("key Escape\nframes 1");
            Assert.Single(GUI.LastFrame);
        }

        [Fact]
        public void PauseButtonOpensTheMenuAndTheCornerButtonClosesIt()
        {
            var p = Play.Start(PauseScene + "click pause\nframes 2");
            Assert.Equal(6, GUI.LastFrame.Count);
            // #1 is the corner button that closes the menu again.
            p.Run("click #1\nframes 2");
            Assert.Single(GUI.LastFrame);
        }
    }
}
