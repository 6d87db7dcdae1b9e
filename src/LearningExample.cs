/*
 * Pairs one HTML tag text with its CSS text and list position, and counts the tag's attributes
 * once when built; OutputText stays settable so a learned program's result can be stored later.
 */
namespace HtmlToCss
{
    internal class LearningExample
    {
        public int NumAttributes { get; }

        public string InputText { get; }

        public string OutputText { get; set; }

        public int Index { get; }

        public LearningExample(string inputText, string outputText, int index)
        {
            // For example, img src="a" alt="b" counts 2, and an "=" inside a quoted value adds one
            // more.
            this.NumAttributes = this.CountAttributes(inputText);
            this.InputText = inputText;
            this.OutputText = outputText;
            this.Index = index;
        }

        private int CountAttributes(string str)
        {
            var numAttributes = 0;
            // Starts at -1 so the first search begins at index 0, also for an empty text; each "="
            // counts as one attribute.
            var index = -1;
            do
            {
                index = str.IndexOf('=', index + 1);
                if (index != -1)
                {
                    numAttributes++;
                }
            }
            while (index != -1);

            return numAttributes;
        }
    }
}
