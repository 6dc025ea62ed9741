/// <summary>
/// Holds one static integer, which Program.Build leaves untouched.
/// </summary>
public class GameManager {

	public static int ContadorPiezas;
}
