/// <summary>
/// The direction ek fades its audio: In from silence to full volume, Out from full volume to silence.
/// </summary>
public enum Fade
{
	In,
	Out,
}
