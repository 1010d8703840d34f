/*
 * Shows a grid over two Order_Detail rows held in a local collection rather than loaded from the
 * service. Each button click puts a new row at the top of that collection and updates the virtual
 * view's item count.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Data;
using SilverlightApplication1.Web;

namespace SilverlightApplication1 {
    public partial class MainPage : UserControl {

        ObservableCollection<Order_Detail> source = new ObservableCollection<Order_Detail>();
        VirtualQueryableCollectionView vqcv;

        public MainPage() {
            InitializeComponent();

            source.Add(new Order_Detail { OrderID = 1 });
            source.Add(new Order_Detail { OrderID = 2 });

            // The view wraps the same collection that the click handler changes, and loads items
            // in blocks of 10.
            vqcv = new VirtualQueryableCollectionView(source) { LoadSize = 10 };
            radGridView1.ItemsSource = vqcv;
        }

        private void RadButton_Click(object sender, RoutedEventArgs e) {
            // OrderID comes from the count before the insert, so with 2 rows the new one gets
            // OrderID 2 and the count becomes 3.
            source.Insert(0, new Order_Detail { OrderID = source.Count });
            vqcv.VirtualItemCount = source.Count;
        }
    }
}
