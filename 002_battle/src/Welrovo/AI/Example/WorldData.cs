/*
 * Example world data class in Welrovo.AI.Example; its body declares nothing.
 */
using UnityEngine;

namespace Welrovo.AI.Example
{
    public class WorldData
    {

    }
}
