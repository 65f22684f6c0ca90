/*
 * Extension methods that walk up the WPF visual tree to find an ancestor of a given type, and that
 * drive the in-place edit state held in TreeViewInPlaceEditBehavior's attached properties.
 */
using Com.Ralvirix.Obdavia.Behavior;
using System;
using System.Windows;
using System.Windows.Media;

namespace Com.Ralvirix.Obdavia.Extensions
{
    public static class DependencyObjectExtension
    {
        public static T ParentOfType<T>(this DependencyObject control) where T : DependencyObject
        {
            return ParentOfType<T>(control, null);
        }

        public static T ParentOfType<T>(this DependencyObject control, Predicate<T> filter) where T : DependencyObject
        {
            DependencyObject parent = VisualTreeHelper.GetParent(control);

            // The filter is tested only on ancestors that are already of type T, and a null filter
            // accepts the first one. Recursion stops at the root, where GetParent returns null.
            if (parent is T && (filter == null || filter((T)parent)))
                return (T)parent;

            if (parent == null)
                return null;

            return parent.ParentOfType<T>(filter);
        }

        public static bool IsEditing(this DependencyObject obj)
        {
            return TreeViewInPlaceEditBehavior.GetIsEditing(obj);
        }

        public static void BeginEdit(this DependencyObject obj)
        {
            TreeViewInPlaceEditBehavior.SetIsEditing(obj, true);
        }

        public static void EndEdit(this DependencyObject obj, bool cancel = true)
        {
            // Cancelled and confirmed are set as opposites before IsEditing is cleared, so both
            // flags are in place when editing turns off. The default is to cancel.
            TreeViewInPlaceEditBehavior.SetIsEditCancelled(obj, cancel);
            TreeViewInPlaceEditBehavior.SetIsEditConfirmed(obj, !cancel);
            TreeViewInPlaceEditBehavior.SetIsEditing(obj, false);
        }
    }
}
