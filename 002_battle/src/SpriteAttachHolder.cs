/*
 * Keeps the server-synced sprite attachment records on the client, one SpriteAttachSyn per hero,
 * matched by owner id. Syn passes incoming data to the list holder and raises a UI event so views
 * can refresh. Both lookups find the hero's record and then the item by attachment id. Holding a
 * record counts as unlocked, and GetSpriteAttachItem falls back to a placeholder built by
 * SpriteAttachUtil.GetUnlockItem when there is no record.
 */
using System.Collections.Generic;
using DataSyn;

public class SpriteAttachHolder
{
    SynDataListHolder<SpriteAttachSyn> holder = new SynDataListHolder<SpriteAttachSyn>();

    public static SpriteAttachHolder Instance
    {
        // A shared instance comes from SingletonPool.
        get { return SingletonPool.Get<SpriteAttachHolder>(); }
    }

    public bool Syn(MsgDataSyn datas)
    {
        bool result = holder.Syn(datas);
        // The event is raised whether or not holder.Syn reported success.
        UIEventSystem.UIEventMgr.Raise(SpriteAttachToLogicEvent.ServerSynData.ToString());
        return result;
    }

    public SpriteAttachItem GetSpriteAttachItem(string heroUUid, int attachId)
    {
        List<SpriteAttachSyn> synList = holder.getItemList();
        // Takes the first record whose OwnerId equals the hero UUID.
        SpriteAttachSyn syn = synList.Find(arg => { return arg.OwnerId.Equals(heroUUid); });

        if (syn == null)
        {
            //还未解锁
            return SpriteAttachUtil.GetUnlockItem(attachId);
        }
        if (syn.Items == null)
        {
            //还未解锁
            return SpriteAttachUtil.GetUnlockItem(attachId);
        }

        SpriteAttachItem item = syn.Items.Find(arg => { return arg.SpriteAttachId == attachId; });
        if (item == null)
        {
            return SpriteAttachUtil.GetUnlockItem(attachId);
        }
        return item;
    }

    public bool HasSpriteAttachItemUnlock(string heroUUid, int attachId)
    {
        List<SpriteAttachSyn> synList = holder.getItemList();
        SpriteAttachSyn syn = synList.Find(arg => { return arg.OwnerId.Equals(heroUUid); });

        // Only the presence of a record counts; its level and exp are not checked.
        if (syn == null || syn.Items == null)
        {
            return false;
        }
        SpriteAttachItem item = syn.Items.Find(arg => { return arg.SpriteAttachId == attachId; });
        if(item == null)
        {
            return false;
        }
        return true;
    }
}
