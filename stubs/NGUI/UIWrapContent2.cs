// Stand-in for the UI library's UIWrapContent2: the wrapping content under the name the list screens use.
public class UIWrapContent2 : UIWrapContent
{
}
