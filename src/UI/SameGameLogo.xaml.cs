using System.Windows;
using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// Interaction logic for SameGameLogo.xaml
    /// </summary>
    public partial class SameGameLogo : UserControl
    {
        /// <summary>
        /// Default Constructor.
        /// </summary>
        public SameGameLogo()
        {
            InitializeComponent();
        }
    }
}
