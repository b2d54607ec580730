/// <summary>
/// Holds one chat name-list entry with its UserId, unread count and update time.
/// </summary>
public class PartNameInfo
{
	public string Name { get; set; }

	public string UserId { get; set; }

	public int UnreadMsgCount { get; set; }

	public long UpdateTime { get; set; }
}
