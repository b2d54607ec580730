/*
 * Query contract for a fetter: ID, active flag, level, name, attribute and next-level
 * descriptions, type, and whether its level is full.
 */
using UnityEngine;

public interface IBaseFetter
{
    int FetterId();
    bool IsActive();
    int FetterLv();
    string FetterName();
    string FetterAttrDesc();
    FetterType GetFetterType();
    string NextFetterDesc();
    bool IsFullLv();
}
