// Stand-in for AutoCAD's command line (AutoCAD itself can't be had here): messages are recorded
// and printed; prompts take their answers from a queue that the caller fills, and are cancelled
// when it is empty.
using System;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.EditorInput
{
    public enum PromptStatus
    {
        OK,
        Cancel,
        Error
    }

    public class PromptResult
    {
        public PromptStatus Status { get; set; }
        public string StringResult { get; set; }
    }

    public class PromptIntegerResult : PromptResult
    {
        public int Value { get; set; }
    }

    public class Editor
    {
        /// <summary>Every message written to the command line, in order.</summary>
        public List<string> Messages { get; } = new List<string>();

        /// <summary>What the user types at the next prompts.</summary>
        public Queue<string> Answers { get; } = new Queue<string>();

        public void WriteMessage(string message)
        {
            Messages.Add(message);
            Console.WriteLine("[AutoCAD] " + message.TrimEnd('\n'));
        }

        public PromptResult GetKeywords(string message, params string[] keywords)
        {
            WriteMessage(message + " [" + string.Join("/", keywords) + "]\n");
            if (Answers.Count == 0)
                return new PromptResult { Status = PromptStatus.Cancel };
            string answer = Answers.Dequeue();
            return new PromptResult { Status = PromptStatus.OK, StringResult = answer };
        }

        public PromptIntegerResult GetInteger(string message)
        {
            WriteMessage(message + "\n");
            int value;
            if (Answers.Count == 0 || !int.TryParse(Answers.Dequeue(), out value))
                return new PromptIntegerResult { Status = PromptStatus.Cancel };
            return new PromptIntegerResult { Status = PromptStatus.OK, Value = value };
        }
    }
}
