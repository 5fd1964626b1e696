using System.Windows;
using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// Interaction logic for HelpViewer.xaml
    /// </summary>
    public partial class HelpViewer : Window
    {
        /// <summary>
        /// Default Constructor.
        /// </summary>
        public HelpViewer()
        {
            InitializeComponent();
        }
    }
}
