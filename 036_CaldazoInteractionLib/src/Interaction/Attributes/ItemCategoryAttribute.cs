/*
 * Attribute carrying a category name and an ordering value, which is stored as Index. The
 * constructor rejects a null name, while the Name setter accepts any value.
 */
#region

using System;

#endregion

namespace Caldazo.Interaction.Lib.Interaction.Attributes
{
    public class ItemCategoryAttribute : Attribute
    {
        string _name;

        int _index;

        public ItemCategoryAttribute(string name,int order)
        {
            if(name == null)
            {
                throw new ArgumentNullException("name");
            }

            _name = name;
            _index = order;
        }

        public string Name
        {
            get
            {
                return _name;
            }

            set
            {
                _name = value;
            }
        }

        public int Index
        {
            get
            {
                return _index;
            }

            set
            {
                _index = value;
            }
        }

    }
}
