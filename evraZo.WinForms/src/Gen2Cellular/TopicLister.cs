using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace evraZo.WinForms.Gen2Cellular
{
    /// <summary>
    /// Edits a list of MQTT topics, one topic per line.
    /// </summary>
    public class TopicLister : UserControl, INotifyPropertyChanged
    {
        private readonly TextBox tbTopics;

        public event PropertyChangedEventHandler PropertyChanged;

        public TopicLister()
        {
            tbTopics = new TextBox
            {
                Multiline = true,
                ScrollBars = ScrollBars.Vertical,
                AcceptsReturn = true,
                Dock = DockStyle.Fill
            };
            tbTopics.TextChanged += (s, e) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Topics)));
            Controls.Add(tbTopics);
        }

        /// <summary>
        /// The topics, one per line.
        /// </summary>
        public string Topics
        {
            get => tbTopics.Text;
            set => tbTopics.Text = value ?? string.Empty;
        }

        /// <summary>
        /// How many topics the device takes.
        /// </summary>
        public int TopicsMax { get; set; }

        /// <summary>
        /// Trims the topics, drops empty and repeated ones, sorts them and keeps at most TopicsMax.
        /// </summary>
        public void SortAndClean()
        {
            Topics = string.Join(Environment.NewLine, ToList().Distinct().OrderBy(t => t, StringComparer.Ordinal).Take(TopicsMax));
        }

        /// <summary>
        /// The non-empty topics, trimmed, in the order shown.
        /// </summary>
        public List<string> ToList()
        {
            return Topics.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(t => t.Trim())
                .Where(t => t.Length > 0)
                .ToList();
        }
    }
}
