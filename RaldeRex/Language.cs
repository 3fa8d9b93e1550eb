/*
 * Declares an internal class with no state, whose constructor does nothing.
 */
namespace RaldeRex {
    
    internal class Language {
        
        public Language() {
        }
    }
}
