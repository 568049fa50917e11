using System;

namespace GraphTool
{
    public enum GraphOperation
    {
        Auto,
    }

    /// <summary>
    /// A member shown as a node of the data graph, with its note and how it was added.
    /// </summary>
    public class GraphNodeAttribute : Attribute
    {
        public string Note { get; }
        public GraphOperation Operation { get; }

        public GraphNodeAttribute(string note, GraphOperation operation)
        {
            Note = note;
            Operation = operation;
        }
    }

    public class GraphColorAttribute : Attribute
    {
        public int R { get; }
        public int G { get; }
        public int B { get; }

        public GraphColorAttribute(int r, int g, int b)
        {
            R = r;
            G = g;
            B = b;
        }
    }
}
