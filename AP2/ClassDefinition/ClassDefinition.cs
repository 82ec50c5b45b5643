/*
 * Two plain classes: one empty, one holding two public, unassigned fields.
 */
using MidaNo;


namespace ClassDefinition
{
    class ClassDefinition
    {
        public ClassDefinition() { }
    }
    public class AnotherTab
    {
        public Multilangue tekstyopisow;
        public SQL sq;
        
    }



}
