// What the Silverlight build generates from MainPage.xaml.
using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace SilverlightApplication1 {
    public partial class MainPage {
        internal Grid LayoutRoot;
        internal RadGridView radGridView1;

        public void InitializeComponent() {
            Application.LoadComponent(this, new Uri("/SilverlightApplication1;component/MainPage.xaml", UriKind.Relative));
            this.LayoutRoot = (Grid)this.FindName("LayoutRoot");
            this.radGridView1 = (RadGridView)this.FindName("radGridView1");
        }
    }
}
