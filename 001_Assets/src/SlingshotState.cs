//The slingshot's states are ints: idle is the one LoadCharacter sets
public class SlingshotState {
	public const int idle = 0;
}
