namespace HtmlToCss
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class GUI
    {
        private TextBox HtmlInputBox;
        private TextBox CssOutputBox;
        private Label label1;
        private Label label2;
        private Label ProgramLabel;

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.HtmlInputBox = new TextBox();
            this.CssOutputBox = new TextBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.ProgramLabel = new Label();
            this.SuspendLayout();

            // this.HtmlInputBox
            this.HtmlInputBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.HtmlInputBox.BackColor = SystemColors.Window;
            this.HtmlInputBox.Location = new Point(12, 69);
            this.HtmlInputBox.Multiline = true;
            this.HtmlInputBox.Name = "HtmlInputBox";
            this.HtmlInputBox.Size = new Size(618, 694);
            this.HtmlInputBox.TabIndex = 0;
            this.HtmlInputBox.TextChanged += this.HtmlInputBox_TextChanged;

            // this.CssOutputBox
            this.CssOutputBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.CssOutputBox.Location = new Point(638, 69);
            this.CssOutputBox.Multiline = true;
            this.CssOutputBox.Name = "CssOutputBox";
            this.CssOutputBox.Size = new Size(618, 694);
            this.CssOutputBox.TabIndex = 1;
            this.CssOutputBox.TextChanged += this.CssOutputBox_TextChanged;

            // this.label1
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label1.Location = new Point(7, 34);
            this.label1.Name = "label1";
            this.label1.Size = new Size(132, 25);
            this.label1.TabIndex = 2;
            this.label1.Text = "HTML Input:";

            // this.label2
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label2.Location = new Point(633, 34);
            this.label2.Name = "label2";
            this.label2.Size = new Size(136, 25);
            this.label2.TabIndex = 3;
            this.label2.Text = "CSS Output:";

            // this.ProgramLabel
            this.ProgramLabel.Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ProgramLabel.Location = new Point(12, 9);
            this.ProgramLabel.Name = "ProgramLabel";
            this.ProgramLabel.Size = new Size(1244, 23);
            this.ProgramLabel.TabIndex = 4;
            this.ProgramLabel.Text = "No program found";
            this.ProgramLabel.TextAlign = ContentAlignment.TopCenter;

            // GUI.AutoScaleDimensions
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;

            // GUI
            this.BackColor = SystemColors.ButtonFace;
            this.ClientSize = new Size(1268, 775);
            this.Controls.Add(this.ProgramLabel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.CssOutputBox);
            this.Controls.Add(this.HtmlInputBox);
            this.MaximizeBox = false;
            this.Name = "GUI";
            this.Text = "HTML to CSS Sythesizer";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
