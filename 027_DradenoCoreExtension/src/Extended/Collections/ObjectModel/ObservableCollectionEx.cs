/*
 * An observable collection that adds or removes whole ranges with a single Reset notification
 * instead of one event per item, and that can bring itself in line with another sequence. Every
 * change notification goes through the overridden OnCollectionChanged. It calls each handler on
 * the thread of its DispatcherObject target when needed, so bound WPF controls can be updated from
 * other threads.
 */
namespace Dradeno.Core.Extension.Extended.Collections.ObjectModel
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Threading;
    using Dradeno.Core.Extension.NetFx.Collections;

    public class ObservableCollectionEx<T> : ObservableCollection<T>
    {
        public ObservableCollectionEx()
        { }

        public ObservableCollectionEx(IEnumerable<T> collection) : this() => AddRange(collection);

        /// <summary>
        /// Overrides the base event, so handlers attach here. The inherited single-item methods and
        /// the range methods both notify them through the override below.
        /// </summary>
        public override event NotifyCollectionChangedEventHandler CollectionChanged;

        public bool AddRange(IEnumerable<T> toAdd)
        {
            if (toAdd.IsNullOrEmpty())
                return false;

            var changed = false;
            IList<T> addedItems = new List<T>();
            foreach (var item in toAdd)
            {
                // Writes to Items directly so that no per-item events fire; one Reset event
                // follows.
                Items.Add(item);
                addedItems.Add(item);
                changed = true;
            }

            // Skipped when nothing listens. The Count and Items notices below are raised anyway
            // whenever the input is not empty.
            if (CollectionChanged != null)
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));

            OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            OnPropertyChanged(new PropertyChangedEventArgs("Items"));

            return changed;
        }

        public bool RemoveRange(IEnumerable<T> toRemove)
        {
            if (toRemove.IsNullOrEmpty())
                return false;

            var changed = false;
            IList<T> removedItems = new List<T>();
            foreach (var item in toRemove)
            {
                // Items.Remove drops only the first equal element and returns false for absent
                // ones; those are skipped without counting as a change.
                if (!Items.Remove(item))
                    continue;

                removedItems.Add(item);
                changed = true;
            }

            // One Reset event is raised, and only when something was removed.
            if (changed && CollectionChanged != null)
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));

            OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            OnPropertyChanged(new PropertyChangedEventArgs("Items"));

            return changed;
        }

        public bool Sync(IEnumerable<T> sync)
        {
            // A null sequence changes nothing. Example: the collection holds 1, 2, 3 and sync is
            // 2, 3, 4; 1 is removed, 4 is appended, the result is 2, 3, 4 and true is returned.
            // New items go at the end, so the order of sync is not copied.
            if (sync == null)
                return false;

            // The non-short-circuit | makes both steps always run; true if either the remove
            // or the add changed something.
            return RemoveRange(this.Where(t => !sync.Contains(t)).ToList()) | AddRange(sync.Where(t => !Contains(t)).ToList());
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            using (BlockReentrancy())
            {
                var eventHandler = CollectionChanged;
                if (eventHandler == null)
                    return;

                foreach (NotifyCollectionChangedEventHandler @delegate in eventHandler.GetInvocationList())
                {
                    var dispatcherObject = @delegate.Target as DispatcherObject;
                    // Handlers whose target belongs to another thread's dispatcher run through a
                    // synchronous Dispatcher.Invoke at DataBind priority; all others run at once
                    // on the calling thread.
                    if (dispatcherObject != null && !dispatcherObject.CheckAccess())
                        dispatcherObject.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.DataBind, @delegate, this, e);
                    else
                        @delegate.Invoke(this, e);
                }
            }
        }
    }
}
