/// <summary>
/// The state that the scenes share. There is one instance for the whole run, so it is kept across
/// scene loads, and each scene resets what it counts in its Start.
/// </summary>
public class GameManager {

	public static readonly GameManager Instance = new GameManager();

	public int AllSet, SelectedShake, Shake, GamePlay, PreGamePlay;
	public bool BreadCheck, CallOnce, StoveOn;
}
