/// <summary>
/// One user agreement row with an id, a title and content text.
/// </summary>
public class UserAgreement
{
	/// <summary>Id***</summary>
	public readonly string id;

	public readonly string title;

	public readonly string content;
}
