/*
 * Typed collection of WebChartItem objects built on CollectionBase, optionally tied to an owning
 * WebChart given at construction. Items go in through Add and come out through the indexer.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace WebChartsLib
{
    [Serializable]
    public class WebChartItemCollection : CollectionBase
    {

        private WebChart mOwner;

        public WebChartItemCollection()
        {

        }

        public WebChartItemCollection(WebChart Owner)
        {
            mOwner = Owner;

        }

        private WebChart Owner
        {
            get
            {
                return mOwner;
            }
            set
            {

                mOwner = value;
            }
        }

       public WebChartItem this[int index]
        {
            get
            {
                // Casts the stored object back to WebChartItem; an index out of range throws from
                // the underlying list.
                return (WebChartItem)this.List[index];
            }
        }

       /// <summary>
       /// Add la colleccion un objeto WebChartItem.
       /// </summary>
        public int Add(WebChartItem Item)
        {
            // Returns the position at which the item was stored, as IList.Add does.
            return this.List.Add(Item);
        }
    }
}
