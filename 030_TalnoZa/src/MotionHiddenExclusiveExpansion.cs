/*
 * Keeps registered MotionHiddenContainer instances mutually exclusive, so expanding one collapses
 * the others. Add and Remove keep the list and the ExpandedChanged subscriptions in step, and the
 * shared handler does the collapsing.
 */
using System;
using System.Collections.Generic;

namespace TalnoZa
{
    public class MotionHiddenExclusiveExpansion
    {
        #region Attributes

        private List<MotionHiddenContainer> mobjContainerList = new List<MotionHiddenContainer>();

        #endregion

        #region Members

        public void Add(MotionHiddenContainer container )
        {
            // Checking Contains first stops a duplicate subscription, which would run the handler
            // twice per change.
            if (!mobjContainerList.Contains(container))
            {
                this.mobjContainerList.Add(container);

                container.ExpandedChanged +=new EventHandler(container_ExpandedChanged);

            }
            
            return;
        }

        public void Remove(MotionHiddenContainer container )
        {
            if (mobjContainerList.Contains(container))
            {
                this.mobjContainerList.Remove(container);

                // A fresh delegate over the same instance method compares equal to the one added,
                // so this detaches it.
                container.ExpandedChanged -= new EventHandler(container_ExpandedChanged);

            }
            
            return;
        }
        #endregion

        #region EventHandler

        private void container_ExpandedChanged(object sender, EventArgs e)
        {
            MotionHiddenContainer objLinkedContainer = (MotionHiddenContainer)sender;

            // Only an expansion acts here. If collapsing the others raises ExpandedChanged, those
            // calls skip this block, so nothing cascades.
            if (objLinkedContainer.Expanded)
            {
                foreach (MotionHiddenContainer item in mobjContainerList)
                {
                    if (item != objLinkedContainer)
                        item.Expanded = false;
                }
            }

           
        
        }
        #endregion
        #region Constructor

        public MotionHiddenExclusiveExpansion()
        {

        }
        #endregion

    }
}
