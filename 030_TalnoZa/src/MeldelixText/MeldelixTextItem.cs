/*
 * Item pairing display text with an optional tag object; it is a Component, shows as its Text, and
 * treats two items with equal Text and equal Tag as equal.
 */
using System;
using System.ComponentModel;

namespace TalnoZa.MeldelixText
{
    public class MeldelixTextItem : Component
    {

        public MeldelixTextItem(string text, object tag)
        {
            Text = text;
            Tag = tag;
        }

        public MeldelixTextItem(string text)
        {
            Text = text;
        }

        public MeldelixTextItem()
        {

        }
        public String Text { get; set; }
        public Object Tag { get; set; }

        public override string ToString()
        {
            return Text;
        }

        /// <summary>
        /// When Text or Tag differ, the result falls back to the base Equals comparison.
        /// </summary>
        public override bool Equals(object obj)
        {

            MeldelixTextItem htItem = obj as MeldelixTextItem;

            if ((htItem != null) &&
                String.Equals(htItem.Text, this.Text) &&
                Object.Equals(htItem.Tag, this.Tag)
                )
                return true;
            else
                return base.Equals(obj);

        }

        /// <summary>
        /// Hashes Text only, so items equal by Text and Tag always share a hash; a null Text gives
        /// 0.
        /// </summary>
        public override int GetHashCode()
        {
            return Text == null ? 0 : Text.GetHashCode();
        }


    }
}
