using System;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.Windows;

namespace UI
{
    /// <summary>
    /// Interaction logic for About.xaml
    /// </summary>
    public partial class About : Window
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public About()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Called whenever the Website button was clicked.
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">A list of parameters for the event.</param>
        private void WebSite_Click(object sender, RoutedEventArgs e)
        {
            // Starting a process with the URL as its file name hands it to the shell, which opens
            // it in the default browser.
            Process urlProcess = new Process();
            // No Exited event is needed, because the process is never tracked after it starts.
            urlProcess.EnableRaisingEvents = false;
            urlProcess.StartInfo.FileName = SameGame.Properties.Resources.WebsiteURL;
            urlProcess.Start();
        }

        /// <summary>
        /// Called whenever the OK button was clicked.
        /// Closes the window.
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">A list of parameters for the event.</param>
        private void OK_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Called whenever the legal button was clicked.
        /// Shows the legal information for the program in a message box.
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">A list of parameters for the event.</param>
        private void Legal_Click(object sender, RoutedEventArgs e)
        {
            StringBuilder aboutText = new StringBuilder();
            aboutText.Append("Same Game").Append(Environment.NewLine);
            aboutText.Append(SameGame.Properties.Resources.Version).Append(" - ").Append(SameGame.Properties.Resources.ReleaseDate).Append(Environment.NewLine);
            aboutText.Append(Environment.NewLine);
            aboutText.Append(SameGame.Properties.Resources.Copyright).Append(Environment.NewLine);
            aboutText.Append(SameGame.Properties.Resources.WebsiteURL).Append(Environment.NewLine);
            aboutText.Append(Environment.NewLine);
            aboutText.Append("Icons from the nuoveXT project - http://nuovext.pwsp.net/").Append(Environment.NewLine);
            aboutText.Append("By using this program, you are bound by the Terms and Agreements outlined when you installed this program.");
            MessageBox.Show(aboutText.ToString(), "Same Game", MessageBoxButton.OK);
        }
    }
}
