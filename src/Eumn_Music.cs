/// <summary>
/// UI sound ids of the task screens (49 Button_UI, 55 RewardButton_UI).
/// </summary>
public enum Eumn_Music
{
    Btn_SpriteBtn = 49,
    Btn_GetCardAward = 55
}
