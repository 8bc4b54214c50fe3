// The host's part, what Unity does when the scene starts: it creates the game's context.
public class Program {
	
	public static void Main() {
		new GameContext();
	}
}
