// Stand-in for the UI library's UISpriteData: one sprite's name and rectangle within an atlas.
public class UISpriteData
{
	public string name = "Sprite";
	public int x = 0;
	public int y = 0;
	public int width = 0;
	public int height = 0;
}
