using System;

namespace Daltevia.Converters
{
    /// <summary>
    /// XAML markup extension that turns an enum type into an array of anonymous objects, one per
    /// member, each with the member's name as Label and its integer value as Value, for use as
    /// combo box items.
    /// </summary>
    public class EnumToComboxItem : System.Windows.Markup.MarkupExtension
    {
        public EnumToComboxItem(Type enumType)
        {
            if (enumType == null)
            {
                throw new ArgumentNullException("enumType");
            }
            this.EnumType = enumType;
        }

        public Type EnumType { get; private set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            string[] enumNames = Enum.GetNames(this.EnumType);
            Array enumValues = Enum.GetValues(this.EnumType);

            object[] comboItems = new object[enumNames.Length];
            for (int i = 0; i < enumNames.Length; ++i)
            {
                // Names and values are paired by index, and the unboxing cast requires the enum's
                // underlying type to be int.
                comboItems[i] = new { Label = enumNames[i], Value = (int)enumValues.GetValue(i) };
            }

            return comboItems;
        }
    }
}
