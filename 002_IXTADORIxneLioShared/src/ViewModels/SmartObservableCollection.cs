/*
 * An ObservableCollection that adds or replaces items in bulk. Items go straight into the inner
 * list without per-item events, and then one Count change, one indexer change and one Reset
 * collection change are raised, so a bound list refreshes once.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class SmartObservableCollection<T> : ObservableCollection<T>
    {
        public SmartObservableCollection() : base()
        { }
        public SmartObservableCollection(IEnumerable<T> collection) : base(collection)
        { }
        public SmartObservableCollection(List<T> list) : base(list)
        { }

        public void AddRange(IEnumerable<T> range)
        {
            foreach (var item in range)
            {
                // Writing to Items skips InsertItem, so no per-item notification or reentrancy
                // check happens.
                Items.Add(item);
            }
            this.OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            this.OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public void Reset(IEnumerable<T> range)
        {
            this.Items.Clear();
            // Clear raises nothing by itself; with an empty range, the Reset from AddRange still
            // reports the now-empty list.
            this.AddRange(range);
        }
    }
}
