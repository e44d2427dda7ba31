using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace GameNoconCalc
{
    public static class ButtonExtensions
    {
        /// <summary>
        /// This raises Click on the button as a press would, so its Click handler and any
        /// EventTrigger on ButtonBase.Click run, even while the button is Collapsed.
        /// </summary>
        public static void PerformClick(this Button button)
        {
            button.RaiseEvent(new RoutedEventArgs(ButtonBase.ClickEvent));
        }
    }
}
