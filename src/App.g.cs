// Generated from App.xaml, as Silverlight's build does.
using System;
using System.Windows;

namespace DynamicComboBoxes_SL
{
    public partial class App : Application
    {
        public void InitializeComponent()
        {
            System.Windows.Application.LoadComponent(this, new Uri("/DynamicComboBoxes_SL;component/App.xaml", UriKind.Relative));
        }
    }
}
