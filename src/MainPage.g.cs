// Generated from MainPage.xaml, as Silverlight's build does.
using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace DynamicComboBoxes_SL
{
    public partial class MainPage : UserControl
    {
        internal Grid LayoutRoot;
        internal RadGridView RadGridView1;

        public void InitializeComponent()
        {
            System.Windows.Application.LoadComponent(this, new Uri("/DynamicComboBoxes_SL;component/MainPage.xaml", UriKind.Relative));
            this.LayoutRoot = ((Grid)(this.FindName("LayoutRoot")));
            this.RadGridView1 = ((RadGridView)(this.FindName("RadGridView1")));
        }
    }
}
