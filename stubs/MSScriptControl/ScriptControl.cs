// Stand-in for the COM ScriptControl (MSScriptControl), which can't be had here.
// Only the members the program calls are declared; evaluation comes with the calculation tab.
using System;

namespace MSScriptControl
{
    public interface ScriptControl
    {
        string Language { get; set; }
        void AddCode(string code);
        object Eval(string expression);
    }

    public class ScriptControlClass : ScriptControl
    {
        public string Language { get; set; }

        public void AddCode(string code)
        {
            throw new NotImplementedException();
        }

        public object Eval(string expression)
        {
            throw new NotImplementedException();
        }
    }
}
