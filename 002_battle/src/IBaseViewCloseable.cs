/*
 * Combines IBaseView and ICloseableView into one internal interface, adding no members.
 */
using FRP;

interface IBaseViewCloseable : IBaseView, ICloseableView
{

}
