/*
 * Declares an empty class with only a parameterless constructor and no state.
 */
namespace Beaver.Common.DropBox
{
    public class DropBox
    {
        public DropBox() { }        
    }    
}
