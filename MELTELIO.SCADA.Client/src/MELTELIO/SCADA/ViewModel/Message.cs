using System.Collections.Generic;
using System.Linq;

namespace MELTELIO.SCADA.ViewModel
{
    /// <summary>
    /// Content of a dialog that shows a text followed by a list of items (e.g. missing files).
    /// </summary>
    public class Message
    {
        public Message(string text, IEnumerable<string> items)
        {
            Text = text;
            Items = items?.ToList() ?? new List<string>();
        }

        public string Text { get; }

        public List<string> Items { get; }
    }
}
