/*
 * Code-behind for the main window: it creates the view model as its DataContext and disposes it
 * when the window closes.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using WirelessAccessPoint.Core;

namespace WirelessAccessPoint
{
    /// <summary>
    /// WirelessAccessPointView.xaml の相互作用ロジック
    /// </summary>
    public partial class WirelessAccessPointView : Window
    {
        public WirelessAccessPointView()
        {
            this.InitializeComponent();
            this.DataContext = new WirelessAccessPointViewModel();
        }

        /// <summary>
        /// Runs from the Closed handler wired in the XAML.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            (this.DataContext as IDisposable).Dispose();
        }
    }
}
