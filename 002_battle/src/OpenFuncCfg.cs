/*
 * Config entry type whose only exposed value is the read-only IsOpen string.
 */
using UnityEngine;
public class OpenFuncCfg
{
    private string isopen;
    public string IsOpen
    {
        get { return isopen; }
    }
}
