/*
 * Starts the program by showing the GUI form modally until it closes.
 */
namespace HtmlToCss
{
    internal class Program
    {
        public static void Main(string[] args)
        {
            new GUI().ShowDialog();
        }
    }
}
