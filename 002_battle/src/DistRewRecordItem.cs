/*
 * Holds synced reward-distribution entries and the per-chapter drop-and-apply records.
 * DistRewRecordItem is one reward entry, identified by its numeric item ID.
 * DropAndApplyRecordHolder keeps a SynDataListHolder of CopyItemDropAndApplyRecord items. After
 * each sync that reports a change, it rebuilds a lookup keyed by ChaterID, which getRecord reads.
 * getVersion reports the holder's sync version for the combined version JSON.
 */
using System.Collections.Generic;
    
    public class DistRewRecordItem: SynItem
    {
        private int itemID;
        private string roleName;
        private long captureTime;
        private string getType;
        
        public int ItemID
        {
            get
            {
                return itemID;
            }

            set
            {
                itemID = value;
            }
        }

        public string RoleName
        {
            get
            {
                return roleName;
            }

            set
            {
                roleName = value;
            }
        }

        public long CaptureTime
        {
            get
            {
                return captureTime;
            }

            set
            {
                captureTime = value;
            }
        }

        public string GetType
        {
            get
            {
                return getType;
            }

            set
            {
                getType = value;
            }
        }

        /// <summary>
        /// Derived from itemID rather than stored, so two entries with the same item ID share an
        /// Id; for example, itemID 1005 gives "1005".
        /// </summary>
        public string Id
        {
            get
            {

                return itemID.ToString();
            }
        }

    }

    public class DropAndApplyRecordHolder
    {
        private SynDataListHolder<CopyItemDropAndApplyRecord> dataListHolder = new SynDataListHolder<CopyItemDropAndApplyRecord>();

        private Dictionary<string, CopyItemDropAndApplyRecord> recordMap = new Dictionary<string, CopyItemDropAndApplyRecord>();


        public static DropAndApplyRecordHolder Instance
        {
            get
            {
                return SingletonPool.Get<DropAndApplyRecordHolder>();
            }
        }

        private List<CopyItemDropAndApplyRecord> getList()
        {
            return dataListHolder.getItemList();
        }

        public bool Syn(DataSyn.MsgDataSyn msgDataSyn)
        {
            // The lookup is rebuilt only when the underlying holder reports that this message
            // changed its list.
            bool isSyn = dataListHolder.Syn(msgDataSyn);

            if (isSyn)
            {
                // Cleared first so that records dropped by this sync also disappear from lookups.
                // A duplicate ChaterID in the synced list makes Add throw.
                recordMap.Clear();

                foreach (CopyItemDropAndApplyRecord record in getList())
                {
                    recordMap.Add(record.ChaterID, record);
                }
            }

            return isSyn;
        }

        public CopyItemDropAndApplyRecord getRecord(string key)
        {
            // Returns null for an unknown chapter key, and for every key before the first
            // successful sync.
            if (recordMap.Count == 0 || !recordMap.ContainsKey(key))
            {
                return null;
            }
            return recordMap[key];
        }

        public int getVersion()
        {
            return dataListHolder.getVersion();
        }
    }
