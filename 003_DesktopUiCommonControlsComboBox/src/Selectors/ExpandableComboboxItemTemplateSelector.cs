using System.Windows;
using System.Windows.Controls;

namespace DesktopUiCommon.Selectors
{
    /// <summary>
    /// Chooses the item template of a most-used list: category headers get their own template,
    /// options get the padded template while the list is expanded and the plain one otherwise.
    /// </summary>
    public class ExpandableComboboxItemTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Type name of the application's category-header items; matched by name so this library
        /// needs no reference to the application logic.
        /// </summary>
        private const string CategoryHeaderTypeName = "CategoryHeaderOptionViewModel";

        public DataTemplate CategoryHeaderTemplate { get; set; }

        public DataTemplate OptionTemplate { get; set; }

        public DataTemplate PaddedOptionTemplate { get; set; }

        /// <summary>
        /// Set by the combo box while its list is expanded.
        /// </summary>
        public bool IsPaddingNeeded { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item != null && item.GetType().Name == CategoryHeaderTypeName)
            {
                return CategoryHeaderTemplate;
            }

            return IsPaddingNeeded ? PaddedOptionTemplate : OptionTemplate;
        }
    }
}
