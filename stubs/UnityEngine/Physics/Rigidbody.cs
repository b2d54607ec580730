// Stand-in for UnityEngine.Rigidbody (the Unity engine is not on this machine): a physics body, which the game
// only adds and removes; no physics is simulated.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
    }
}
