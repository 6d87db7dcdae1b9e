/*
 * Tests how the window learns CSS rules from tags that have a typed rule and appends rules for the
 * later tags. Each test sets the HTML box, then the CSS box, and reads back the CSS text and the
 * cost label. The tests check which tags and blocks count as examples, and that rules appended
 * earlier are not appended twice.
 */
namespace HtmlToCss.Tests
{
    using System.Drawing;
    using System.Windows.Forms;
    using Xunit;

    // Drives the window through its named controls; setting Text raises TextChanged as typing does.
    public class GuiTests
    {
        /// <summary>
        /// xUnit builds a new instance for each fact, so every test starts with an empty window.
        /// </summary>
        private readonly GUI gui = new GUI();

        private string Css => this.gui.Controls["CssOutputBox"].Text;

        private Control Label => this.gui.Controls["ProgramLabel"];

        private void Type(string html, string css)
        {
            this.gui.Controls["HtmlInputBox"].Text = html;
            this.gui.Controls["CssOutputBox"].Text = css;
        }

        [Fact]
        public void LearnsFromThePairedTagAndFillsTheUnpairedOne()
        {
            // Only the first div has a rule, so the second div's rule is built from its own words,
            // footer and narrow.
            this.Type("<div id=\"header\" class=\"wide\">\r\n<div id=\"footer\" class=\"narrow\">", "#header{width:wide;}");

            Assert.Equal("#header{width:wide;}\r\n#footer{width:narrow;}", this.Css);
        }

        [Fact]
        public void CostRisesInRedThenStaysInGreen()
        {
            this.Type("<a id=\"x\" class=\"y\">\r\n<a id=\"u\" class=\"v\">", "#x{color:y;}");

            Assert.StartsWith("Program cost: ", this.Label.Text);
            // After the first learning the cost has risen, which the label shows as "(+" in red.
            Assert.Contains("(+", this.Label.Text);
            Assert.Equal(Color.Red, this.Label.ForeColor);

            // A new tag makes it learn again from the same example.
            this.gui.Controls["HtmlInputBox"].Text += "\r\n<a id=\"s\" class=\"t\">";

            // Learning again from the same single example gives an unchanged cost, shown in green.
            Assert.EndsWith("(+/-0)", this.Label.Text);
            Assert.Equal(Color.Green, this.Label.ForeColor);

            // Rules appended before count as examples and are not appended twice.
            Assert.Equal("#x{color:y;}\r\n#u{color:v;}\r\n#s{color:t;}", this.Css);
        }

        [Fact]
        public void TagsAreFilledOnlyFromExamplesWithTheirAttributeCount()
        {
            // The span has one attribute and the divs have two, so the span gets no rule.
            this.Type("<div id=\"a\" class=\"x\">\r\n<div id=\"b\" class=\"y\">\r\n<span title=\"t\">", "#a{w:x;}");

            Assert.Equal("#a{w:x;}\r\n#b{w:y;}", this.Css);
        }

        [Fact]
        public void ATagWithoutARuleEndsTheAppendedRulesUntilItsRuleIsTyped()
        {
            this.Type("<div id=\"a\" class=\"x\">\r\n<span title=\"t\">\r\n<div id=\"b\" class=\"y\">", "#a{w:x;}");
            // The span has no rule, so nothing is appended after #a, not even for the later div.
            Assert.Equal("#a{w:x;}", this.Css);

            // The span's rule takes its position, so the div after it pairs with no wrong rule.
            this.gui.Controls["CssOutputBox"].Text += "\r\n.t{title:t;}";
            Assert.Equal("#a{w:x;}\r\n.t{title:t;}\r\n#b{w:y;}", this.Css);
        }

        [Fact]
        public void ClosingTagsTextAndBlocksWithoutBraceAreNoExamples()
        {
            this.gui.Controls["HtmlInputBox"].Text = "</p>hello<div id=\"a\" class=\"x\">";
            // The CSS box is still empty, so there is no example to learn from.
            Assert.Equal("No program found", this.Label.Text);

            this.gui.Controls["HtmlInputBox"].Text += "text</div>\r\n<div id=\"b\" class=\"y\">";
            this.gui.Controls["CssOutputBox"].Text = "oops}#a{w:x;}";

            // The stray "oops}" before the rule is not an example, yet #a still pairs with the
            // first div, so only b's rule is appended.
            Assert.EndsWith("\r\n#b{w:y;}", this.Css);
        }
    }
}
