/*
 * Reads display text from attributes on enum fields. Each lookup finds the field named by the
 * value's ToString, takes the first matching attribute and falls back to the name itself.
 * FindByDescription does the reverse lookup, from description to value.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

#pragma warning disable 1591
namespace System
{
    public static class EnumExtensions
    {
        public static string GetDescription(this Enum @enum)
        {
            return @enum.TextFromAttribute<DescriptionAttribute>(desc => desc.Description);
        }

        public static string TextFromAttribute<TAttribute>(this Enum @enum, Func<TAttribute, string> getTextFunc)
            where TAttribute : Attribute
        {
            // Combined flag values or undefined numbers, such as "Read, Write" or "5", name no
            // field, so the ToString text is returned unchanged.
            var field = @enum.GetType().GetField(@enum.ToString());
            var text = @enum.ToString();
            if (field != null)
            {
                var descriptionAttribute = field.GetCustomAttributes(typeof(TAttribute), false).Cast<TAttribute>().FirstOrDefault();
                if (descriptionAttribute != null)
                {
                    text = getTextFunc(descriptionAttribute);
                }
            }

            return text;
        }

        public static string GetAbbreviation(this Enum @enum)
        {
            var field = @enum.GetType().GetField(@enum.ToString());
            // Only the first abbreviation attribute is used.
            var abbreviationAttributes = field == null ? null : (TalnoZa.Attributes.AbbreviationAttribute[])field.GetCustomAttributes(typeof(TalnoZa.Attributes.AbbreviationAttribute), false);
            if (abbreviationAttributes != null && abbreviationAttributes.Length > 0)
                return abbreviationAttributes[0].Text;
            return @enum.ToString();
        }

        /// <summary>
        ///     Busca em todos valores possíveis de um enum o seu valor equivalente à uma description
        /// </summary>
        /// <typeparam name="TEnum">Enum que se deseja o valor de retorno</typeparam>
        /// <param name="description">Texto da descrição do enum, caso nao seja encontrado retorna o valor padrão</param>
        /// <returns></returns>
        public static TEnum FindByDescription<TEnum>(string description)
        {
            var enumtype = typeof(TEnum);
            // Descriptions fall back to names, so a member without a DescriptionAttribute matches
            // its own name, ignoring case; the first match in GetValues order wins.
            var result = Enum.GetValues(enumtype).Cast<Enum>().FirstOrDefault(@enum => string.Compare(GetDescription(@enum), description, StringComparison.OrdinalIgnoreCase)==0);
            // No match gives default(TEnum), the value zero, even when zero is not a defined
            // member.
            if (result == null)
                return default(TEnum);
            return (TEnum) (object) result;
        }

        public static string GetXmlEnum(this Enum @enum)
        {
            var field = @enum.GetType().GetField(@enum.ToString());

            // Returns the Name given to XmlEnumAttribute, as XmlSerializer would write it, or else
            // the member name.
            var xmlAttributes = field == null ? null : (XmlEnumAttribute[])field.GetCustomAttributes(typeof(XmlEnumAttribute), false);
            if (xmlAttributes != null && xmlAttributes.Length > 0)
                return xmlAttributes[0].Name;

            return @enum.ToString();
        }
    }
}
