using System.Collections.Generic;

/// <summary>
/// The game's texts by ID, from the Language table (Init is called when the table is loaded).
/// An unknown ID gives an empty text.
/// </summary>
public class LanguageManager
{
    private static LanguageManager s_Instance;

    public static LanguageManager sharedLanguageManager
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new LanguageManager();
            }
            return s_Instance;
        }
    }

    private Dictionary<string, string> texts = new Dictionary<string, string>();

    public void Init(ModelLanguageConfig config)
    {
        texts.Clear();
        if (config == null || config.Language == null)
        {
            return;
        }
        foreach (Modellanguage item in config.Language)
        {
            if (item != null && item.ID != null)
            {
                texts[item.ID] = item.Text;
            }
        }
    }

    public string GetTextById(string id)
    {
        string text;
        if (id != null && texts.TryGetValue(id, out text))
        {
            return text;
        }
        return string.Empty;
    }

    public string GetTextById(int id)
    {
        return GetTextById(id.ToString());
    }
}
