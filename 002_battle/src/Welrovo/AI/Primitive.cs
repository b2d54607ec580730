/*
 * Delegate type mapping an Actor to a State for AI primitives.
 */
namespace Welrovo.AI
{
    public delegate State Primitive(Actor actor);
}
