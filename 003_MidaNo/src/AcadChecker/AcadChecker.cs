using System;

namespace AcadChecker
{
    /// <summary>
    /// Looks for AutoCAD installations that the assistant is not yet integrated with.
    /// </summary>
    public class AcadChecker
    {
        public bool InstaledNewPrograms()
        {
            throw new NotImplementedException();
        }
    }
}
