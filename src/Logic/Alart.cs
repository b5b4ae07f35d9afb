/*
 * Contract for showing a message, or a dialog with a title, content and icon strings.
 */
namespace Logic
{
    public interface Alart
    {
        void Show(string msg);
        void ShowIconDialog(string title, string cnt, string[] icon);
    }
}
