/// <summary>
/// Data carried across the loading of a single-player mode: the card slots answered while
/// leaving the garage (backBtnEvent).
/// </summary>
public class LoadingAloneData
{
    public static System.Collections.ArrayList cardKuangList;
}
