/*
 * Holds group-secret view state outside any view: a lazily created singleton with a to-battle
 * flag, a placeholder enemy built from only a config ID, and a single update callback. Two
 * SecretBaseInfoSynData subclasses report fixed view types and IDs.
 */
using System.Collections.Generic;

public class GroupSecretViewDataMgr
{
    private static GroupSecretViewDataMgr _instance;
    private ViewDataMonitor _monitor;
    private bool toBattle;
    public SecretBaseInfoSynDataForTagEmptyEnemy emptyEnemy;

    public void GenEmptyEnemy(int cfgId)
    {
        emptyEnemy = new SecretBaseInfoSynDataForTagEmptyEnemy(cfgId);
    }

    public void ClearEmptyEnemy()
    {
        emptyEnemy = null;
    }

    public bool ToBattle
    {
        get { return toBattle; }
        set { this.toBattle = value; }
    }

    public static GroupSecretViewDataMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GroupSecretViewDataMgr();
            }

            return _instance;
        }
    }

    public void Register(System.Action updateFunc)
    {
        // Each call builds a new monitor, so only the most recently registered callback is kept.
        _monitor = new ViewDataMonitor();
        _monitor.regAction(updateFunc);
    }

    public void Fire()
    {
        // Firing before any Register does nothing.
        if (_monitor == null)
        {
            return;
        }

        _monitor.fireUpdate();
    }

    public List<DefendRecord> GetRecordDatas()
    {
        return GroupSecretDefendRecordDataHolder.Instance.GetRecordList();
    }
}

public class SecretBaseInfoSynDataForTagMain : SecretBaseInfoSynData
{
    public override GroupSecretViewType ViewType
    {
        get { return GroupSecretViewType.Main; }
    }

    public override string Id
    {
        get { return "000"; }
    }
}

public class SecretBaseInfoSynDataForTagEmptyEnemy : SecretBaseInfoSynData
{
    //一个空敌人，只有cfgId是真实数据，用于查看显示某个敌人具体信息。进入的时候只有cfgId是确定的，其他数据都没有被填上
    public SecretBaseInfoSynDataForTagEmptyEnemy(int cfgId)
    {
        this.cfgId = cfgId;
    }

    public override GroupSecretViewType ViewType
    {
        get { return GroupSecretViewType.EnemyEmpty; }
    }

    public override string Id
    {
        get { return "001"; }
    }
}
