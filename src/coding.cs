/// <summary>
/// The level the player picked, 1 to 9; the race scene's scripts read it and the Next button raises
/// it.
/// </summary>
public class coding
{
    public static int levelClicked;
}
