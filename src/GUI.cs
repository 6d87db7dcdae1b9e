namespace HtmlToCss
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Windows.Forms;
    using Microsoft.ProgramSynthesis.DslLibrary.EntityDetectors;
    using Microsoft.ProgramSynthesis.Transformation.Text;
    using Microsoft.ProgramSynthesis.Transformation.Text.Semantics;

    public partial class GUI : Form
    {
        private ArrayList inputExamples;
        private ArrayList outputExamples;

        private int prevInputExamplesCount;
        private int prevOutputExamplesCount;

        /// <summary>
        /// Set while LearnProgram runs so the CSS box's TextChanged, raised by its own AppendText
        /// calls, does not rebuild examples and learn again recursively.
        /// </summary>
        private bool isRunningProgram;

        // The cost of the program at the previous update step
        private double prevCost;

        // Defines whether the given ArrayList built by BuildExamplesArrayList is for HTML or CSS
        private enum ExampleType { HTML, CSS };

        public GUI()
        {
            this.InitializeComponent();
        }

        private void HtmlInputBox_TextChanged(object sender, EventArgs e)
        {
            this.inputExamples = this.BuildExamplesArrayList(this.HtmlInputBox, ExampleType.HTML);

            // Learning reruns only when the number of parsed examples changes, so edits inside an
            // existing tag do not trigger a new program.
            if (this.inputExamples.Count != this.prevInputExamplesCount)
            {
                this.LearnProgram();
                this.prevInputExamplesCount = this.inputExamples.Count;
            }
        }

        private void CssOutputBox_TextChanged(object sender, EventArgs e)
        {
            // Text appended by LearnProgram is counted by LearnProgram itself; here it would raise
            // the output count and learn again.
            if (this.isRunningProgram)
            {
                return;
            }

            this.outputExamples = this.BuildExamplesArrayList(this.CssOutputBox, ExampleType.CSS);

            // Update the program whenever one CSS output is added
            if (this.outputExamples.Count != this.prevOutputExamplesCount)
            {
                this.LearnProgram();
                this.prevOutputExamplesCount = this.outputExamples.Count;
            }
        }

        /**
         * Splits the raw HTML or CSS text into trimmed example strings, one per tag or
         * rule block, and puts them into an ArrayList of strings.
         */
        private ArrayList BuildExamplesArrayList(TextBox inputTextBox, ExampleType mode)
        {
            var examples = new ArrayList();

            var text = inputTextBox.Text;

            char firstChar, secondChar;

            // Determine the characters to search for in a given example of either HTML or CSS
            if (mode == ExampleType.HTML)
            {
                firstChar = '<';
                secondChar = '>';
            }
            else
            {
                firstChar = '{';
                secondChar = '}';
            }

            // Starts at -1 so the first search begins at index 0; it always holds the closing
            // bracket of the last block read.
            int closeIndex = -1;

            // Iterate through the index of every bracket that starts a new section, and
            // add the text up to the following closing bracket to the list of examples
            do
            {
                try
                {
                    int openIndex = -1;
                    if (mode == ExampleType.HTML)
                    {
                        openIndex = text.IndexOf(firstChar, closeIndex + 1);
                    }
                    else
                    {
                        // CSS blocks are taken back to back: each block starts right after the
                        // previous closing brace, so any selector text before the brace is part of
                        // it.
                        openIndex = closeIndex + 1;
                    }

                    if (openIndex == -1)
                    {
                        break;
                    }

                    // The search starts one past the opening bracket, so for HTML it never matches
                    // the same character as the opener.
                    closeIndex = text.IndexOf(secondChar, openIndex + 1);
                    if (closeIndex == -1)
                    {
                        break;
                    }

                    // Ignore closing HTML tags
                    if (mode == ExampleType.HTML && text.Substring(openIndex, 2).Equals("</"))
                    {
                        continue;
                    }

                    // Ignore leading bracket for HTML but not for CSS
                    int adjOpenIndex = (mode == ExampleType.HTML) ? openIndex + 1 : openIndex;

                    // For HTML the span drops the leading "<" but keeps the closing ">", e.g. "<a
                    // href=x>" gives "a href=x>".
                    var inputString = text.Substring(adjOpenIndex, closeIndex - adjOpenIndex + 1);

                    // Ignore HTML content blocks based on index of < inside the tag
                    if (mode == ExampleType.HTML && inputString.IndexOf('<') != -1)
                    {
                        continue;
                    }

                    // Ignore empty blocks of CSS, signified by their lack of curly brackets
                    if (mode == ExampleType.CSS && inputString.IndexOf(firstChar) == -1)
                    {
                        continue;
                    }

                    // CSS examples lose every space, so the learned output and later results carry
                    // no spaces either.
                    examples.Add(this.TrimWhiteSpace(inputString, mode == ExampleType.CSS));
                }
                catch (ArgumentOutOfRangeException)
                {
                    break;
                }
            }
            while (closeIndex < text.Length - 1);

            return examples;
        }

        private string TrimWhiteSpace(string str, bool removeAllSpace = false)
        {
            var newStr = str;

            if (removeAllSpace)
            {
                newStr = newStr.Replace(" ", "");
            }
            else
            {
                // Collapse double spaces into single spaces
                newStr = newStr.Replace("  ", " ");
            }

            // Runs after the space handling, so for HTML a line break next to a space can leave a
            // double space.
            newStr = newStr.Replace("\r\n", " ");

            return newStr.Trim();
        }

        /**
         * Builds learning examples from the current HTML and CSS examples, then, for each
         * number of attributes, learns a program from the paired examples with that number
         * of attributes and runs it on the unpaired HTML examples, appending the results
         * to the CSS Output Box.
         */
        private void LearnProgram()
        {
            this.isRunningProgram = true;
            var cost = 0.0;

            var maxLearningExampleIndex = 0;

            if (this.inputExamples != null && this.outputExamples != null)
            {
                // Only the first min(input, output) examples form pairs; the HTML examples past
                // that index are the ones the learned programs fill in.
                maxLearningExampleIndex = Math.Min(this.inputExamples.Count, this.outputExamples.Count);
            }

            if (maxLearningExampleIndex == 0)
            {
                this.isRunningProgram = false;
                return;
            }

            // Has one entry per HTML example; entries without a CSS counterpart start with an
            // empty output.
            var learningExamples = new LearningExample[this.inputExamples.Count];

            for (var i = 0; i < this.inputExamples.Count; i++)
            {
                if (this.outputExamples == null || (i > this.outputExamples.Count - 1))
                {
                    learningExamples[i] = new LearningExample(this.inputExamples[i].ToString(), string.Empty, i);
                }
                else
                {
                    learningExamples[i] = new LearningExample(this.inputExamples[i].ToString(), this.outputExamples[i].ToString(), i);
                }
            }

            var numExampleAttributes = 0;
            var totalNumLearningExamples = 0;
            // One session per attribute count, starting at zero and stepping up until every
            // example has been counted once, either as training or as a target.
            do
            {
                // Try to synthesize a new program from the examples
                var session = new Session();

                var examples = new Example[maxLearningExampleIndex];
                var numUsableExamples = 0;
                for (var i = 0; i < maxLearningExampleIndex; i++)
                {
                    var example = learningExamples[i];

                    // Only learn from examples with an equal number of attributes
                    if (example.NumAttributes == numExampleAttributes)
                    {
                        // Training and target examples together add to this counter, which is what
                        // ends the loop.
                        totalNumLearningExamples++;
                        numUsableExamples++;
                        examples[i] = new Example(new InputRow(example.InputText), example.OutputText);
                    }
                }

                Microsoft.ProgramSynthesis.Transformation.Text.Program program = null;

                // Only allow a program to be run if there is at least one example of trainable HTML
                if (numUsableExamples > 0)
                {
                    // Packs the non-null slots in order, since the array above has gaps wherever
                    // the attribute count differed.
                    var constrainedExamples = new Example[numUsableExamples];
                    var exampleIndex = 0;
                    for (var i = 0; i < examples.Length; i++)
                    {
                        if (examples[i] != null)
                        {
                            constrainedExamples[exampleIndex++] = examples[i];
                        }
                    }

                    session.Constraints.Add(constrainedExamples);
                    program = session.Learn();
                    if (program != null)
                    {
                        // Subtract the score of the program from the main program cost
                        cost -= program.Score;
                    }
                }

                // Now that the program has been defined, run it on all other HTML in the box
                for (var i = maxLearningExampleIndex; i < this.inputExamples.Count; i++)
                {
                    var example = learningExamples[i];

                    // But only run the program on examples with an equal number of attributes as the main program was tested on
                    if (example.NumAttributes == numExampleAttributes)
                    {
                        totalNumLearningExamples++;

                        // make sure the program isn't null
                        if (program != null)
                        {
                            var resulting = program.Run(new InputRow(learningExamples[i].InputText));
                            if (resulting != null)
                            {
                                learningExamples[i].OutputText = resulting.ToString();
                            }
                        }
                    }
                }

                numExampleAttributes++;
            }
            while (totalNumLearningExamples < learningExamples.Length);

            // Negative or zero change is shown in green and a rise in red; prevCost begins at 0
            // for the first run.
            var costChange = cost - this.prevCost;

            var costChangeString = string.Empty;

            if (costChange > 0)
            {
                this.ProgramLabel.ForeColor = Color.Red;
                costChangeString = " (+" + Math.Round(costChange, 2) + ")";
            }
            else
            {
                this.ProgramLabel.ForeColor = Color.Green;
                if (costChange == 0)
                {
                    costChangeString = " (+/-" + Math.Round(costChange, 2) + ")";
                }
                else
                {
                    costChangeString = " (" + Math.Round(costChange, 2) + ")";
                }
            }

            this.ProgramLabel.Text = "Program cost: " + Math.Round(cost, 2) + costChangeString;
            this.prevCost = cost;

            // Results are appended below the existing text, in the order of their tags, since CSS
            // blocks pair with HTML examples by position.
            for (var i = maxLearningExampleIndex; i < this.inputExamples.Count; i++)
            {
                var cssOutputString = learningExamples[i].OutputText;

                // A tag without a result ends the appended rules, so no later rule takes its position.
                if (string.IsNullOrEmpty(cssOutputString))
                {
                    break;
                }

                this.CssOutputBox.AppendText("\r\n" + cssOutputString);
            }

            // The appended rules now pair with their tags, so a later run does not append them again.
            this.outputExamples = this.BuildExamplesArrayList(this.CssOutputBox, ExampleType.CSS);
            this.prevOutputExamplesCount = this.outputExamples.Count;

            this.isRunningProgram = false;
        }
    }
}
