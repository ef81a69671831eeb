// Stand-in for the Facebook SDK's result of a request: the text answered and the error, if any.
public class FBResult
{
	public string Text { get; private set; }
	public string Error { get; private set; }

	public FBResult(string text, string error)
	{
		Text = text;
		Error = error;
	}

	public override string ToString()
	{
		return Error != null ? "error: " + Error : Text;
	}
}
