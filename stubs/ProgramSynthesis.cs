// Stands in for the package Microsoft.ProgramSynthesis (Transformation.Text), which no registry here
// serves. Only what src/GUI.cs calls is written: a program is a sequence of constant texts and words
// of the input, learned from input and output examples.

// GUI.cs imports this namespace and uses nothing from it.
namespace Microsoft.ProgramSynthesis.DslLibrary.EntityDetectors
{
}

namespace Microsoft.ProgramSynthesis.Transformation.Text.Semantics
{
    public class InputRow
    {
        public InputRow(string text)
        {
            this.Text = text;
        }

        public string Text { get; }
    }
}

namespace Microsoft.ProgramSynthesis.Transformation.Text
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using Microsoft.ProgramSynthesis.Transformation.Text.Semantics;

    public class Example
    {
        public Example(InputRow input, object output)
        {
            this.Input = input;
            this.Output = output;
        }

        public InputRow Input { get; }

        public object Output { get; }
    }

    public class ExampleConstraints
    {
        internal List<Example> Examples { get; } = new List<Example>();

        public void Add(IEnumerable<Example> examples)
        {
            this.Examples.AddRange(examples);
        }
    }

    public class Session
    {
        public ExampleConstraints Constraints { get; } = new ExampleConstraints();

        /// <summary>
        /// Splits the first example's output into constants and the input words that stand whole in
        /// it, and returns the first split that gives every example's output, or null.
        /// </summary>
        public Program Learn()
        {
            var examples = this.Constraints.Examples;
            if (examples.Count == 0)
            {
                return null;
            }

            // The capturing group keeps the words: they stand at the odd indices, the text between
            // them at the even ones.
            var pieces = Regex.Split(Convert.ToString(examples[0].Output), "(" + Program.WordPattern + ")");
            return this.Search(pieces, 0, new List<object>(), Program.Words(examples[0].Input.Text));
        }

        private Program Search(string[] pieces, int at, List<object> parts, List<string> words)
        {
            if (at == pieces.Length)
            {
                var program = new Program(parts);
                return this.Constraints.Examples.All(e => Equals(program.Run(e.Input), Convert.ToString(e.Output))) ? program : null;
            }

            // A word of the output is tried as each input word equal to it, and last as a constant.
            var options = new List<object>();
            for (var k = 0; at % 2 == 1 && k < words.Count; k++)
            {
                if (words[k] == pieces[at])
                {
                    options.Add(k);
                }
            }

            options.Add(pieces[at]);
            foreach (var option in options)
            {
                parts.Add(option);
                var program = this.Search(pieces, at + 1, parts, words);
                parts.RemoveAt(parts.Count - 1);
                if (program != null)
                {
                    return program;
                }
            }

            return null;
        }
    }

    public class Program
    {
        internal const string WordPattern = @"[\p{L}\p{Nd}_-]+";

        // Each part is a constant string or the int index of an input word.
        private readonly List<object> parts = new List<object>();

        internal Program(IEnumerable<object> parts)
        {
            foreach (var part in parts)
            {
                // Neighbouring constants are one part, so the score counts what the program does.
                if (part is string text && this.parts.Count > 0 && this.parts[this.parts.Count - 1] is string last)
                {
                    this.parts[this.parts.Count - 1] = last + text;
                }
                else if (!string.Empty.Equals(part))
                {
                    this.parts.Add(part);
                }
            }

            this.Score = -this.parts.Count;
        }

        public double Score { get; }

        public object Run(InputRow input)
        {
            var words = Words(input.Text);
            var output = new StringBuilder();
            foreach (var part in this.parts)
            {
                if (part is int k)
                {
                    if (k >= words.Count)
                    {
                        return null;
                    }

                    output.Append(words[k]);
                }
                else
                {
                    output.Append(part);
                }
            }

            return output.ToString();
        }

        internal static List<string> Words(string text)
        {
            return Regex.Matches(text, WordPattern).Cast<Match>().Select(m => m.Value).ToList();
        }
    }
}
