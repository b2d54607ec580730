/*
 * An empty class with only a default constructor.
 */
namespace Interpreter
{
	public class Selector {


		
		public Selector ()
		{
		}
	}
}
