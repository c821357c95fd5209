/*
 * Chooses the data template for hamburger menu items by item type: glyph items get
 * GlyphDataTemplate and image items get ImageDataTemplate.
 */
using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Controls;

namespace Daltevia.TemplateSelectors
{
    public partial class MenuItemTemplateSelector : DataTemplateSelector
    {
        DataTemplate glyphDataTemplate = null!;
        DataTemplate imageDataTemplate = null!;

        public DataTemplate GlyphDataTemplate { get => glyphDataTemplate; set => glyphDataTemplate = value; }
        public DataTemplate ImageDataTemplate { get => imageDataTemplate; set => imageDataTemplate = value; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            FrameworkElement element = container as FrameworkElement;
            if (element != null && item != null)
            {
                if (item is HamburgerMenuGlyphItem) return GlyphDataTemplate;
                if (item is HamburgerMenuImageItem) return ImageDataTemplate;
            }
            // Null is returned for a null item, for a container that is not a FrameworkElement, or
            // for any other item type, which WPF treats as no template chosen.
            return null;
        }
    }
}
