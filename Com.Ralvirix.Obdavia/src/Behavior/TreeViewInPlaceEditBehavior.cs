/*
 * Three separate bool attached properties, each false by default, with plain get and set
 * accessors. Nothing in this class sets one from another, so code that starts or ends an edit has
 * to set and reset each flag itself.
 */
using System.Windows;

namespace Com.Ralvirix.Obdavia.Behavior
{
    /// <summary>
    /// Attached state of an in-place edit of a tree item (for example a folder name): whether
    /// the item is being edited, and how the last edit ended (cancelled or confirmed).
    /// </summary>
    public static class TreeViewInPlaceEditBehavior
    {
        /// <summary>
        /// Metadata without options, so a binding to this property is one-way unless it asks for
        /// TwoWay.
        /// </summary>
        public static readonly DependencyProperty IsEditingProperty = DependencyProperty.RegisterAttached(
            "IsEditing", typeof(bool), typeof(TreeViewInPlaceEditBehavior), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Cancelled and confirmed are independent flags, and nothing here stops both from being
        /// true at once.
        /// </summary>
        public static readonly DependencyProperty IsEditCancelledProperty = DependencyProperty.RegisterAttached(
            "IsEditCancelled", typeof(bool), typeof(TreeViewInPlaceEditBehavior), new FrameworkPropertyMetadata(false));

        public static readonly DependencyProperty IsEditConfirmedProperty = DependencyProperty.RegisterAttached(
            "IsEditConfirmed", typeof(bool), typeof(TreeViewInPlaceEditBehavior), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// XAML finds these Get/Set pairs by name; each one only reads or writes the value on the
        /// given object.
        /// </summary>
        public static bool GetIsEditing(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsEditingProperty);
        }

        public static void SetIsEditing(DependencyObject obj, bool value)
        {
            obj.SetValue(IsEditingProperty, value);
        }

        public static bool GetIsEditCancelled(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsEditCancelledProperty);
        }

        public static void SetIsEditCancelled(DependencyObject obj, bool value)
        {
            obj.SetValue(IsEditCancelledProperty, value);
        }

        public static bool GetIsEditConfirmed(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsEditConfirmedProperty);
        }

        public static void SetIsEditConfirmed(DependencyObject obj, bool value)
        {
            obj.SetValue(IsEditConfirmedProperty, value);
        }
    }
}
