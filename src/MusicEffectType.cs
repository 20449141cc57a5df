namespace SqmDll
{
    /// <summary>
    /// UI sound ids of the main-line task screens (49 Button_UI, 54 Open_UI).
    /// </summary>
    public enum MusicEffectType
    {
        ButtonPlay = 49,
        UIOpen = 54
    }
}
