using System.Windows;

namespace NoconCalc
{
    public partial class App : Application
    {
        /// <summary>
        /// This opens the one window, holding the calculator and sized to it.
        /// </summary>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            Window window = new Window();
            window.Title = "NoconCalc";
            window.SizeToContent = SizeToContent.WidthAndHeight;
            window.Content = new UserControl1();
            window.Show();
        }
    }
}
