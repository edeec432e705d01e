/*
 * Fills a KurupiTextBox from an enum type. Each method clears the items and adds one item per enum
 * value that passes the optional filter, with the value as tag. It then selects the first added
 * item by its text and returns the box for chaining. The two methods differ only in the text
 * shown, from GetDescription or GetAbbreviation.
 */
using System;
using System.Linq;


namespace TalnoZa.KurupiText
{
    ///Define métodos extension para KurupiTextBox
    public static class KurupiTextBoxExtensions
    {
        public static KurupiTextBox FillWithEnum<TEnum>(this KurupiTextBox box, Func<TEnum, bool> conditionFunc = null)
        {
            var enumType = typeof(TEnum);
            // Checked at run time since the generic has no enum constraint; a non-enum type throws
            // before the items are cleared.
            if (!enumType.IsEnum) throw new InvalidOperationException("TEnum deve, obrigatóriamente. ser um Enum");

            box.Items.Clear();
            var vals = Enum.GetValues(enumType);
            foreach (Enum item in vals)
            {
                if (conditionFunc != null)
                {
                    // Converts the boxed Enum back to TEnum so the filter receives the typed
                    // value.
                    var obj = Convert.ChangeType(item, typeof (TEnum));
                    var check = conditionFunc((TEnum)obj);
                    if(!check) continue;
                }
                var str = item.GetDescription();
                box.Items.Add(new KurupiTextItem(str, item));
            }

            var enumerable = box.Items.Cast<KurupiTextItem>();
            // Nothing is selected when all values are filtered out or the enum has no members.
            if (enumerable.Any()) box.SelectItemByText(enumerable.First().Text);

            return box;
        }

        public static KurupiTextBox FillWithEnumAbbreviation<TEnum>(this KurupiTextBox box, Func<TEnum, bool> conditionFunc = null)
        {
            var enumType = typeof(TEnum);
            if (!enumType.IsEnum) throw new InvalidOperationException("TEnum deve, obrigatóriamente. ser um Enum");

            box.Items.Clear();
            var vals = Enum.GetValues(enumType);
            foreach (Enum item in vals)
            {
                if (conditionFunc != null)
                {
                    var obj = Convert.ChangeType(item, typeof(TEnum));
                    var check = conditionFunc((TEnum)obj);
                    if (!check) continue;
                }
                var str = item.GetAbbreviation();
                box.Items.Add(new KurupiTextItem(str, item));
            }

            var enumerable = box.Items.Cast<KurupiTextItem>();
            if (enumerable.Any()) box.SelectItemByText(enumerable.First().Text);

            return box;
        }

    }
}
