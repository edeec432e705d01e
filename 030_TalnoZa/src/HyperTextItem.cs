/*
 * Holds one list entry: its display text plus an arbitrary tag object. The text is an empty string
 * unless a constructor sets it. Equality and the hash code use only the text, so two items with
 * the same text but different tags compare as equal.
 */
using System;

namespace TalnoZa {
    public class HyperTextItem {
        private Object mobjTag;
        private String mstrText = String.Empty;

        public HyperTextItem() {
        }

        public HyperTextItem( String text ) {
            this.mstrText = text;
        }

        public HyperTextItem( String text, Object tag ) {
            this.mstrText = text;
            this.mobjTag = tag;
        }

        public String Text {
            get { return this.mstrText; }
            set { this.mstrText = value; }
        }

        public Object Tag {
            get { return this.mobjTag; }
            set { this.mobjTag = value; }
        }

        public override bool Equals( Object obj ) {
            HyperTextItem item = obj as HyperTextItem;
            return item != null && item.mstrText == this.mstrText;
        }

        public override int GetHashCode() {
            return this.mstrText == null ? 0 : this.mstrText.GetHashCode();
        }
    }
}
