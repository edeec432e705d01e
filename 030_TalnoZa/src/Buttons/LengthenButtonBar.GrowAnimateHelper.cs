/*
 * Tracks the hover animation of one button in the bar as a four-state machine. Grow and Shrink
 * only change the state; the size changes only when UpdateAnimation runs on each timer tick of the
 * bar. Each tick multiplies the side length by 1.2 while growing or 0.8 while shrinking, clamps it
 * to 32 or 64, and moves to the settled state when a limit is reached. ClientRectangle is a square
 * at the origin whose side is the truncated length; the bar sets its X itself.
 */
using System.Drawing;

namespace TalnoZa.Buttons
{
    public partial class LengthenButtonBar
    {
        class GrowAnimateHelper
        {
            private const float MIN_DIMENSION_SIZE = 32;
            private const float MAX_DIMENSION_SIZE = 64;

            private const float GROW_PROGRESSION = 1.2f;
            private const float SHRINK_PROGRESSION = 0.8f;

            private GrowStates mobjAnimateState = GrowStates.Shrinked;
            private Rectangle mobjRectangle = Rectangle.Empty;
            /// <summary>
            /// Kept as a float so fractional growth builds up across ticks; only the rectangle is
            /// truncated.
            /// </summary>
            private float mfltDimension = MIN_DIMENSION_SIZE;

            public GrowAnimateHelper()
            {
                UpdateRectangle();
            }

            /// <summary>
            /// The bar stops its timer once every helper reports false here.
            /// </summary>
            public bool IsAnimating
            {
                get
                {
                    switch (mobjAnimateState)
                    {
                        case GrowStates.Growed :
                        case GrowStates.Shrinked :
                            return false;
                        default :
                            return true;
                    }
                }
            }

            /// <summary>
            /// The bar draws the label in bold only when fully grown, not while growing.
            /// </summary>
            public bool IsGrowed
            {
                get { return this.mobjAnimateState == GrowStates.Growed; }
            }

            public bool IsShrinked
            {
                get { return this.mobjAnimateState == GrowStates.Shrinked; }
            }

            public Rectangle ClientRectangle
            {
                get { return this.mobjRectangle; }
            }

            #region Service Methods
            private void UpdateRectangle()
            {
                // Truncates the side, so a length of 55.296 gives a 55x55 square.
                this.mobjRectangle = new Rectangle(0, 0, (int)mfltDimension, (int)mfltDimension);
            }

            /// <summary>
            /// Calling this again while growing or grown changes nothing, and a shrink in progress
            /// reverses from its current size.
            /// </summary>
            public void Grow()
            {
                switch (this.mobjAnimateState)
                {
                    case GrowStates.Shrinked :
                    case GrowStates.Shrinking :
                        mobjAnimateState = GrowStates.Growing; break ;
                    case GrowStates.Growing :
                    case GrowStates.Growed :
                        break ;
                }
            }

            public void Shrink()
            {
                switch (this.mobjAnimateState)
                {
                    case GrowStates.Shrinked :
                    case GrowStates.Shrinking :
                        break ;
                    case GrowStates.Growing :
                    case GrowStates.Growed :
                        mobjAnimateState = GrowStates.Shrinking ; break ;
                }
            }

            /// <summary>
            /// Growing from 32 goes 38.4, 46.08, 55.296, then 66.36 is clamped to 64 and the state
            /// becomes Growed: four ticks, which is about 120 ms at the bar's 30 ms interval.
            /// </summary>
            public void UpdateAnimation()
            {
                switch (this.mobjAnimateState)
                {
                    case GrowStates.Growing :
                        mfltDimension *= GROW_PROGRESSION;
                        // Clamping ends growth exactly at 64, so repeated cycles cannot drift past
                        // the maximum.
                        if (mfltDimension >= MAX_DIMENSION_SIZE)
                        {
                            mfltDimension = MAX_DIMENSION_SIZE;
                            mobjAnimateState = GrowStates.Growed;
                        }
                        UpdateRectangle();
                        break ;
                    case GrowStates.Shrinking :
                        // Shrinking from 64 goes 51.2, 40.96, 32.768, then 26.21 is clamped to 32
                        // and the state becomes Shrinked: again four ticks.
                        mfltDimension *= SHRINK_PROGRESSION;
                        if (mfltDimension <= MIN_DIMENSION_SIZE)
                        {
                            mfltDimension = MIN_DIMENSION_SIZE;
                            mobjAnimateState = GrowStates.Shrinked;
                        }
                        UpdateRectangle();
                        break ;
                    case GrowStates.Shrinked :
                    case GrowStates.Growed :
                        break ;
                }
            }
            #endregion

            #region Private Enumerations
            /// <summary>
            /// Growing and Shrinking are the only states in which UpdateAnimation changes the size.
            /// </summary>
            private enum GrowStates
            {
                Shrinked,
                Growing,
                Growed,
                Shrinking
            }
            #endregion
        }
    }
}
