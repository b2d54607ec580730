using UnityEngine;

/// <summary>
/// Title 章节和前缀的关系 
/// </summary>
public class RoleTitleRelation
{
    
}
