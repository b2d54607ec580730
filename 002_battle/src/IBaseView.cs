/// <summary>
/// A view of the FRP view layer (IBaseViewCloseable: a view that is also closeable).
/// </summary>
interface IBaseView
{
}
