/// <summary>
/// The player's progress, shared by the whole game through Instance.
/// </summary>
public class PlayerInfo{
    public static readonly PlayerInfo Instance = new PlayerInfo();

    public bool tutorialCompleted;
}
