    
    
/// <summary>
/// Holds one daily task row from a table. The view orders rows by Sort on ties and treats Count as
/// the target to reach. It also formats Title with Count, and jumps via GoToType when the row can't
/// be claimed.
/// </summary>
public class ActivityDailyTypeSubCfg {
	
	private int parentId;
	private int sort;
	private int id;
	private GoToType goToType;
	private int count;
	private string giftId;
	private string title;
	private string endTimeStr;
	private string startTimeStr;

	public int ParentId {
		get {
			return parentId;
		}
	}

	public int Sort {
		get {
			return sort;
		}
	}

	public int Id {
		get {
			return id;
		}
	}

	public GoToType GoToType {
		get {
			return goToType;
		}
	}

	public int Count {
		get {
			return count;
		}
	}

	public string GiftId {
		get {
			return giftId;
		}
	}

	public string Title {
		get {
			return title;
		}
	}

	public string StartTimeStr {
		get {
			return startTimeStr;
		}
	}

	public string EndTimeStr {
		get {
			return endTimeStr;
		}
	}
}
