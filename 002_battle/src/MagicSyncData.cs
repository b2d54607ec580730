/*
 * Read-only holder for one magic item's sync fields: a string id, model id, level and experience,
 * which default to null or 0.
 */
using System;

class MagicSyncData
{
    String id = null;
    int modelId = 0;
    int magicLevel = 0;
    int magicExp = 0;

    public MagicSyncData()
    {
    }

    public string Id
    {
        get
        {
            return id;
        }
    }

    public int ModelId
    {
        get
        {
            return modelId;
        }
    }

    public int MagicLevel
    {
        get
        {
            return magicLevel;
        }
    }

    public int MagicExp
    {
        get
        {
            return magicExp;
        }
    }
}
