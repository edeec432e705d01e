/*
 * Splits a move from start to end into integer steps that shrink geometrically, for an animation
 * to apply one step per frame.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace Caldazo.Interaction.Lib.Interaction.Animation.Path
{
    public class PathMaker
    {
        readonly int _end;

        readonly decimal _progression;
        readonly int _start;

        public PathMaker(int start, int end, double progression) : this(start,end,(decimal)progression)
        {
            
        }

        public PathMaker(int start, int end, decimal progression)
        {
            _start = start;
            _end = end;

            _progression = progression;
        }

        public Queue<int> MakeQueue()
        {
            return new Queue<int>(Make());
        }

        /// <summary>
        /// Each pass takes the progression fraction of what remains, truncated toward zero, and
        /// stops at the first zero step; the rounding loss is then added to the first step so the
        /// steps sum to end - start. For 0 to 100 at 0.7 the passes give 70, 21, 6, 1 and then
        /// 0.567, which truncates to 0; adding the missing 2 gives 72, 21, 6, 1. A difference of 0,
        /// or 1 at 0.4, gives an empty array.
        /// </summary>
        public int[] Make()
        {
            int diff = _end - _start;

            decimal resultCache;
            decimal cacheDecimal = resultCache = diff;
            List<int> result = new List<int>();

            int step;

            do
            {
                resultCache *= _progression;
                // Truncating toward zero makes negative moves mirror positive ones, e.g. -100 at
                // 0.7 gives -72, -21, -6, -1.
                step = resultCache > 0 ? (int) Math.Floor(resultCache) : (int) Math.Ceiling(resultCache);
                
                if (step != 0)
                {
                    result.Add(step);
                }

                resultCache = cacheDecimal - resultCache;
                cacheDecimal = resultCache;
            } while (step != 0);

            int fix = diff - result.Sum(x => x);

            if (result.Any())
            {
                result[0] += fix;    
            }

            return result.ToArray();
        }
    }
}
