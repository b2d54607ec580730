/*
 * Exposes a privilege description string.
 */
using UnityEngine;

public interface IFightUpPrivilegeData 
{
    string Desc { get; }
}
