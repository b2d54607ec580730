/*
 * Holds one hero's synced attachments; Id returns OwnerId, so owner and record key match. A null
 * Items list counts as nothing unlocked.
 */
using System.Collections.Generic;
using DataSyn;

public class SpriteAttachSyn : SynItem
{
    private string ownerId;

    public string OwnerId
    {
        get { return ownerId; }
        set { ownerId = value; }
    }
    private List<SpriteAttachItem> items;

    public List<SpriteAttachItem> Items
    {
        get { return items; }
        set { items = value; }
    }

    public string Id
    {
        get { return ownerId; }
    }
}
