/*
 * Combines Base with IManager and adds no members of its own.
 */
namespace GameFramework {
    public class Manager : Base, IManager {
    }
}
