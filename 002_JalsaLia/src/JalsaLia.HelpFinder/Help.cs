using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace JalsaLia.HelpFinder
{
    /// <summary>
    /// A help topic: the help file, how to open it and the topic.
    /// </summary>
    public interface IHelp
    {
        string GetUrl();
        HelpNavigator GetCommand();
        object GetParameter();
    }

    public class StdHelp : IHelp
    {
        public HelpNavigator Command { get; set; } = HelpNavigator.TopicId;
        public string Url { get; set; }
        public string Id { get; set; }

        public string GetUrl() { return Url; }
        public HelpNavigator GetCommand() { return Command; }
        public object GetParameter() { return Id; }
    }

    public static class HelpFinderExtension
    {
        /// <summary>
        /// The help of the innermost control under the point that offers one (IHelp), else the default.
        /// </summary>
        public static IHelp FindHelp(this Control control, IHelp defaultHelp, Point clientPoint)
        {
            IHelp found = defaultHelp;
            Control child = control;
            while (child != null)
            {
                if (child is IHelp help && child != control) found = help;
                Control next = child.GetChildAtPoint(clientPoint);
                if (next == null) break;
                clientPoint = next.PointToClient(child.PointToScreen(clientPoint));
                child = next;
            }
            return found;
        }

        /// <summary>
        /// Opens the help file at the topic. A missing file is reported instead.
        /// </summary>
        public static void ShopHelp(this Control parent, IHelp help)
        {
            string url = help.GetUrl();
            if (!File.Exists(url))
            {
                MessageBox.Show(parent, MultiLang.ml.ml_string(118, "Die Hilfedatei wurde nicht gefunden:") + "\n" + Path.GetFullPath(url), help.GetCommand().ToString());
                return;
            }
            Help.ShowHelp(parent, url, help.GetCommand(), help.GetParameter());
        }
    }
}
