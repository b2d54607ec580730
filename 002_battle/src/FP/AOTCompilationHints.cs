/*
 * Declares an empty class in the FP namespace with no members.
 */
namespace FP
{


public class AOTCompilationHints
{
}
    

}
