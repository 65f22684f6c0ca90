/*
 * Extension methods that make one binding on an element refresh in a single direction, either
 * pulling from the source into the target or pushing the target value back to the source.
 */
using System.Windows;

namespace Com.Ralvirix.Obdavia.Extensions
{
    public static class FrameworkElementExtension
    {
        public static void UpdateBindingTarget(this FrameworkElement element, DependencyProperty property)
        {
            var binding = element.GetBindingExpression(property);
            // A property with no binding gives no expression, and then nothing happens.
            if (binding != null)
            {
                binding.UpdateTarget();
            }
        }

        public static void UpdateBindingSource(this FrameworkElement element, DependencyProperty property)
        {
            var binding = element.GetBindingExpression(property);
            if (binding != null)
            {
                binding.UpdateSource();
            }
        }
    }
}
