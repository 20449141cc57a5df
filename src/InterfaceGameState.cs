/// <summary>
/// Called by NetWorkTool.IsGameState for the GameStage of a timed network game.
/// </summary>
public interface InterfaceGameState
{
    void NOGame();

    void GameNOStart();

    void GameCenter();

    void GameOver();
}
