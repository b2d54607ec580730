/*
 * Three operations; DoNothing is 0, so an unset value reads as DoNothing.
 */
namespace FixLayer
{
    internal enum OprationType
    {
        DoNothing,
        Open,
        Close,
    }
}
