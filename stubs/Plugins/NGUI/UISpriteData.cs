// Stands in for the NGUI UI toolkit: UISpriteData, one sprite's place and size in an atlas.
public class UISpriteData
{
    public string name = "Sprite";
    public int width = 0;
    public int height = 0;
}
