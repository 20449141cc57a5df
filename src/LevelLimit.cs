/*
 * Provides a lazily created single instance of LevelLimit; Init accepts a JSON reader but does
 * nothing with it.
 */
using LitJson;

public class LevelLimit
{
    private LevelLimit()
    {

    }

    private static LevelLimit mInstance;
    public static LevelLimit Instance
    {
        get
        {
            if (mInstance == null)
                mInstance = new LevelLimit();
            return mInstance;
        }
    }

    public void Init(JsonReader reader)
    {
    }
}
