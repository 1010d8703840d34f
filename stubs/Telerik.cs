// Stand-in for Telerik UI for Silverlight: RadButton, RadGridView and VirtualQueryableCollectionView.
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]

namespace Telerik.Windows.Controls {
    public class RadButton : Button {
    }

    public class RadGridView : Control {
        /// <summary>
        /// This stub only holds ItemsSource, and nothing generates columns or rows from it, unlike
        /// the real RadGridView.
        /// </summary>
        public IEnumerable ItemsSource { get; set; }
    }
}

namespace Telerik.Windows.Data {
    public class VirtualQueryableCollectionView : IEnumerable, INotifyCollectionChanged {
        private readonly IQueryable<object> source;
        private readonly Dictionary<int, object> loaded = new Dictionary<int, object>();
        private int virtualItemCount;

        public VirtualQueryableCollectionView(IEnumerable source) {
            this.source = source.AsQueryable().Cast<object>();
            this.virtualItemCount = this.source.Count();
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public int LoadSize { get; set; }

        public int VirtualItemCount {
            get {
                return this.virtualItemCount;
            }
            set {
                this.virtualItemCount = value;
                this.loaded.Clear();
                this.CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }

        public object this[int index] {
            get {
                if (!this.loaded.ContainsKey(index)) {
                    int start = index / this.LoadSize * this.LoadSize;
                    foreach (object item in this.source.Skip(start).Take(this.LoadSize)) {
                        this.loaded[start++] = item;
                    }
                }
                return this.loaded[index];
            }
        }

        public IEnumerator GetEnumerator() {
            for (int index = 0; index < this.virtualItemCount; index++) {
                yield return this[index];
            }
        }
    }
}
