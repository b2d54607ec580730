/*
 * Scene loading event and delegate, and red point sync kinds with NONE as 0.
 */
namespace InterLayer
{
    public enum LoadSceneEvent
    {
        startToLoad,
    }

    public enum RedPointDataSyncType
    {
        NONE,
        ADD,
        DEL,
    }

    public delegate float SceneLoadingEvent();
}
