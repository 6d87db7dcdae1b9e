namespace HtmlToCss
{
    using System.Windows.Forms;

    internal class Program
    {
        public static void Main(string[] args)
        {
            // ShowDialog runs the form's modal message loop, so Main returns only when the window
            // closes.
            Form f = new GUI();

            f.ShowDialog();
        }
    }
}
