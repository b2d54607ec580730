/*
 * Static helper whose GetObj builds a new T with its parameterless constructor on each call.
 */
namespace EvleTra{
public class ObjPoolTool<T> where T:NoParaConstructor,new()
{
	public static T GetObj()//这里可能会用到反射
	{
		return new T();
	}
	
	public static void ReclaimObj(T val)
    {
    }
}
}
